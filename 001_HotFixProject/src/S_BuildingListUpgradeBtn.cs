using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed upgrade button of a building row (building position and its level).
/// </summary>
public class S_BuildingListUpgradeBtn : ExposedObjBase
{
    public readonly int BuildingPos;
    public readonly int Lv;

    public S_BuildingListUpgradeBtn(Button btn, int buildingPos, int lv) : base(btn)
    {
        BuildingPos = buildingPos;
        Lv = lv;
    }
}
