using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed change-ship button of a fleet slot (free ship slots, ship in the slot).
/// </summary>
public class S_ShipChangeBtn : ExposedObjBase
{
    public readonly int FreeSlots;
    public readonly P_ShipInfo Ship;

    public S_ShipChangeBtn(Button btn, int freeSlots, P_ShipInfo ship) : base(btn)
    {
        FreeSlots = freeSlots;
        Ship = ship;
    }
}
