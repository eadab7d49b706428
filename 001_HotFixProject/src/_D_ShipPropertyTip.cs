/*
 * Fills a small tip for one owned ship. It reads the shipyard entry and config to set the icon,
 * coloured name line, attack interval, type label and image, and score. It then builds one
 * rich-text block in three parts joined by newlines: base stats, radar skills and growth rates.
 * Hit and dodge are split into a base figure and a bonus. The radar section is empty unless the
 * ship has radar info with a non-empty main or vice attribute name. Growth values are rounded to
 * two decimals.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class _D_ShipPropertyTip : Dialog
{

    private Text _nameText;
    private Text _typeText;
    private Text _pointText;
    private Text _atkrateText;
    private GameObject[] _imgType;

    private Text _propText;
    private Image _shipIcon;

    protected override void InitRef()
    {
        _nameText = transform.Find<Text>("Main/TextName");
        _typeText = transform.Find<Text>("Main/TextType");
        _pointText = transform.Find<Text>("Main/TextPoint");
        _atkrateText = transform.Find<Text>("Main/TextAtkRate");
        _propText = transform.Find<Text>("Main/TextProperty");
        _shipIcon = transform.Find<Image>("Main/Icon/Img_icon");
        _imgType = new GameObject[]
        {
            transform.Find<Image>("Main/Image01").gameObject,
            transform.Find<Image>("Main/Image02").gameObject,
            transform.Find<Image>("Main/Image03").gameObject,
            transform.Find<Image>("Main/Image04").gameObject,
            transform.Find<Image>("Main/Image05").gameObject
        };
    }

    public void OnShow(int shipId)
    {
        gameObject.SetActive(true);
        P_ShipInfo shipInfo = Uinfo.Instance.ShipYard.FindShip(shipId);
        _shipIcon.sprite = Cfg.Ship.GetShipIcon(shipId, Cfg.Ship.GetShipStarLv(shipId));

        int equipHit = Cfg.Ship.GetPlayerShipData(shipId).hit;
        int equipMiss = Cfg.Ship.GetPlayerShipData(shipId).miss;
        // Weapon damage comes from the shipyard, not from a stored field of the ship info.
        int firepower = Uinfo.Instance.ShipYard.GetWeaponDmg(shipInfo);
        _nameText.text = string.Format("<Color={0}>{1} {2} Lv.{3} </Color>", _ColorConfig.GetQuaColorText(shipInfo.qua), Cfg.Ship.GetShipName(shipId), Constans.ReformNum[shipInfo.star_lv], shipInfo.ship_lv);
        _atkrateText.text = string.Format("<Color=#00ccffff>" + Lang.Get("攻击频率") + "</Color> : {0:0.0}", shipInfo.atk_interval);
        _typeText.text = Cfg.Ship.GetShipTypeNameByType(Cfg.Ship.GetShipType(shipId));

        for (int i = 0; i < _imgType.Length; i++)
        {
            _imgType[i].SetActive(i == Cfg.Ship.GetShipType(shipId) - 1);
        }
        string equipName = shipInfo.GetEquipTypeName();
        _pointText.text = string.Format("<Color=#ff33ffff>" + Lang.Get("战舰评分") + " : {0}</Color>", Cfg.Ship.GetShipScore(shipId));
        // The hit line shows 100 plus the config hit as base and the info's hit minus the config
        // hit as bonus. Example: config hit 5 and info hit 12 give "105%+7%". Dodge uses the
        // config miss as base and the difference as bonus.
        string prop = "<Color=#00ccff>" + Lang.Get("战舰属性") + "</Color>\n" + string.Format("<Color=#00ffccff>" + equipName + " :</Color> {0}\n", firepower)
            + string.Format("<Color=#00ffccff>" + Lang.Get("激光防御") + " :</Color> {0}\n", shipInfo.shield)
            + string.Format("<Color=#00ffccff>" + Lang.Get("制空防御") + " :</Color> {0}\n", shipInfo.anti_aircraft)
            + string.Format("<Color=#00ffccff>" + Lang.Get("士兵载量") + " :</Color> {0}\n", shipInfo.hp_max)
            + string.Format("<Color=#00ffccff>" + Lang.Get("命中") + "</Color>：{0}%+<Color=#CCFF33FF>{1}%</Color>\n", (100 + equipHit), shipInfo.hit - equipHit)
            + string.Format("<Color=#00ffccff>" + Lang.Get("闪避") + "</Color>：{0}%+<Color=#CCFF33FF>{1}%</Color>\n", equipMiss, shipInfo.miss - equipMiss);
        string propRadar;
        P_RadarInfo radarInfo = Uinfo.Instance.Radar.GetShipRadarInfo(shipId);
        // A ship without radar info gets an empty radar section.
        if (radarInfo != null)
        {
            string mainName = Lang.Get("无");
            string viceName = Lang.Get("无");
            string mainColor = "99FFFFFF";
            string viceColor = "99FFFFFF";
            int qua = Cfg.Radar.GetQuailty(radarInfo.radar_id);
            bool flag;
            bool flag2;
            // An empty attribute name omits that skill line. The section header appears only when
            // at least one line exists, and both names are coloured by the radar's quality.
            if (Cfg.RadarAttribute.GetMainAttrName(radarInfo._extraAttr).Equals(string.Empty))
            {
                flag = false;
            }
            else
            {
                mainName = Cfg.RadarAttribute.GetMainAttrName(radarInfo._extraAttr);
                mainColor = _ColorConfig.GetQuaColorText(qua);
                flag = true;
            }
            if (Cfg.RadarAttribute.GetViceAttrName(radarInfo._extraAttr).Equals(string.Empty))
            {
                flag2 = false;
            }
            else
            {
                viceName = Cfg.RadarAttribute.GetViceAttrName(radarInfo._extraAttr);
                viceColor = _ColorConfig.GetQuaColorText(qua);
                flag2 = true;
            }
            propRadar = (((flag || flag2) ? "<Color=#00ccff>" + Lang.Get("战舰技能") + "</Color>\n" : "") + (flag ? string.Format("<Color=#00ffccff>" + Lang.Get("雷达主技能") + " :</Color> <Color={0}>{1}</Color>\n", mainColor, mainName) : "")) + (flag2 ? string.Format("<Color=#00ffccff>" + Lang.Get("雷达副技能") + " :</Color> <Color={0}>{1}</Color>\n", viceColor, viceName) : "");
        }
        else
        {
            propRadar = "";
        }
        string growPro = "<Color=#00ccff>" + Lang.Get("战舰成长属性") + " </Color>\n"
            + string.Format("<Color=#00ffccff>" + equipName + Lang.Get("成长") + " :</Color> {0}\n", Math.Round((double)shipInfo.GetAttackGrowth(), 2))
            + string.Format("<Color=#00ffccff>" + Lang.Get("激光防御成长") + " :</Color> {0}\n", Math.Round((double)shipInfo.GetShieldGrowth(), 2))
            + string.Format("<Color=#00ffccff>" + Lang.Get("制空防御成长") + " :</Color> {0}\n", Math.Round((double)shipInfo.GetAircraftGrowth(), 2))
            + string.Format("<Color=#00ffccff>" + Lang.Get("士兵载量成长") + " :</Color> {0}", Math.Round((double)shipInfo.GetHpGrowth(), 2));
        // The sections are separated by newlines. When the radar section is empty, a blank line
        // remains between base stats and growth.
        _propText.text = prop + "\n" + propRadar + "\n" + growPro;

    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {

    }

}
