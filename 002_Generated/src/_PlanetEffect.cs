/*
 * Holds effect objects assigned in the Inspector. ClearEffects stops all child particles, inactive
 * ones included, and hides the listed objects, skipping destroyed entries; nothing here turns them
 * back on.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 星球模型上的特效：ClearEffects 停掉模型下所有粒子并隐藏登记的特效节点（星球回池前调用）
/// </summary>
public class _PlanetEffect : MonoBehaviour
{
    [SerializeField]
    private List<GameObject> _effects = new List<GameObject>();

    public void ClearEffects()
    {
        foreach (var ps in GetComponentsInChildren<ParticleSystem>(true))
        {
            ps.Stop();
        }
        for (int i = 0; i < _effects.Count; i++)
        {
            if (_effects[i] != null)
            {
                _effects[i].SetActive(false);
            }
        }
    }
}
