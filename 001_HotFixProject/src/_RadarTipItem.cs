/*
 * Displays a radar sold in the radar shop along with the shop level it needs, shows a lock when
 * the player's shop level is lower, and opens the buy-radar dialog on click.
 */
using UnityEngine;
using UnityEngine.UI;

public class _RadarTipItem : ListItem
{
    Image _imgIcon;
    Text _txtName;
    GameObject _objLock;
    Text _txtLv;
    Button _btnClick;

    public override void OnCreate()
    {
        _imgIcon = transform.Find<Image>("Icon");
        _txtName = transform.Find<Text>("Text");
        _objLock = transform.Find("Lock").gameObject;
        _txtLv = transform.Find<Text>("Lv");
        _btnClick = transform.Find<Button>("");
    }

    public void OnShow(cfg_radar_shop baseRadar)
    {
        var radarId = Cfg.RadarShop.GetRadarId(baseRadar.id);
        _imgIcon.sprite = Cfg.Radar.GetIcon(radarId);
        _txtName.text = Cfg.Radar.GetName(radarId);

        var level = Cfg.RadarShop.GetData(baseRadar.id).shop_level_limit;
        var playerLevel = Uinfo.Instance.RadarShop.GetVRadarShop().shop_level;
        _txtLv.text = Lang.Get("Lv.") + level;
        // The lock shows only when the required level exceeds the player's level; at equal levels
        // the entry is unlocked.
        _objLock.SetActive(level > playerLevel);

        // A new P_RadarShopItem of type 1 is built for the dialog, and the dialog receives -1 as
        // its second argument, where the shop list passes 0.
        var info = new P_RadarShopItem() { id = baseRadar.id, type = 1 };
        _btnClick.onClick.SetListener(() =>
        {
            DialogManager.Show<_D_BuyRadar>().OnShow(info, -1);
        });
    }
}
