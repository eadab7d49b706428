/*
 * Grid planet info panel that only runs the base class refresh.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PlanetInfoMod_Grid : _PlanetInfoMod_base
{

    public override void RefreshInfoUI(P_WorldUnitInfo _planetInfo)
    {
        base.RefreshInfoUI(_planetInfo);

    }
}
