/*
 * Info panel for resource mines, showing planet_name2 as the mine name and land_lv as a "Lv."
 * label.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlanetInfoMod_res : _PlanetInfoMod_base
{
    /// <summary>
    /// 非指挥官名字
    /// </summary>
    [SerializeField]
    Text _txt_res_name;

    [SerializeField]
    Text _txt_ResLv;



    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        // The name field is looked up under the key "_textNpcName", and the level field under
        // "_textLv".
        _txt_res_name = UI.Get<Text>("_textNpcName");
        _txt_ResLv = UI.Get<Text>("_textLv");
    }

    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);
        _txt_res_name.text = _planetInfo.planet_name2;
        _txt_ResLv.text = Lang.Get("Lv.") + _planetInfo.land_lv;

    }
}
