/*
 * Creates the glow lazily on the first ShowEffect and afterwards only toggles it; OnEnable and
 * OnDisable map to show and hide, so the glow follows the holder's enabled state. Nothing is
 * created when the parent is null.
 */
using UnityEngine;

/// <summary>
/// Glow over a free equipment/radar slot that can be filled; shown while the slot is free.
/// </summary>
public class EquipEffect : IEffectOnOff, IEffectCanvas
{
    const string path = "PFB_equip_free";
    readonly Transform _parent;
    GameObject _effect;

    public EquipEffect(Transform parent)
    {
        _parent = parent;
    }

    public void OnEnable()
    {
        ShowEffect();
    }

    public void OnDisable()
    {
        HideEffect();
    }

    public void ShowEffect()
    {
        if (_parent == null)
            return;
        // Instantiating only when no instance exists keeps repeated enables from stacking copies;
        // a destroyed instance compares equal to null and is made again.
        if (_effect == null)
        {
            _effect = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(path));
            _effect.transform.SetParent(_parent);
            _effect.transform.localPosition = Vector3.zero;
            _effect.transform.localScale = Vector3.one;
            OnCanvas();
        }
        _effect.SetActive(true);
    }

    public void HideEffect()
    {
        if (_effect != null)
            _effect.SetActive(false);
    }

    public void OnCanvas()
    {
        _effect.AddComponent<EffectOrderUtil>();
    }
}
