using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed first speed-up item button (5 min) of the speed-up dialog.
/// </summary>
public class S_SpeedUp5MinBtn : ExposedObjBase
{
    public readonly ProduceType Type;
    public readonly int BuildingPos;

    public S_SpeedUp5MinBtn(Button btn, ProduceType type, int buildingPos) : base(btn)
    {
        Type = type;
        BuildingPos = buildingPos;
    }
}
