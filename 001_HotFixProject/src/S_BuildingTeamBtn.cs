using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed "hire building team" button of the building-team tab.
/// </summary>
public class S_BuildingTeamBtn : ExposedObjBase
{
    public S_BuildingTeamBtn(Button btn) : base(btn)
    {
    }
}
