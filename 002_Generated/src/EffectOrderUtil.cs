/*
 * Start applies the order once, and each later set of Order or MeshType reapplies it at once to
 * every renderer under the object, inactive ones included.
 */
using UnityEngine;

/// <summary>
/// 把子节点里筛选出的渲染器（见 MeshType）的 sortingOrder 设为 Order，让特效叠在 UI/模型的正确层次上
/// </summary>
public class EffectOrderUtil : MonoBehaviour
{
    [SerializeField]
    private int _order = 1;
    [SerializeField]
    private MeshTypeFliter _meshType = MeshTypeFliter.All;

    public int Order
    {
        get { return _order; }
        set { _order = value; Apply(); }
    }

    public MeshTypeFliter MeshType
    {
        get { return _meshType; }
        set { _meshType = value; Apply(); }
    }

    void Start()
    {
        Apply();
    }

    public void Apply()
    {
        foreach (var r in GetComponentsInChildren<Renderer>(true))
        {
            // Only the ParticleRenderer and MeshRenderer filters skip renderers; any other filter
            // value, such as All, sets every renderer.
            if (_meshType == MeshTypeFliter.ParticleRenderer && !(r is ParticleSystemRenderer)) continue;
            if (_meshType == MeshTypeFliter.MeshRenderer && !(r is MeshRenderer)) continue;
            r.sortingOrder = _order;
        }
    }
}
