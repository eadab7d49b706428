/*
 * One list item for a harbour guard ship in a scout report. Refresh stores the ship data and Show
 * fills the name, level, HP slider and icons from the ship's base config and its quality.
 */
using UnityEngine.UI;

/// <summary>
/// 侦查报告,兵力界面，防守战舰
/// </summary>
public class _MailScoutShipDefItem : ListItem
{
    private Image _image;
    private Image _imgIcon;
    private Text _txtName;
    private Text _txtLv;
    private Slider _sdrHp;
    private P_ShipYardMonst _info;
    public override void OnCreate()
    {
       _image = transform.Find<Image>("ButtonUpgrade/Image");
       _imgIcon = transform.Find<Image>("ButtonUpgrade/ImageIcon");
       _txtName = transform.Find<Text>("ButtonUpgrade/TextName");
       _txtLv = transform.Find<Text>("ButtonUpgrade/Text_LvNub");
       _sdrHp = transform.Find<Slider>("ButtonUpgrade/Slider");
        
    }

    public void Refresh(P_ShipYardMonst info)
    {
        // The info is kept so Show can be called again without arguments.
        _info = info;
        Show();
    }

    public void Show()
    {
        // The cast throws if the base data for this id is not a cfg_monst_yard.
        var data = (cfg_monst_yard)Cfg.Ship.GetShipBaseData(_info.ship_id);

        // The colour-tagged string is formatted before Lang.Get, so the finished string is what
        // gets looked up.
        _txtName.text = Lang.Get(string.Format("<Color={0}>{1}级军港守卫</Color>",
            _ColorConfig.GetShipDefQuaColorText(data.qua), data.qua));
        _txtLv.text = data.ship_lv.ToString();
        // The float cast makes this a fraction. For example, 300 soldiers of 1200 max HP gives
        // 0.25.
        _sdrHp.value = (float)_info.soldier/data.hp_max;
       _image.sprite = SpriteConfig.GetShipDefQuaIcon(data.qua);
       _imgIcon.sprite = Cfg.Ship.GetShipIconByString(_info.image);
    }


}
