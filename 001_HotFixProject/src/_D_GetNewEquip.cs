/*
 * Popup for a newly obtained piece of equipment. OnShow looks up the equipment config, sets the
 * icon and starts a DOTween sequence that types the name, the attribute and the description one
 * after another. Closing kills that sequence and then runs the callback passed to OnShow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class _D_GetNewEquip : Dialog
{
    private float _delayTime1 = 0.5f;
    private float _delayTime2 = 0.3f;
    private float _delayTime3 = 0.3f;
    private float _textNameTime = 0.7f;
    private float _textAttriTime = 0.7f;
    private float _textDescTime = 1.5f;
    [Tooltip("装备名")]
    [SerializeField]
    private Text _name;
    [Tooltip("装备描述")]
    [SerializeField]
    private Text _desc;
    [Tooltip("装备属性")]
    [SerializeField]
    private Text _textAttri;

    [Tooltip("装备图标")]
    [SerializeField]
    private Image _imgIcon;

    [Tooltip("备选装备图标")]
    [SerializeField]
    private Sprite[] _iconEquips;
    cfg_equip Equip;

    public override bool IsFullScreen()
    {
        return false;
    }
    public void OnShow(P_ShipEquip equip, System.Action callback)
    {
        DoAfterClose = callback;
        Equip = Cfg.Equip.GetEquipData(equip.e_id, equip.model);
        // e_id indexes _iconEquips directly, so it must lie in 0..8. An index holding null leaves
        // the image without a sprite.
        _imgIcon.sprite = _iconEquips[(int)equip.e_id]; // 图标替换
        _tween= DoTextAppear();
    }

    private System.Action DoAfterClose;
    DG.Tweening.Tween _tween;
    protected override void OnClose()
    {

        // Killed without completing, so any text still being typed stays partial. The callback
        // runs after the kill.
        DG.Tweening.TweenExtensions.Kill(_tween, false);
        if (DoAfterClose != null)
        {
            DoAfterClose();
        }
    }


    protected override void OnCreate()
    {
    }

    #region 特效按队列执行
    DG.Tweening.Tween DoTextAppear()
    {
         // The config name is used as a format string filled with the model's Roman numeral from
         // Constans.RomaNum, so model must be a valid index into that array.
         string nameStr = string.Format(Equip.name, Constans.RomaNum[Equip.model]);
        Sequence seq = DOTween.Sequence();
        // Each text is cleared before its tween is appended, so nothing shows until that step
        // starts. Append runs the three steps one after another, each after its own delay.
        _name.text = "";
        seq.Append(_name.DOText(nameStr, _textNameTime).SetDelay(_delayTime1));
        string attriStr = Cfg.Equip.GetNewEquipTypeName(Cfg.Equip.GetEquipPower(Equip.type, Equip.model));
        _textAttri.text = "";
        seq.Append(_textAttri.DOText(attriStr, _textAttriTime).SetDelay(_delayTime2));
        string descStr = Equip.desc;
        _desc.text = "";
        seq.Append(_desc.DOText(descStr, _textDescTime).SetDelay(_delayTime3));
        return seq;
    }
    #endregion

    protected override void InitRef()
    {
        _name = transform.Find("Main/Equip/equipName").GetComponent<Text>();
        _desc = transform.Find("Main/Text/Desc").GetComponent<Text>();
        _textAttri = transform.Find("Main/Text/Attri").GetComponent<Text>();
        _imgIcon = transform.Find("Main/Equip/Equip").GetComponent<Image>();
        _iconEquips = new Sprite[]{
            null,
            AssetBundleLoader.Load<Sprite>("Equip/61001"),
            AssetBundleLoader.Load<Sprite>("Equip/61003"),
            AssetBundleLoader.Load<Sprite>("Equip/61002"),
            AssetBundleLoader.Load<Sprite>("Equip/61006"),
            null,
            AssetBundleLoader.Load<Sprite>("Equip/61004"),
            null,
            AssetBundleLoader.Load<Sprite>("Equip/61005"),
        };
    }
}
