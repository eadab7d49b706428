using UnityEngine;

/// <summary>
/// Pointer over a main-menu list button; tag is the button id.
/// </summary>
public class EffectMainMenuBtnClickable : RectBtnEffect
{
    public EffectMainMenuBtnClickable(Transform parent, int btnTag) : base(parent, 5, btnTag)
    {
        SetClickCallback(HideEffect);
    }
}
