using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed ship detail button of a fleet slot.
/// </summary>
public class S_ShipListItem : ExposedObjBase
{
    public readonly P_ShipInfo Ship;

    public S_ShipListItem(Button btn, P_ShipInfo ship) : base(btn)
    {
        Ship = ship;
    }
}
