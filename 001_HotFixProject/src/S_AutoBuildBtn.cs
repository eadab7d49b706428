using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed "resume auto build" button of the building-team tab.
/// </summary>
public class S_AutoBuildBtn : ExposedObjBase
{
    public S_AutoBuildBtn(Button btn) : base(btn)
    {
    }
}
