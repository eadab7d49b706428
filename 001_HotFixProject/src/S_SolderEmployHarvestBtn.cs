using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed soldier harvest button.
/// </summary>
public class S_SolderEmployHarvestBtn : ExposedObjBase
{
    public S_SolderEmployHarvestBtn(Button btn) : base(btn)
    {
    }
}
