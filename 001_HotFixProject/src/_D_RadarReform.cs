/*
 * Drives the radar upgrade screen: slot icons for extra attributes placed in a circle around the
 * radar icon, a text panel of main and extra attributes sized to its content, and a cost row with
 * the upgrade button. OnShow clears effects, counts slots from the config's comma-separated
 * extra_attr_group, resets and fills the slots, animates them outward, then fills the text and
 * cost. The upgrade button calls the radar data layer, and its callback deducts item 50002 and
 * runs Refresh. Refresh starts an effect either at the slot whose state changed or at the icon,
 * then flies a light to the text and, on landing, redraws the text and plays the text effects.
 * _attrId, _descHeight, _diff, _count and _extraUp carry values between these steps, so their
 * order matters.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 雷达升级界面0
/// </summary>
public class _D_RadarReform : Dialog
{
    private Image _lineIcon;
    private Text _lineCount;
    private Text _radarName; //雷达名称
    /// <summary>
    /// Five labels, so at most five extra attributes are listed in the text panel.
    /// </summary>
    private Text[] _radarDesc; //雷达主属性和附加属性
    private GameObject _note2;
    private Text _radarMain; //雷达主属性
    private Text _costLine; //消耗的天线
    private GameObject _note;
    private GameObject _wireObj;
    private Button _reformBtn;
    private Image _radarIcon;
    private P_RadarInfo _info;
    private cfg_radar _data;//雷达静态信息
    /// <summary>
    /// Ten slot objects; SetActiveSlot throws if a radar needs more.
    /// </summary>
    private _RadarAttrItem[] _radarAttrs; //附加属性
    /// <summary>
    /// Attribute ids in config order; entry i is drawn in slot i.
    /// </summary>
    private List<int> _ids; //雷达附加属性排序

    /// <summary>
    /// _center and _radius define the circle DoAttrMove spreads the slots along.
    /// </summary>
    private Vector3 _center; //圆心点坐标
    private int _radius; //半径
    private Vector3 _endPos;
    private Vector3 _startPos;

    /// <summary>
    /// Vertical offset of the upgraded attribute's label within the description list, taken from
    /// the label heights above it in SetRadarInfo.
    /// </summary>
    private int _effText2Pos;
    /// <summary>
    /// Main text height plus 26, used with _effText2Pos to place the second text effect below the
    /// main text.
    /// </summary>
    private int _diff; //两个text的差值
    private int _count; //显示出来的文本数量
    private bool _extraUp; //是否加附加属性
    /// <summary>
    /// The fly tween; a new upgrade click completes it first so its pending redraw runs before the
    /// next upgrade.
    /// </summary>
    private Tween _tween;
    private int _costline; //每次升级对应的消耗

    private RectTransform _autoRect; //自动容器
    private float _autoH; //高度
    private float _defaultH; //默认的高
    private float _defaultW; //宽

    private GameObject _effText1;
    private GameObject _effText2;
    private GameObject _effMain;
    private GameObject _effMain2;
    private GameObject _effAttr;
    private GameObject _effFly;
    private Dictionary<int, GameObject> _textEff;//文字Key：雷达属性Id

    private List<int> _order;//雷达文字效果排序

    private int _descHeight;//desc高度
    /// <summary>
    /// Set by RefreshSlotInfo when a slot reports state 2 or 3, and matched against the description
    /// order to locate _effText2Pos; it keeps its last value otherwise.
    /// </summary>
    private int _attrId;//雷达属性Id

    protected override void InitRef()
    {
        _autoRect = transform.Find<RectTransform>("Inf");
        _radarName = transform.Find<Text>("Inf/Text_name");
        //雷达属性
        _radarDesc = new[]
        {
            transform.Find<Text>("Inf/DescObj/Text_desc0"), transform.Find<Text>("Inf/DescObj/Text_desc1"),
            transform.Find<Text>("Inf/DescObj/Text_desc2"), transform.Find<Text>("Inf/DescObj/Text_desc3"),
            transform.Find<Text>("Inf/DescObj/Text_desc4")
        };
        _note2 = transform.Find("Inf/Text_note2").gameObject;

        _radarMain = transform.Find<Text>("Inf/DescObj/Text_main");
        _radarIcon = transform.Find<Image>("Equip/Img_radar");
        _lineIcon = transform.Find<Image>("Inf/WireObj/Img_icon");
        _lineCount = transform.Find<Text>("Inf/WireObj/Text_count");
        _costLine = transform.Find<Text>("Inf/WireObj/Text_cost");
        _reformBtn = transform.Find<Button>("Inf/WireObj/Btn_reform");

        _effText1 = transform.Find("Inf/DescObj/PFB_Text_Eff1").gameObject;
        _effText2 = transform.Find("Inf/DescObj/PFB_Text_Eff2").gameObject;
        _effMain = transform.Find("Equip/PFB_Main_Eff").gameObject;
        _effMain2 = transform.Find("Equip/PFB_Main2_Eff").gameObject;
        _effAttr = transform.Find("Equip/PFB_Attr_Eff").gameObject;
        _effFly = transform.Find("Equip/PFB_FlyLight_Eff").gameObject;

        _note = transform.Find("Inf/Text_note").gameObject;
        _wireObj = transform.Find("Inf/WireObj").gameObject;

        _radarAttrs = new[]
        {
            new _RadarAttrItem(transform.Find("Equip/01 (0)")),
            new _RadarAttrItem(transform.Find("Equip/01 (1)")),
            new _RadarAttrItem(transform.Find("Equip/01 (2)")),
            new _RadarAttrItem(transform.Find("Equip/01 (3)")),
            new _RadarAttrItem(transform.Find("Equip/01 (4)")),
            new _RadarAttrItem(transform.Find("Equip/01 (5)")),
            new _RadarAttrItem(transform.Find("Equip/01 (6)")),
            new _RadarAttrItem(transform.Find("Equip/01 (7)")),
            new _RadarAttrItem(transform.Find("Equip/01 (8)")),
            new _RadarAttrItem(transform.Find("Equip/01 (9)"))
        };
        _textEff = new Dictionary<int, GameObject>(8);
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        // Slots circle the icon at a radius of 285 local units around its local position.
        _radius = 285;
        _center = _radarIcon.transform.localPosition;
        // Height and width are read from the prefab before any text changes them, so later layouts
        // start from the original size.
        _defaultH = _autoRect.sizeDelta.y;
        _defaultW = _radarDesc[0].rectTransform.sizeDelta.x;
    }

    public void OnShow(P_RadarInfo info)
    {
        ClearEffect();
        _info = info;
        _data = Cfg.Radar.GetData(_info.radar_id);
        // Split always returns at least one element, so slot is at least 1. For example, "3,7,12"
        // gives 3 slots.
        var extra = _data.extra_attr_group.Split(',');
        _data.slot = extra.Length;
        _ids = Cfg.RadarAttribute.SortOrder(extra);
        SetActiveSlot();
        SetSlotInfo();
        DoAttrMove();
        SetRadarInfo();
        RefreshWireInfo();
        _effFly.gameObject.SetActive(false);
    }

    /// <summary>    /// 升级后的刷新
    /// </summary>
    private void Refresh()
    {
        // Turning the object off and on again restarts whatever it plays on enable.
        _effMain2.SetActive(false);
        _effMain2.SetActive(true);
        // Decides between the extra-attribute path and the main-attribute path from
        // _info.upgrade_lv as it stands when Refresh runs.
        _extraUp = Cfg.RadarLvUp.GetExtraUp(_info.upgrade_lv);
        RefreshWireInfo();
        if (_extraUp)
        {
            // last is the first slot reporting state 2 or 3, or 0 when none does. The end point is
            // the last filled description label, or the name when no label is filled.
            var last = RefreshSlotInfo();
            //起点
            _startPos = _radarAttrs[last].transform.localPosition;
            //设置终点
            if (_count == 0)
            {
                _endPos = _radarName.transform.position;
            }
            else
            {
                _endPos = _radarDesc[_count - 1].transform.position;
            }

            DoAttrEffect();
        }
        else
        {
            _startPos = _radarIcon.transform.localPosition;
            _endPos = _radarName.transform.position;
            DoMainEffect();
        }
        // Redrawing the text waits until the light lands, so the new values appear as it arrives.
        DoFlyEffect(() =>
        {
            SetRadarInfo();
            DoTextEffect();
        });
    }

    /// <summary>
    /// 根据槽位上的数量设置动画是否显示
    /// </summary>
    private void SetActiveSlot()
    {
        // Only ten slot objects exist, so more slots throw instead of indexing past the array.
        if (_data.slot > 10)
        {
            throw new Exception("slot num can't bigger than 10");
        }
        for (int i = 0; i < _data.slot; i++)
        {
            // Slots are reset to the centre so DoAttrMove can animate them outward again.
            _radarAttrs[i].transform.localPosition = Vector3.zero;
            _radarAttrs[i].SetVisible(true);
        }
        for (int i = _data.slot; i < 10; i++)
        {
            _radarAttrs[i].SetVisible(false);
        }
    }

    /// <summary>    /// 显示附加属性图标
    /// </summary>
    private void SetSlotInfo()
    {
        RefreshSlotInfo(true);
    }

    /// <summary>
    /// For each config attribute id, the quality is looked up under the id's string key. A missing
    /// key or a 0 value counts as empty and falls back to the config min_quality, which must be
    /// positive. With first set, every slot is drawn with state 0. Otherwise GetState compares
    /// against the slot's current display, and the first slot with state 2 or 3 records _attrId and
    /// returns its index.
    /// </summary>
    private int RefreshSlotInfo(bool first = false)
    {
        for (int i = 0; i < _ids.Count; i++)
        {
            int idReal = _ids[i];
            //服务器属性字典中存的有这个属性
            bool isEmpty = false;
            int quaReal;
            // TryGetValue leaves quaReal at 0 when the key is missing, which feeds the empty
            // branch below.
            _info._extraAttr.TryGetValue(idReal.ToString(), out quaReal);
            if (quaReal == 0)
            {
                isEmpty = true;
                quaReal = Cfg.RadarAttribute.GetDataById(idReal).min_quality;
                if (quaReal <= 0)
                {
                    throw new Exception("cfg_radar_attribute min_quality can't <0 id= "
                                        + idReal);
                }
            }
            else if (quaReal <= 0)
            {
                throw new Exception("P_RadarInfo _extraAttr value qua can't <0 radar.id= " + _info.id);
            }
            if (first)
            {
                _radarAttrs[i].Refresh(isEmpty, idReal, quaReal, 0);
            }
            else
            {
                var state = _radarAttrs[i].GetState(isEmpty, quaReal);
                _radarAttrs[i].Refresh(isEmpty, idReal, quaReal, state);
                if (state == 2 || state == 3)
                {
                    _attrId = idReal;
                    return i;
                }
            }

        }
        return 0;
    }

    private void ClearEffect()
    {
        _effText2.SetActive(false);
        _effText1.SetActive(false);
        _effMain.SetActive(false);
        _effMain2.SetActive(false);
        _effAttr.SetActive(false);
        _textEff.Clear();
    }

    private void DoFlyEffect(Action ac)
    {
        _effFly.transform.localPosition = _startPos;
        _effFly.gameObject.SetActive(true);
        // _startPos is assigned as a local position but the tween moves in world space to _endPos,
        // over 1.3 seconds with Ease.InQuart. Completing the tween early also fires OnComplete, so
        // the light hides and ac runs.
        _tween = _effFly.transform.DOMove(_endPos, 1.3f).SetEase(Ease.InQuart)
            .OnComplete(() =>
            {
                _effFly.gameObject.SetActive(false);
                ac();
            });
    }

    private void DoMainEffect()
    {
        _effMain.SetActive(false);
        _effMain.SetActive(true);
    }

    private void DoAttrEffect()
    {
        _effAttr.transform.localPosition = _startPos;
        _effAttr.SetActive(false);
        _effAttr.SetActive(true);
    }

    private void DoTextEffect()
    {
        _effText1.SetActive(false);
        _effText1.SetActive(true);
        if (_extraUp)
        {
            // y is -(_diff + _effText2Pos). For example, main text 60 gives _diff 86; if the
            // upgraded attribute is third with labels of 30 and 40 above it, _effText2Pos is 33 +
            // 43 = 76 and y is -162.
            _effText2.transform.localPosition = new Vector3(94, -_diff - _effText2Pos, 0);
            _effText2.SetActive(false);
            _effText2.SetActive(true);
        }

    }

    /// <summary>
    /// 显示描述
    /// </summary>
    private void SetRadarInfo()
    {
        // Both totals are reset so each redraw measures from scratch.
        _descHeight = 0;
        _autoH = _defaultH;
        _radarName.text = _data.name + " " + Constans.ReformNum[_info.upgrade_lv];
        _radarName.color = _ColorConfig.GetQuaColor(_data.quailty);
        _radarIcon.sprite = Cfg.Radar.GetIcon2(_data.id);
        _radarMain.text = Cfg.RadarAttribute.GetMainDescByLv(_info.main_attr, _info.upgrade_lv);
        _radarMain.rectTransform.sizeDelta = new Vector2(390, _radarMain.preferredHeight + 10);
        _diff = (int)_radarMain.preferredHeight + 26;
        int qua = 0;
        // Descriptions use the quality of the ship carrying the radar, or 0 when it is not on a
        // ship.
        if (GLobal.IsShip(_info.ship_id))
        {
            qua = Uinfo.Instance.ShipYard.FindShip(_info.ship_id).qua;
        }
        _order = Cfg.RadarAttribute.SortOrder(_info._extraAttr);
        int i = 0;
        // Fills at most five labels in SortOrder order. Each keeps _defaultW as its width, takes
        // its preferred height plus 3, and that height is added to _descHeight.
        for (; i < _radarDesc.Length && i < _order.Count; i++)
        {
            // Ids in _order come from _extraAttr itself, so the string-key lookup refers to an
            // existing entry.
            var desc = Cfg.RadarAttribute.GetDescById(_order[i], _info._extraAttr[_order[i].ToString()], false, qua);
            _radarDesc[i].gameObject.SetActive(true);
            _radarDesc[i].text = desc;
            if (_order[i] == _attrId)
            {
                _effText2Pos = _descHeight;
            }
            var height = _radarDesc[i].preferredHeight;
            _radarDesc[i].rectTransform.sizeDelta = new Vector2(_defaultW, height + 3);
            _descHeight += (int)height + 3;
        }
        // Number of filled labels; Refresh uses it to aim the fly effect at the last one.
        _count = i;
        for (; i < _radarDesc.Length; i++)
        {
            _radarDesc[i].gameObject.SetActive(false);
        }
        // The second note appears only when a next level exists and that level grants an extra
        // attribute.
        var hasNext = GetNextLvUp();
        _note2.SetActive(hasNext);
        // For example, main text 50 plus descriptions 200 gives 250 + 108 = 358, which replaces a
        // default of 300.
        var h = _radarMain.preferredHeight + _descHeight;
        if (h + 108 > _autoH)
        {
            _autoH = h + 108;
        }
        _autoRect.sizeDelta = new Vector2(_autoRect.sizeDelta.x, _autoH);
    }

    private bool GetNextLvUp()
    {
        if (_info.upgrade_lv >= _data.upgrade_max_level)
        {
            return false;
        }
        return Cfg.RadarLvUp.GetExtraUp(_info.upgrade_lv + 1);
    }

    private void RefreshWireInfo()
    {
        // At max level the note replaces the cost row, and the method returns before touching the
        // button listener.
        if (_info.upgrade_lv >= _data.upgrade_max_level)
        {
            _note.SetActive(true);
            _wireObj.SetActive(false);
            return;
        }
        else
        {
            _wireObj.SetActive(true);
            _note.SetActive(false);
        }
        //天线数量
        _lineIcon.sprite = Cfg.Item.GetItemIcon(50002);
        var count = GLobal.NumFormat_2(Uinfo.Instance.Bag.GetItemCount(50002));
        _lineCount.text = "x" + count;
        _costline = Cfg.RadarLvUp.GetNeedWire(_info.upgrade_lv + 1);
        _costLine.text = Lang.Get("消耗") + Cfg.Item.GetItemName(50002) + " " + _costline;
        _reformBtn.onClick.SetListener(() =>
        {
            // With enough of item 50002, a running fly tween is completed first, then the upgrade
            // is sent. The callback deducts the cost from the local bag and runs Refresh.
            if (Uinfo.Instance.Bag.GetItemCount(50002) - _costline >= 0)
            {
                if (_tween != null && _tween.IsPlaying())
                {
                    _tween.Complete(true);
                }
                Uinfo.Instance.Radar.UpgradeRadar(_info, () =>
                {
                    Uinfo.Instance.Bag.AddItem(50002, -_costline);
                    Refresh();
                });
            }
            else
            {
                // When short of the item, a jump confirm dialog opens, and its callback closes
                // this dialog.
                DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Line, () => Close());
            }
        });
    }

    /// <summary>
    /// 附加属性移动动画
    /// </summary>
    private void DoAttrMove()
    {
        // Slot i sits at 90 - z*i degrees, starting at the top and going clockwise. With 4 slots,
        // z is 90, giving 90, 0, -90 and -180 degrees: top, right, bottom and left at radius 285.
        // Each move takes 0.1 seconds and starts 0.1 * i seconds late, so the slots fan out one by
        // one.
        float z = 360f / _data.slot;
        for (int i = 0; i < _data.slot; i++)
        {
            var _radian = (90 - z * i) / 180 * Mathf.PI;
            float _x, _y;
            _x = _center.x + _radius * Mathf.Cos(_radian);
            _y = _center.y + _radius * Mathf.Sin(_radian);

            _radarAttrs[i].transform.DOLocalMove(new Vector3(_x, _y, 0), 0.1f).SetDelay(i * 0.1f);
        }
    }

}
