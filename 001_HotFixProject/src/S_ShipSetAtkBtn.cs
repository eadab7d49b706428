using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed select button of a fleet-select row (ship id).
/// </summary>
public class S_ShipSetAtkBtn : ExposedObjBase
{
    public readonly int ShipId;

    public S_ShipSetAtkBtn(Button btn, int shipId) : base(btn)
    {
        ShipId = shipId;
    }
}
