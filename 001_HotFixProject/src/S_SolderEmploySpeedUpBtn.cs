using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed speed-up button of a producing soldier team.
/// </summary>
public class S_SolderEmploySpeedUpBtn : ExposedObjBase
{
    public S_SolderEmploySpeedUpBtn(Button btn) : base(btn)
    {
    }
}
