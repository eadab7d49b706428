using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed "go to ship yard" button of an empty fleet slot (team id).
/// </summary>
public class S_ShipListEmptyItem : ExposedObjBase
{
    public readonly int TeamId;

    public S_ShipListEmptyItem(Button btn, int teamId) : base(btn)
    {
        TeamId = teamId;
    }
}
