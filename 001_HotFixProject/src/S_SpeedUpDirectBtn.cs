using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed "speed up with gold" button of the speed-up dialog.
/// </summary>
public class S_SpeedUpDirectBtn : ExposedObjBase
{
    public readonly ProduceType Type;

    public S_SpeedUpDirectBtn(Button btn, ProduceType type) : base(btn)
    {
        Type = type;
    }
}
