/*
 * Displays one radar attribute slot: icon, quality frame, name, lock mask and backgrounds, plus a
 * tip on the icon through PrzDetail. GetState compares a new lock and quality with those stored by
 * the previous Refresh to pick an animation state. Refresh then stores the new values, so GetState
 * must be called before it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class _RadarAttrItem : MonoClass
{
    Image _icon;
    Image _quaImg;
    GameObject _freeBg;
    GameObject _busyBg;
    Text _name;

    Image _mask;

    bool _locked;
    int _qua;

    public _RadarAttrItem(Transform trans) : base(trans)
    {
        _icon = trans.Find<Image>("Img_icon", true);
        _quaImg = trans.Find<Image>("Img_qua", true);
        _freeBg = trans.Find("Img_freeBg").gameObject;
        _busyBg = trans.Find("Img_busyBg").gameObject;

        _mask = trans.Find<Image>("Img_mask", true);

        _name = trans.Find<Text>("Text/Text_name", true);
    }

    /// <summary>
    /// Returns 2 when the slot goes from locked to unlocked, 3 when it stays unlocked and quality
    /// rises by exactly one, and 1 otherwise. Example: stored unlocked quality 2, new unlocked
    /// quality 3, gives 3.
    /// </summary>
    public int GetState(bool locked, int qua)
    {
        if ((!locked) && _locked)
        {
            return 2;
        }
        else if ((!locked) && (!_locked) && (qua == _qua + 1))
        {
            return 3;
        }
        else
        {
            return 1;
        }
    }

    public void Refresh(bool locked, int attrId, int qua, int state = 0)
    {
        _locked = locked;
        _qua = qua;
        // State 2 fades the mask to transparent over one second, and only then sets full icon and
        // name colors and hides the mask. Every other state, 3 included, sets the mask at once.
        if (state == 2)
        {
            _mask.DOColor(new Color(1, 1, 1, 0), 1).OnComplete(() =>
            {
                _icon.color = Color.white;
                _name.color = _ColorConfig.GetQuaColor(qua);
                _mask.gameObject.SetActive(false);
            });
        }
        else
        {
            _mask.color = Color.white;
            _mask.gameObject.SetActive(locked);
        }

        var cfg = Cfg.RadarAttribute.GetDataById(attrId);
        var name = Cfg.RadarAttribute.GetName(attrId);
        if (locked)
        {
            // Locked slots get a grey icon and the quality color at half alpha for the name.
            _icon.color = new Color(0.6f, 0.6f, 0.6f, 1);
            _busyBg.SetActive(false);
            _freeBg.SetActive(true);
            var clr = _ColorConfig.GetQuaColor(qua);
            _name.color = new Color(clr.r, clr.g, clr.b, 0.5f);
        }
        else
        {
            _icon.color = Color.white;
            _busyBg.SetActive(true);
            _freeBg.SetActive(false);
            _name.color = _ColorConfig.GetQuaColor(qua);
        }

        string desc;
        desc = Cfg.RadarAttribute.GetTips(attrId, qua);

        // PrzDetail caches by transform, so each Refresh updates the same tip wrapper on the icon.
        PrzDetail.Create(_icon.transform)
            .Refresh(cfg.name, qua, desc);
        _quaImg.sprite = SpriteConfig.GetRoundQuaIcon(qua);
        _name.text = name;
        _icon.sprite = Cfg.RadarAttribute.GetAttrIcon(attrId, qua);

    }
}
