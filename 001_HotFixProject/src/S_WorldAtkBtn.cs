using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed attack button of a world planet page (land type and level).
/// </summary>
public class S_WorldAtkBtn : ExposedObjBase
{
    public readonly int LandType;
    public readonly int LandLv;

    public S_WorldAtkBtn(Button btn, int landType, int landLv) : base(btn)
    {
        LandType = landType;
        LandLv = landLv;
    }
}
