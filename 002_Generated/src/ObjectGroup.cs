/*
 * Resolves named objects, first from inspector name/object pairs, then by searching this object's
 * descendants, caching every GameObject found by name. Get<T> returns a stored object directly
 * when it is already a T, otherwise the GameObject, its Transform or a component on it. Ref<T>
 * adds loading through AssetBundleLoader as a last fallback. The typed helpers are shortcuts to
 * these two.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 按名字取对象的组件。先查面板里填好的名字→对象列表（_objects），再按名字/路径在自己的子节点里找，
/// 找到的 GameObject 会缓存。组件类型从找到的 GameObject 上 GetComponent。
/// </summary>
public class ObjectGroup : MonoBehaviour
{
    [Serializable]
    public class Entry
    {
        public string Name;
        public UnityEngine.Object Obj;
    }

    [SerializeField]
    private List<Entry> _objects = new List<Entry>();

    /// <summary>
    /// Runtime only, keyed by the exact string passed in, so a path and a bare child name are
    /// cached separately.
    /// </summary>
    private readonly Dictionary<string, GameObject> _cache = new Dictionary<string, GameObject>();

    public static ObjectGroup AddOrGet(GameObject go)
    {
        var group = go.GetComponent<ObjectGroup>();
        if (group == null)
        {
            group = go.AddComponent<ObjectGroup>();
        }
        return group;
    }

    public GameObject this[string name]
    {
        get { return GetGO(name); }
    }

    public T Get<T>(string name)
    {
        var type = typeof(T);
        var entry = FindEntry(name);
        // A stored object that already has the requested type is returned without touching the
        // hierarchy.
        if (entry != null && type.IsInstanceOfType(entry))
        {
            return (T)(object)entry;
        }
        var go = GetGO(name);
        if (go == null)
        {
            return default(T);
        }
        if (type == typeof(GameObject))
        {
            return (T)(object)go;
        }
        if (type == typeof(Transform))
        {
            return (T)(object)go.transform;
        }
        // Any other type is read from the resolved GameObject and comes back null if that object
        // lacks it.
        return (T)(object)go.GetComponent(type);
    }

    /// <summary>
    /// 引用的资源（精灵、预制体等）：列表里有就用列表的，否则按名字加载资源
    /// </summary>
    public T Ref<T>(string name) where T : UnityEngine.Object
    {
        var entry = FindEntry(name) as T;
        if (entry != null)
        {
            return entry;
        }
        // Only GameObject and Component types can be found in the hierarchy; for these a miss also
        // logs an error in GetGO before the asset load is tried.
        if (typeof(GameObject) == typeof(T) || typeof(Component).IsAssignableFrom(typeof(T)))
        {
            var local = Get<T>(name);
            if (local != null)
            {
                return local;
            }
        }
        return AssetBundleLoader.Load<T>(name);
    }

    public GameObject GetGO(string name)
    {
        GameObject go;
        // A cached object that Unity has since destroyed compares equal to null, so it is looked
        // up again.
        if (_cache.TryGetValue(name, out go) && go != null)
        {
            return go;
        }
        var entry = FindEntry(name);
        if (entry is GameObject)
        {
            go = (GameObject)entry;
        }
        else if (entry is Component)
        {
            go = ((Component)entry).gameObject;
        }
        else
        {
            // FindChild matches bare names at any depth; transform.Find runs after it so that
            // slash paths such as "A/B" still resolve.
            var t = FindChild(transform, name) ?? transform.Find(name);
            go = t != null ? t.gameObject : null;
        }
        if (go != null)
        {
            _cache[name] = go;
        }
        else
        {
            // Misses are not cached, so each later lookup of the same name searches and logs
            // again.
            Debug.LogError("ObjectGroup[" + this.name + "] can't find: " + name);
        }
        return go;
    }

    public Button Button(string name)
    {
        return Get<Button>(name);
    }

    public Text Text(string name)
    {
        return Get<Text>(name);
    }

    public Image Image(string name)
    {
        return Get<Image>(name);
    }

    public Transform Transform(string name)
    {
        return Get<Transform>(name);
    }

    public Sprite Sprite(string name)
    {
        return Ref<Sprite>(name);
    }

    UnityEngine.Object FindEntry(string name)
    {
        for (int i = 0; i < _objects.Count; i++)
        {
            // The first entry with this name and a non-null object wins; empty slots and later
            // duplicates are ignored.
            if (_objects[i] != null && _objects[i].Name == name && _objects[i].Obj != null)
            {
                return _objects[i].Obj;
            }
        }
        return null;
    }

    /// <summary>
    /// 按名字找子孙节点：先找直接子节点，再深度优先往下找（不会在占位资源上新建节点）
    /// </summary>
    static Transform FindChild(Transform root, string name)
    {
        // All direct children are checked before descending, so a shallow match beats a deeper one
        // with the same name; deeper levels are searched depth first.
        for (int i = 0; i < root.childCount; i++)
        {
            var c = root.GetChild(i);
            if (c.name == name)
            {
                return c;
            }
        }
        for (int i = 0; i < root.childCount; i++)
        {
            var found = FindChild(root.GetChild(i), name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
