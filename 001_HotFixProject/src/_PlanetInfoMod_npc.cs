/*
 * Info panel for NPC planets. InitUI looks up the name and state text fields, and RefreshInfoUI
 * then shows planet_name2 as the name and a state label.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlanetInfoMod_npc : _PlanetInfoMod_base
{
    /// <summary>
    /// 非指挥官名字
    /// </summary>
    [SerializeField]
    Text _textNpcName;

    [SerializeField]
    Text _txtState;


    public override void InitUI(ObjectGroup ui)
    {
        base.InitUI(ui);
        _textNpcName = UI.Get<Text>("_textNpcName");
        _txtState = UI.Get<Text>("_txtState");
    }

    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);

        string stateName = "";
        // A cqr_uid above 10 shows planet_name as the state label; otherwise the numeric state
        // indexes WorldUtils.STATE_NAME.
        if (_planetInfo.cqr_uid>10) {
            stateName = _planetInfo.planet_name;
        }
        else
        {
            stateName = WorldUtils.STATE_NAME[_planetInfo.state]; 
        }

        _textNpcName.text = _planetInfo.planet_name2;
        // Only _txtState is null-checked, so this panel works in layouts without a state field;
        // _textNpcName must be found by InitUI.
        if(_txtState != null){
            _txtState.text = stateName;
        }

    }
}
