/*
 * Options dialog, not full screen, that hands its Main child to a new _GameSetting_Sound and keeps
 * no reference to it.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Options : Dialog
{
    protected override void InitRef()
    {
        new _GameSetting_Sound(transform.Find("Main"));
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
    }
}
