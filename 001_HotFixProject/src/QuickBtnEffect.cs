/*
 * Creates effect prefabs from an asset bundle and places them on a button. Both classes follow the
 * same steps. Each loads a prefab by a fixed asset name and instantiates it. It then copies layer
 * 11 down to every child, attaches EffectOrderUtil, and parents the object at zero offset and unit
 * scale. The unlock variant also schedules its own destruction one second later. The steady
 * variant stays until other code hides it.
 */
using UnityEngine;

public class QuickBtnUnlockEffect
{
    private const string path = "PFB_button_unlock_02";
    private GameObject _effect;

    public QuickBtnUnlockEffect(Transform parent, Canvas canvas)
    {
        var loader = AssetBundleLoader.Load<GameObject>(path);
        var obj = UnityEngine.Object.Instantiate(loader);
        _effect = obj;
        obj.layer = 11;
        // GetComponentsInChildren includes the root's own Transform, so this loop gives every
        // object in the prefab the same layer as the root.
        var transforms = obj.GetComponentsInChildren<Transform>();
        foreach (var t in transforms)
        {
            t.gameObject.layer = obj.layer;
        }
        obj.AddComponent<EffectOrderUtil>();
        // SetParent keeps world position by default, so the local position and scale are reset
        // afterwards to sit the effect exactly on the parent's origin at scale one.
        obj.transform.SetParent(parent);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
        // The null check in DestorySelf covers an effect already destroyed before the one-second
        // delay ends, for example together with its parent button.
        _Scheduler.Instance.PerformWithDelay(1f,DestorySelf);
    }

    void DestorySelf()
    {
        if (_effect != null)
        {
            GameObject.Destroy(_effect);
        }
    }

    /// <summary>
    /// 设置特效大小
    /// </summary>
    /// <param name="scale"></param>
    public void SetLocalScale(Vector3 scale)
    {
        _effect.transform.localScale = scale;
    }
}

/// <summary>
/// 按钮上出现的常亮特效
/// </summary>
public class QuickBtnEffect
{
    const string path = "PFB_direct_point_01";

    public QuickBtnEffect(Transform parent, string name, Canvas canvas)
    {
        var loader = AssetBundleLoader.Load<GameObject>(path);
        var obj = UnityEngine.Object.Instantiate(loader);
        // Callers find this effect again by this name with Transform.Find, so the name must stay
        // unique under the parent.
        obj.name = name;
        obj.layer = 11;
        var transforms = obj.GetComponentsInChildren<Transform>();
        foreach (var t in transforms)
        {
            t.gameObject.layer = obj.layer;
        }
        obj.AddComponent<EffectOrderUtil>();
        obj.transform.SetParent(parent);
        obj.transform.localPosition = Vector3.zero;
        obj.transform.localScale = Vector3.one;
        obj.SetActive(true);
    }
}
