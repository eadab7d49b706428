using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed research button of a tech row (tech id).
/// </summary>
public class S_ResearchItemBtn : ExposedObjBase
{
    public readonly int TechId;

    public S_ResearchItemBtn(Button btn, int tid) : base(btn)
    {
        TechId = tid;
    }
}
