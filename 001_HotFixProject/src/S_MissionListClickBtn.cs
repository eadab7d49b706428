using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Exposed "go" button of a mission row (mission id).
/// </summary>
public class S_MissionListClickBtn : ExposedObjBase
{
    public readonly int MissionId;

    public S_MissionListClickBtn(Button btn, int tid) : base(btn)
    {
        MissionId = tid;
    }
}
