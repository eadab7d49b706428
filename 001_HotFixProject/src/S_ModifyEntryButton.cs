using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed ship reform entry button (the ship shown).
/// </summary>
public class S_ModifyEntryButton : ExposedObjBase
{
    public readonly P_ShipInfo Ship;

    public S_ModifyEntryButton(Button btn, P_ShipInfo ship) : base(btn)
    {
        Ship = ship;
    }
}
