/*
 * Shows a radar shop item as a popup. OnShow resolves the shop entry to a radar config and fills
 * the description, price and icon. It lays the radar's extra attributes out on a ring around the
 * radar icon and then picks buy or details mode. The number of entries in extra_attr_group is
 * written into _data.slot. SetLocationPos and CalculatePos use that count to decide how many of
 * the ten attribute widgets are shown and where they go. SetLocationPos must run before
 * CalculatePos, so every visible widget starts from its local origin and tweens outward.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_BuyRadar : Dialog {
    private Text _txtTitle;
    private Text _txtInfo;
    private Text _txtPrice;
    private Button _btnBuy;
    private Button _btnClose;
    /// <summary>
    /// Ten widgets, fixed in InitRef; the slot counts used by SetLocationPos and CalculatePos are
    /// assumed to be at most ten.
    /// </summary>
    private _RadarAttrItem[] _radarAttrs;
    private Image _radarIcon;
    private GameObject _imgKr;
    private GameObject _imgBd;
    private GameObject _buyButton;
    private P_RadarShopItem _info;
    private cfg_radar _data;

    private Vector3 _center;
    private int _radius;
    private List<int> _ids;

    protected override void InitRef() {
        _txtTitle = transform.Find<Text>("Main/Bg/Text_Title", true);
        _txtInfo = transform.Find<Text>("Main/Main/Text", true);
        _txtPrice = transform.Find<Text>("Main/Main/Btn/Text", true);
        _btnBuy = transform.Find<Button>("Main/Main/Btn", true);
        _btnClose = transform.Find<Button>("CloseButton", true);
        _radarIcon = transform.Find<Image>("Main/Main/Equip/Img_radar", true);
        _imgKr = transform.Find("Main/Main/Btn/ImageKr").gameObject;
        _imgBd = transform.Find("Main/Main/Btn/ImageBodao").gameObject;
        _buyButton = transform.Find("Main/Main/Btn").gameObject;

        _radarAttrs = new[] {
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (0)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (1)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (2)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (3)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (4)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (5)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (6)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (7)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (8)")),
            new _RadarAttrItem(transform.Find("Main/Main/Equip/01 (9)")),

        };
    }

    public override bool IsFullScreen() {
        return false;
    }

    protected override void OnCreate() {
        _radius = 285;
        // Captured once at creation, so the ring is centred on where the icon sat then; _radius of
        // 285 is each widget's distance from that point.
        _center = _radarIcon.transform.localPosition;
        _btnClose.onClick.AddListener(Close);
    }

    public void OnShow(P_RadarShopItem info, int type = 0) {
        _info = info;
        var radar_id = Cfg.RadarShop.GetRadarId(_info.id);
        _data = Cfg.Radar.GetData(radar_id);
        var attrs = _data.extra_attr_group.Split(',');
        // Overwrites slot on the config object with the number of comma-separated extra
        // attributes, e.g. "4,7,9" gives 3 slots.
        _data.slot = attrs.Length;
        _ids = Cfg.RadarAttribute.SortOrder(attrs);
        SetRadarInfo();
        RefreshSlotInfo();
        SetLocationPos();
        CalculatePos();
        SetType(type);
    }


    /// <summary>
    /// Type 0 is the buy mode with the buy button shown; any other value only shows details and
    /// hides the button.
    /// </summary>
    private void SetType(int type) {
        if (type == 0) {
            _txtTitle.text = Lang.Get("购买雷达");
            _buyButton.SetActive(true);
        } else {
            _txtTitle.text = Lang.Get("雷达详情");
            _buyButton.SetActive(false);
        }
    }
    private void SetRadarInfo() {
        var radar_id = Cfg.RadarShop.GetRadarId(_info.id);
        var cfg_radar = Cfg.Radar.GetData(radar_id);


        var name = Cfg.Radar.GetName(cfg_radar.id);
        var qua_txt = _ColorConfig.GetQuaColorText(cfg_radar.quailty);
        var mainAttr = Cfg.Radar.GetData(cfg_radar.id).main_attr_group.Split(',');

        var mainAttrText = "";
        // A single main attribute is stated directly; several are joined with full-width commas
        // and wrapped in the "random from" phrasing, e.g. two ids give "desc1，desc2".
        if (mainAttr.Length == 1) {
            var baseTxt = Cfg.RadarAttribute.GetMainAttrDesc(int.Parse(mainAttr[0]));
            mainAttrText = Lang.Get($"为<Color=#00ff33ff>{baseTxt}</color>");
        } else {
            for (int i = 0; i < mainAttr.Length; i++) {
                mainAttrText += Cfg.RadarAttribute.GetMainAttrDesc(int.Parse(mainAttr[i]));
                mainAttrText += i + 1 < mainAttr.Length ? "，" : "";
            }
            mainAttrText = Lang.Get($"从<Color=#00ff33ff>{ mainAttrText }</color>中随机");
        }

        var min = cfg_radar.extra_min_num;
        var max = cfg_radar.extra_max_num;
        var math = cfg_radar.extra_limit_num;

        var info = Lang.Get($"<Color={qua_txt}>{name}</color>的主属性{mainAttrText}，附加属性会从上面的属性中激活{min}-{max}项，强化雷达会激活更多的属性项，并提升其品质，该雷达最多被激活{math}项附加属性。");
        _txtInfo.text = info;
        var price = Cfg.RadarShop.GetPrice(_info.id);
        // The shop price is a "type|amount" string: the amount is shown on the button and the type
        // picks the currency icon, 50001 showing ImageBodao and any other type ImageKr.
        _txtPrice.text = price.Split('|')[1];
        var price_type = int.Parse(price.Split('|')[0]);
        _imgKr.SetActive(price_type != 50001);
        _imgBd.SetActive(price_type == 50001);
        _radarIcon.sprite = Cfg.Radar.GetIcon2(radar_id);
        // On each click the bag count of item 50001 is compared with the price amount; if it is
        // short, the jump dialog opens and nothing is bought, otherwise the purchase is sent with
        // no callback and the dialog closes at once.
        _btnBuy.onClick.SetListener(() => {
            var itemCount = Uinfo.Instance.Bag.GetItemCount(50001);
            if (itemCount < int.Parse(price.Split('|')[1])) {
                DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Bodao, null);
                return;
            }
            Uinfo.Instance.RadarShop.BuyShopItem(_info.id, null);
            Close();
        });
    }
    private void RefreshSlotInfo() {
        for (var i = 0; i < _ids.Count; i++) {
            var attr_id = _ids[i];
            var min_qua = Cfg.RadarAttribute.GetDataById(attr_id).min_quality;
            // Each sorted attribute id fills the widget of the same index, passing that
            // attribute's configured min_quality.
            _radarAttrs[i].Refresh(false, attr_id, min_qua, 0);
        }
    }
    private void SetLocationPos() {
        for (var i = 0; i < _data.slot; i++) {
            _radarAttrs[i].transform.localPosition = Vector3.zero;
            _radarAttrs[i].SetVisible(true);
        }
        for (var i = _data.slot; i < 10; i++) {
            _radarAttrs[i].SetVisible(false);
        }
    }
    private void CalculatePos() {
        // Slots are spread evenly clockwise from the top at angle 90° − i·(360/slot); with 4
        // slots, i = 0..3 give 90°, 0°, −90°, −180°, i.e. top, right, bottom, left.
        var gradeDegree = 360f / _data.slot;
        for (var i = 0; i < _data.slot; ++i) {
            var radiusArc = (90 - gradeDegree * i) / 180f * Mathf.PI;
            var x = _center.x + _radius * Mathf.Cos(radiusArc);
            var y = _center.y + _radius * Mathf.Sin(radiusArc);
            // Each widget moves in 0.1 s and is delayed 0.1 s per index, so they fan out one after
            // another.
            _radarAttrs[i].transform.DOLocalMove(new Vector3(x, y, 0), 0.1f).SetDelay(i * 0.1f);
        }
    }
}
