/*
 * Places the square marker prefab at the parent's local origin with unit scale, optionally as the
 * parent's last child, adds EffectOrderUtil and shows it; the EffectIds constructor forwards to
 * the int one with front set to true.
 */
using UnityEngine;

/// <summary>
/// Square tap marker on a dialog button (guide). front puts it above the button's siblings.
/// </summary>
public class EffectDialogClickableSquare : EffectManageable, IEffectCanvas
{
    const string path = "PFB_direct_square";
    GameObject _effect;

    public EffectDialogClickableSquare(Transform parent, int tag, bool front = true) : base(parent, tag)
    {
        _effect = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(path));
        _effect.transform.SetParent(parent);
        _effect.transform.localPosition = Vector3.zero;
        _effect.transform.localScale = Vector3.one;
        // UI siblings draw in hierarchy order, so the last sibling draws on top of the others.
        if (front)
            _effect.transform.SetAsLastSibling();
        OnCanvas();
        _effect.SetActive(true);
    }

    public EffectDialogClickableSquare(Transform parent, EffectIds tag) : this(parent, (int)tag, true)
    {
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }

    public void DestroyEffect()
    {
        RemoveFromList();
        if (_effect != null)
            GameObject.Destroy(_effect);
    }
}
