using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed add-soldier (charge) button of a fleet ship; IsFull when hp is at max.
/// </summary>
public class S_ShipChargeBtn : ExposedObjBase
{
    public readonly bool IsFull;

    public S_ShipChargeBtn(Button btn, bool full) : base(btn)
    {
        IsFull = full;
    }
}
