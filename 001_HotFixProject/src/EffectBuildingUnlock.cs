/*
 * Spawns a one-shot unlock effect on a building. The constructor loads and instantiates the prefab
 * and puts it on layer 10. It then parents it at the building's origin with a fixed tilt, scales
 * it against the parent, and schedules its destruction one second later.
 */
using UnityEngine;

public class EffectBuildingUnlock : IEffectAutoDestory, IEffectLayer, IEffectScaleBuilding
{
    const string path = "PFB_button_unlock_03";
    GameObject _effect;
    Transform _parent;
    public EffectBuildingUnlock(Transform parent)
    {
        _parent = parent;
        var res = AssetBundleLoader.Load<GameObject>(path);
        var effect = GameObject.Instantiate(res);
        _effect = effect;
        OnLayer(10);
        effect.transform.SetParent(parent);
        effect.transform.localPosition = Vector3.zero;
        effect.transform.localRotation = Quaternion.Euler(new Vector3(35, 145, 0));
        OnScale();
        effect.SetActive(true);
        AutoDestory(1);
    }
    /// <summary>
    /// Cancels the parent's local x scale, then shrinks by 0.09. A parent scale of 2 gives 0.5 *
    /// 0.09 = 0.045. Returns the factor before the 0.09 shrink.
    /// </summary>
    public Vector3 OnScale()
    {
        Vector3 transScale = Vector3.one;
        Vector3 parentScale = _parent.transform.localScale;
        float scale = 1 / parentScale.x;
        transScale.x = scale;
        transScale.y = scale;
        transScale.z = scale;
        _effect.transform.localScale = transScale * 0.09f;
        return transScale;
    }

    public void OnLayer(int layer)
    {
        _effect.layer = layer;
        foreach (var tran in _effect.GetComponentsInChildren<Transform>())
        {
            tran.gameObject.layer = _effect.layer;
        }
    }

    public void AutoDestory(float delay)
    {
        _Scheduler.Instance.PerformWithDelay(delay, () =>
        {
            // The effect may already be gone along with its parent before the delay ends.
            if (_effect != null)
            {
                GameObject.Destroy(_effect);
            }
        });
    }
}
