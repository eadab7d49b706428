/*
 * Info panel for player planets that fills one name field with planet_name after the base refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlanetInfoMod_player : _PlanetInfoMod_base
{
    /// <summary>
    /// 非指挥官名字
    /// </summary>
    [SerializeField]
    Text _textPlayerName;



    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        _textPlayerName = UI.Get<Text>("_textPlayerName");
    }

    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);
        _textPlayerName.text = _planetInfo.planet_name;

    }
}
