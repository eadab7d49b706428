/*
 * Fills one tech clone row from a cfg_ship_tech_clone entry and an activation state, and lets the
 * player activate that entry. OnCreate must run first: it finds the child objects and wires the
 * button to ActiveTechClone. Init sets the status badges, the name, the conditions text, up to
 * four attribute lines and the row height. A click reaches the ShipYard only while the stored
 * state is Unlock.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 科技克隆 子项
/// </summary>
public class _TechCloneItem : ListItem 
{
    /// <summary>
    /// Row height in UI units: NormalHeight when the conditions text fits on one line, ScaleHeight
    /// when it wraps.
    /// </summary>
    readonly int NormalHeight = 232;
    readonly int ScaleHeight = 252;

    private GameObject _objActived;
    private Text _textActived;

    private GameObject _objNotReach;
    private Text _textNotReach;

    private Button _btnActive;

    private Text _textName;
    private Text _textConditions;

    private Text[] _textAttri;

    private RectTransform _rect;
    private RectTransform _rectBg;

    private TechCloneStateType _activeState;
    private cfg_ship_tech_clone _shipTechClone;

    /// <summary>
    /// Init sets this only for entries with a nonzero need_upstar. It is true when the ship's
    /// current qua differs from its configured maximum, and then the name shows the done/finish
    /// counter.
    /// </summary>
    private bool IsReformToMax = false;

    public void Init(cfg_ship_tech_clone techclone,TechCloneStateType activeState)
    {
        _activeState = activeState;
        _shipTechClone = techclone;

        _objActived.SetActive(_activeState == TechCloneStateType.Actived);

        // Entries with need_upstar 0 use fixed badge texts. The others compare the owned ship's
        // qua with its configured maximum to pick the not-reached text.
        if(techclone.need_upstar == 0)
        { 
            _textActived.text = Lang.Get("已激活"); 
            _textNotReach.text = Lang.Get("未达成"); 
        } 
        else
        {
            int curQua = Uinfo.Instance.ShipYard.FindShip(techclone.ship_id).qua;
            int maxQua = Cfg.Ship.GetShipQua(techclone.ship_id);

            _textActived.text = Lang.Get("已达成");
            // Example: curQua 3 and maxQua 5 pick the first text and set IsReformToMax true. Equal
            // values pick the second text and clear it.
            if (maxQua != curQua)
            {
                _textNotReach.text = Lang.Get("未达成");
                IsReformToMax = true;
            }
            else
            { 
                _textNotReach.text = Lang.Get("未激活");
                IsReformToMax = false;
            }
        }

        // Only one of the Actived badge, the button and the UnActive badge matches each of the
        // three states.
        _btnActive.gameObject.SetActive(_activeState == TechCloneStateType.Unlock);
        _objNotReach.SetActive(_activeState == TechCloneStateType.Lock);

        if (techclone.need_upstar == 0 || IsReformToMax)
        {
            // Example: name "X", done 2 and finish 5 give "X (2/5)".
            _textName.text = string.Format("{0} ({1}/{2})", techclone.name, techclone.done, techclone.finish);
        }
        else
        {
            _textName.text = techclone.name;
        }

        _textConditions.text = techclone.desc;

        var attris = techclone.GetAttri();

        // All four slots are cleared first so that a row reused for an entry with fewer attributes
        // keeps no stale text.
        for (int i = 0, max = _textAttri.Length; i < max; i++)
        {
            _textAttri[i].text = "";
        }

        int j = 0;
        foreach (var item in attris)
        {
            _textAttri[j].text = Cfg.Ship.ShipAttributeName[item.Key] + 
                ": <Color=#00ff66ff>+" + item.Value + "</Color>";
            j++;
        }
        // Estimates the line count by dividing preferredHeight by fontSize plus lineSpacing and
        // flooring. Example: 60 / (24 + 1) = 2.4 floors to 2, so the row grows to ScaleHeight.
        int lineCount = Mathf.FloorToInt((_textConditions.preferredHeight / (_textConditions.fontSize + _textConditions.lineSpacing)));
        if (lineCount > 1)
        {
            _rect.sizeDelta = new Vector2(_rect.sizeDelta.x, ScaleHeight);
            _rectBg.sizeDelta = new Vector2(_rectBg.sizeDelta.x, ScaleHeight);
        }
        else
        {
            _rect.sizeDelta = new Vector2(_rect.sizeDelta.x, NormalHeight);
            _rectBg.sizeDelta = new Vector2(_rectBg.sizeDelta.x, NormalHeight);
        }
    }

    private void ActiveTechClone()
    {
        if (_activeState != TechCloneStateType.Unlock)
            return;

        // Sends the ship id and clone id with a null callback.
        Uinfo.Instance.ShipYard.ActiveTechClone(_shipTechClone.ship_id, _shipTechClone.id, null);
    }

    public override void OnCreate()
    {
        _objActived = transform.Find("Actived").gameObject;
        _textActived = transform.FindText("Actived/Text");

        _objNotReach = transform.Find("UnActive").gameObject;
        _textNotReach = transform.FindText("UnActive/Text");

        _btnActive = transform.FindButton("Button");
        // The listener is added once here, so repeated Init calls on a reused row add no
        // duplicates.
        _btnActive.onClick.AddListener(ActiveTechClone);

        _textName = transform.FindText("Name");
        _textConditions = transform.FindText("Condition");

        // There are four fixed attribute slots, filled in the order the attributes are enumerated.
        _textAttri = new Text[]{transform.FindText("Inf_Text/Text1"),
                                transform.FindText("Inf_Text/Text2"),
                                transform.FindText("Inf_Text/Text3"),
                                transform.FindText("Inf_Text/Text4")};
        _rect = transform.GetComponent<RectTransform>();
        _rectBg = transform.Find<RectTransform>("Bg");
    }
}
