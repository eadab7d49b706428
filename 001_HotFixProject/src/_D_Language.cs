/*
 * A fullscreen dialog that hands its scroll list content to a new _GameSetting_Language during
 * InitRef.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Language : Dialog
{
    protected override void InitRef()
    {
        _GameSetting_Language language = new _GameSetting_Language(transform.Find("Scroll View/Viewport/Content"));
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
    }
}
