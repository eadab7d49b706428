using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed soldier/robot produce button.
/// </summary>
public class S_SolderEmployBtn : ExposedObjBase
{
    public S_SolderEmployBtn(Button btn) : base(btn)
    {
    }
}
