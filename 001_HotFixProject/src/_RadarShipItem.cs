/*
 * Renders one ship entry in the radar screen's ship list, and clicking it makes that ship the
 * radar dialog's current member. OnCreate caches the child widgets once, and Refresh then fills
 * them from a P_ShipInfo and from the ship and radar configs. The selection lives in
 * _D_Radar.Instance.MemberShipId rather than in the item. RefreshSize compares the ship against
 * that value, and the click handler writes it and then asks the dialog to refresh and reshow.
 */
using UnityEngine;
using UnityEngine.UI;

public class _RadarShipItem : ListItem
{
    Image _shipIcon;
    Text _shipName;
    Text _shipLv;
    GameObject[] _shipType;
    Button _select;
    public GameObject[] _objTeamID;

    GameObject _imgSeclect;
    GameObject _imgNormal;
    Image _imgRadar;

    P_ShipInfo _shipInfo;

    public override void OnCreate()
    {
        _shipIcon = transform.Find<Image>("ImageShip");
        _shipName = transform.Find<Text>("TextName");
        _shipLv = transform.Find<Text>("TextLv");
        // Order matters: index i is shown for ship type i + 1, so the first entry answers type 1.
        _shipType = new GameObject[]
        {
                transform.Find("ImageTypeFF").gameObject,
                transform.Find("ImageTypeDD").gameObject,
                transform.Find("ImageTypeCA").gameObject,
                transform.Find("ImageTypeBB").gameObject,
                transform.Find("ImageTypeCV").gameObject,
        };
        _select = transform.Find<Button>("");
        _objTeamID = new GameObject[]
        {
                transform.Find("Image_01").gameObject,
                transform.Find("Image_02").gameObject,
                transform.Find("Image_03").gameObject
        };
        _imgRadar = transform.Find<Image>("ImageRadar");
        _imgSeclect = transform.Find("ImageSelect").gameObject;
        _imgNormal = transform.Find("ImageNormal").gameObject;
    }

    public void Refresh(P_ShipInfo shipInfo, bool select = false)
    {
        // Stored before RefreshSize is called, because RefreshSize reads _shipInfo rather than the
        // argument.
        _shipInfo = shipInfo;
        RefreshSize();

        var dataShip = Cfg.Ship;

        #region ShipInfo
        _shipIcon.sprite = dataShip.GetShipIcon(_shipInfo.ship_id, _shipInfo.star_lv);
        _shipName.text = string.Format("<Color={0}>{1} {2}</Color>",
                _ColorConfig.GetQuaColorText(_shipInfo.qua),
                dataShip.GetShipName(_shipInfo.ship_id),
                Constans.ReformNum[_shipInfo.star_lv]);
        _shipLv.text = Lang.Get("Lv.") + _shipInfo.ship_lv;
        for (int i = 0; i < _shipType.Length; i++)
        {
            // GetShipType is treated as 1-based: type 3 activates index 2, and a type outside 1 to
            // 5 leaves every icon hidden.
            _shipType[i].SetActive(i == dataShip.GetShipType(_shipInfo.ship_id) - 1);
        }
        #endregion

        for (int i = 0; i < _objTeamID.Length; i++)
        {
            // team_id 1 to 3 lights Image_01 to Image_03; any other team id, such as 0, hides all
            // three.
            _objTeamID[i].SetActive(i + 1 == shipInfo.team_id);
        }

        InitButton();

        #region ShipRadar
        var info = Uinfo.Instance.Radar.GetShipRadarInfo(shipInfo.ship_id);
        // A ship without a radar entry hides the icon and the method ends here; otherwise the
        // sprite is picked by the quality of its radar id.
        if (info == null)
        {
            _imgRadar.gameObject.SetActive(false);
            return;
        }
        _imgRadar.gameObject.SetActive(true);
        _imgRadar.sprite = SpriteConfig.GetRadarIcon(Cfg.Radar.GetQuailty(info.radar_id));
        #endregion
    }

    public void RefreshSize()
    {
        bool select = _shipInfo.ship_id == _D_Radar.Instance.MemberShipId;
        _imgSeclect.SetActive(select);
        _imgNormal.SetActive(!select);

        // Unselected items shrink to 94% in width and height, so the selected one stands out at
        // full size.
        transform.localScale = select ? Vector3.one : new Vector3(0.94f, 0.94f, 1f);
    }

    void InitButton()
    {
        _select.onClick.SetListener(() =>
        {
            // The selection is written first, so the following RefreshShipInfo and OnShow(0) calls
            // run with this ship as the member.
            _D_Radar.Instance.MemberShipId = _shipInfo.ship_id;
            _D_Radar.Instance.RefreshShipInfo();
            _D_Radar.Instance.OnShow(0);
        });
    }
}
