/*
 * Places a named ground marker under a building. The prefab is instantiated on layer 0 and
 * parented at the building's origin with no rotation. Its size comes from the parent's world scale
 * and, when present, its mesh footprint. ShowEffect and HideEffect toggle it.
 */
using System;
using UnityEngine;

public class EffectUnderBuild : IEffectLayer, IEffectScaleBuilding, IEffectOnOff
{
    static string path = "PFB_building_clickable01";

    GameObject _effect;
    Transform _parent;

    public EffectUnderBuild(Transform parent, string name)
    {
        _parent = parent;
        var res = AssetBundleLoader.Load<GameObject>(path);
        GameObject effect = GameObject.Instantiate(res);
        _effect = effect;
        effect.name = name;
        OnLayer(0);
        effect.transform.SetParent(parent);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
        OnScale();
        effect.SetActive(true);
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (var tran in _effect.GetComponentsInChildren<Transform>())
        {
            tran.gameObject.layer = _effect.layer;
        }
    }

    /// <summary>
    /// The factor is 1 over the parent's world x scale. With a MeshRenderer, the smaller of the
    /// world x and z sizes times the factor sets the size. Factor 1 with sizes 30 by 45 gives 30 /
    /// 15 + 0.1 = 2.1. Without a MeshRenderer the factor alone is used.
    /// </summary>
    public Vector3 OnScale()
    {
        Vector3 transScale = Vector3.one;
        Vector3 parentScale = _parent.transform.lossyScale;
        float scale = 1 / parentScale.x;
        transScale.x = scale;
        transScale.y = scale;
        transScale.z = scale;

        MeshRenderer mr = _parent.GetComponent<MeshRenderer>();
        if (mr != null)
        {
            var bounds = mr.bounds;
            float minValue = Math.Min(bounds.size.x * transScale.x, mr.bounds.size.z * transScale.z);
            _effect.transform.localScale = transScale * (minValue / 15 + 0.1f);
        }
        else
        {
            _effect.transform.localScale = transScale;
        }
        return transScale;
    }

    public void ShowEffect()
    {
        _effect.SetActive(true);
    }

    public void HideEffect()
    {
        _effect.SetActive(false);
    }
}
