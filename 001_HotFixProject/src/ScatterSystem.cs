/*
 * Plays splash hit effects at world positions and recycles their objects. Show takes an object
 * from the pool, or loads the prefab (or makes an empty GameObject of that name if loading gives
 * null), places and activates it, and records when it ends. Update has to run each frame: it hides
 * expired objects and pushes them back onto the pool. Clear returns everything still playing at
 * once. Objects are never destroyed here, so the pool only grows to the most effects ever shown
 * together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scatter (splash) hit effects of a battle: each plays at a position for a while, then goes back to
/// a pool under the pool layer.
/// </summary>
public class ScatterSystem
{
    private const string ScatterPrefab = "PFB_battle_scatter";
    private const float Duration = 1f;

    private readonly Transform _poolLayer;
    private readonly List<KeyValuePair<GameObject, float>> _playing = new List<KeyValuePair<GameObject, float>>();
    private readonly Stack<GameObject> _pool = new Stack<GameObject>();

    public ScatterSystem(Transform poolLayer)
    {
        _poolLayer = poolLayer;
    }

    public void Show(Vector3 position)
    {
        // A pooled object destroyed elsewhere compares equal to null, so it is replaced rather
        // than reused.
        GameObject go = _pool.Count > 0 ? _pool.Pop() : null;
        if (go == null)
        {
            GameObject prefab = AssetBundleLoader.Load<GameObject>(ScatterPrefab);
            go = prefab != null ? Object.Instantiate(prefab, _poolLayer) : new GameObject(ScatterPrefab);
        }
        go.transform.position = position;
        go.SetActive(true);
        // The expiry is Time.time + Duration. For example, a Show at 10.3 s is recycled by the
        // first Update at or after 11.3 s.
        _playing.Add(new KeyValuePair<GameObject, float>(go, Time.time + Duration));
    }

    public void Update()
    {
        // The loop walks backward so that RemoveAt does not skip the entry after a removed one.
        for (int i = _playing.Count - 1; i >= 0; i--)
        {
            if (Time.time >= _playing[i].Value)
            {
                GameObject go = _playing[i].Key;
                _playing.RemoveAt(i);
                if (go != null)
                {
                    go.SetActive(false);
                    _pool.Push(go);
                }
            }
        }
    }

    /// <summary>
    /// Pools every playing object without waiting for it to expire.
    /// </summary>
    public void Clear()
    {
        foreach (var p in _playing)
        {
            if (p.Key != null)
            {
                p.Key.SetActive(false);
                _pool.Push(p.Key);
            }
        }
        _playing.Clear();
    }
}
