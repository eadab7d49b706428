using UnityEngine;

/// <summary>
/// Pointer over the World (28) or Base (17) button of the main menu.
/// </summary>
public class EffectSpaceBaseBtnClickable : RectBtnEffect
{
    public EffectSpaceBaseBtnClickable(Transform parent, int btnTag) : base(parent, 5, btnTag)
    {
        SetClickCallback(HideEffect);
    }
}
