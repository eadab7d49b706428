/*
 * Instantiates the loaded prefab under the given parent at a world position, tilts it, moves it
 * and its children to layer 10 and shows it; DestoryEffect takes it off the effect list and
 * destroys the instance.
 */
using UnityEngine;

/// <summary>
/// Tap marker over a city block that can be unlocked, at a given world position.
/// </summary>
public class EffectBlockFrameClickable : EffectManageable, IEffectLayer
{
    const string path = "PFB_General_click";
    GameObject _effect;

    public EffectBlockFrameClickable(Transform parent, Vector3 pos, int tag) : base(parent, tag)
    {
        _effect = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(path));
        _effect.transform.SetParent(parent);
        _effect.transform.position = pos;
        _effect.transform.localRotation = Quaternion.Euler(new Vector3(35, -35, 0));
        OnLayer(10);
        _effect.SetActive(true);
    }

    public void OnLayer(int layer)
    {
        // GetComponentsInChildren includes the root's own Transform, so the root gets the layer
        // too; inactive children are skipped because includeInactive is left false.
        foreach (var t in _effect.GetComponentsInChildren<Transform>())
            t.gameObject.layer = layer;
    }

    public void DestoryEffect()
    {
        RemoveFromList();
        if (_effect != null)
            GameObject.Destroy(_effect);
    }
}
