/*
 * Renders one ship slot from a P_ShipSdInfo: name, icon, quality skin, level and soldier bar. A
 * mask covers any ship below full soldiers. The constructor binds the children and subscribes to
 * TimeManager's TimePassSecond event. On each tick the handler rewrites the mask text for the
 * bound ship id: an animated in-progress label while StarMeeting reports this ship as repairing,
 * and a waiting label otherwise. Refresh supplies the id that the handler reads.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _FleetDefItem2
{
    //船的基本信息
    Text _txtName;
    Text _txtLvTitle;
    Text _txtLv;

    Image _iconShip;
    Image _imgBg;//0605纠错
    Image _imgSlider;
    Image _imgSoldier;

    Slider _sliderSoldiers;

    Text _soilderPer;
    GameObject _mask;
    Text _txtMask;

    GameObject shipInfo;

    private int _shipId;

    private Transform transform;

    public _FleetDefItem2(Transform trans)
    {
        transform = trans;

        _txtName = transform.Find<Text>("_txtName", true);
        _txtLvTitle = transform.Find<Text>("_txtLvTitle", true);
        _txtLv = transform.Find<Text>("_txtLv", true);

        _iconShip = transform.Find<Image>("_iconShip", true);
        _imgBg = transform.Find<Image>("_imgBg", true);
        _imgSlider = transform.Find<Image>("_sliderSoldiers/Fill Area/_imgSlider", true);
        _imgSoldier = transform.Find<Image>("_sliderSoldiers/_imgSoldier", true);
        _sliderSoldiers = transform.Find<Slider>("_sliderSoldiers", true);

        _soilderPer = transform.Find<Text>("_sliderSoldiers/_txtSoldier", true);
        _mask = transform.Find("Mask").gameObject;
        _txtMask = transform.Find<Text>("Mask/Text", true);

        shipInfo = transform.Find("").gameObject;
        _i = 0;
        // The handler runs on every tick after construction and does nothing until Refresh sets a
        // positive ship id.
        TimeManager.Instance.TimePassSecond += (long ts)=>
        {
            if (_shipId > 0)
            {
                if (Uinfo.Instance.StarMeeting._repairingShipId == _shipId)
                {
                    string txt = Lang.Get("补兵中");
                    // _i appends 0 to 3 dots and wraps after 3, so the label cycles through four
                    // lengths, one per tick.
                    for (int i = 0; i < _i; i++)
                    {
                        txt += ".";
                    }
                    _i++;
                    if (_i == 4)
                    {
                        _i = 0;
                    }
                    _txtMask.text = txt;
                }
                else
                {
                    _txtMask.text = Lang.Get("等待修复");
                }
            }
        };
    }
    private int _i;
    public void Refresh(P_ShipSdInfo ship)
    {
        if (null == ship)
        {
            // A null ship only hides the info object and returns.
            shipInfo.SetActive(false);
            return;
        }

        _shipId = ship.ship_id;
        // Star level, quality, max soldiers and level come from the shipyard's record; only the
        // soldier count comes from the passed info.
        var s = Uinfo.Instance.ShipYard.FindShip(ship.ship_id);

        // The full look is the default: mask and percent hidden, full icon shown. The branch below
        // switches to the damaged look.
        _mask.SetActive(false);
        shipInfo.SetActive(true);
        _soilderPer.gameObject.SetActive(false);
        _imgSoldier.gameObject.SetActive(true);
        _txtName.text = Cfg.Ship.GetShipTypeName(ship.ship_id) + " " + Cfg.Ship.GetShipName(ship.ship_id);
        _iconShip.sprite = Cfg.Ship.GetShipIcon(ship.ship_id, s.star_lv);
        SetShipQua(s.qua);
        // This slider runs from 0 to 1, unlike the 0 to 100 scale used by _FleetAction_ShipItem.
        _sliderSoldiers.value = ship.soldier / (float)s.hp_max;
        if (ship.soldier < s.hp_max)
        {
            _mask.SetActive(true);
            _soilderPer.gameObject.SetActive(true);
            _imgSoldier.gameObject.SetActive(false);
            // The percent is rounded up: 1 soldier of 3 shows 34%.
            _soilderPer.text = Mathf.CeilToInt((ship.soldier * 100) / (float)s.hp_max) + "%";
        }
        _txtLv.text = s.ship_lv.ToString();
    }

    static Color[] cols = { new Color(204, 204, 204,255), new Color(90, 210, 255,255), new Color(128, 255, 187,255), new Color(255,227,141,255), new Color(255,136,136,255), new Color(188,144,255,255), new Color(153,255,255,255),new Color(255, 204, 102,255), new Color(102, 204, 255, 255)} ;
    static Color[] cols2 = { new Color(204, 204, 204, 255), new Color(0, 204, 255, 255), new Color(0, 255, 0, 255), new Color(255,204, 0,255), new Color(255, 51, 51,255), new Color(204, 51, 255,255), new Color(0, 255, 255,255),new Color(255,153,0,255),new Color(0,102,255,255)};
    static string[] imgBgs = { "Image/img_607", "Image/img_608", "Image/img_609", "Image/img_610", "Image/img_611", "Image/img_612", "Image/img_663", "Image/img_664", "Image/img_665" };
    static string[] imgSlds = { "Image/img_613", "Image/img_614", "Image/img_615", "Image/img_616", "Image/img_617", "Image/img_618", "Image/img_666", "Image/img_667", "Image/img_668"};
    static string[] imgSds = { "Image/img_619", "Image/img_620", "Image/img_621", "Image/img_622", "Image/img_623", "Image/img_624", "Image/img_669", "Image/img_670", "Image/img_671" };
    void SetShipQua(int qua) 
    {
        // The quality is clamped to 9 and shifted to a zero-based index into the nine-entry
        // tables. Colors are then scaled from 0–255 to 0–1.
        qua = Mathf.Min(9, qua) - 1;
        _imgBg.sprite = AssetBundleLoader.Load<Sprite>(imgBgs[qua]);
        _imgSlider.sprite = AssetBundleLoader.Load<Sprite>(imgSlds[qua]);
        _imgSoldier.sprite = AssetBundleLoader.Load<Sprite>(imgSds[qua]);
        Color color = new Color(cols[qua].r / 255f, cols[qua].g / 255f, cols[qua].b / 255f, cols[qua].a / 255f);
        _txtLv.color = color;
        _txtLvTitle.color = color;
        color = new Color(cols2[qua].r / 255f, cols2[qua].g / 255f, cols2[qua].b / 255f, cols2[qua].a / 255f);
        _txtName.color = color;
    }
}
