/*
 * Small, not full-screen dialog whose only work is building the push-notification settings panel
 * over its scroll-view content at init.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 推送设置
/// </summary>
public class _D_PushSetting : Dialog
{
    protected override void InitRef()
    {
        new _GameSetting_Push(transform.Find("Main/Scroll View/Viewport/Content"));
    }

    #region override
    public override bool IsFullScreen()
    {
        return false;
    }
    protected override void OnCreate()
    {
    }
    #endregion
}
