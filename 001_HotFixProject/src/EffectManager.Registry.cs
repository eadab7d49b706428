/*
 * Keeps a flat list of live effects without duplicates; each lookup first drops entries whose
 * parent Transform is gone, then returns the first effect matching the parent (and tag) and the
 * requested type, or null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 特效管理: every EffectManageable registers here on creation, keyed by its parent and tag.
/// </summary>
public static class EffectManager
{
    private static readonly List<EffectManageable> _effects = new List<EffectManageable>();

    public static void OnCreate(EffectManageable effect)
    {
        if (!_effects.Contains(effect))
        {
            _effects.Add(effect);
        }
    }

    public static void OnRemove(EffectManageable effect)
    {
        _effects.Remove(effect);
    }

    public static T FindEffect<T>(Transform parent, int tag) where T : EffectManageable
    {
        // With several matches the earliest registered effect wins, since the list keeps insertion
        // order.
        RemoveDead();
        foreach (var e in _effects)
        {
            if (e.Tag == tag && e.Parent == parent && e is T)
            {
                return (T)e;
            }
        }
        return null;
    }

    public static T FindEffect<T>(Transform parent, EffectIds tag) where T : EffectManageable
    {
        return FindEffect<T>(parent, (int)tag);
    }

    public static T FindEffectByTransform<T>(Transform parent) where T : EffectManageable
    {
        RemoveDead();
        foreach (var e in _effects)
        {
            if (e.Parent == parent && e is T)
            {
                return (T)e;
            }
        }
        return null;
    }

    // effects whose parent was destroyed leave the list
    private static void RemoveDead()
    {
        // Unity's overloaded == makes a destroyed Transform compare equal to null, so effects
        // under destroyed objects are dropped here, not only those created without a parent.
        _effects.RemoveAll(e => e.Parent == null);
    }
}
