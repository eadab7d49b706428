using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed harvest button of a finished tech research (produce id).
/// </summary>
public class S_HarvestTechBtn : ExposedObjBase
{
    public readonly int Pid;

    public S_HarvestTechBtn(Button btn, int pid) : base(btn)
    {
        Pid = pid;
    }
}
