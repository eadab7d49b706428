using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed rebel stage button (stage id, next stage id).
/// </summary>
public class S_RebelItemBtn : ExposedObjBase
{
    public readonly int Mid;
    public readonly int IncomingMid;

    public S_RebelItemBtn(Button btn, int mid, int incomingMid) : base(btn)
    {
        Mid = mid;
        IncomingMid = incomingMid;
    }
}
