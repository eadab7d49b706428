using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Helpers on engine objects used all over the game: typed Find by path, button listeners,
/// attaching JDBehaviours to GameObjects, sorting order / render queue for a whole hierarchy.
/// </summary>
public static class UguiExtension
{
    /// <summary>
    /// Finds the child at path and returns it as T (GameObject, Transform or a component on it).
    /// deep: when the path is not found directly, search every descendant for the last path name.
    /// </summary>
    public static T Find<T>(this Transform transform, string path, bool deep = false) where T : UnityEngine.Object
    {
        Transform t = FindTransform(transform, path, deep);
        if (t == null)
        {
            return null;
        }
        if (typeof(T) == typeof(GameObject))
        {
            return t.gameObject as T;
        }
        if (typeof(T) == typeof(Transform))
        {
            return t as T;
        }
        return t.GetComponent<T>();
    }

    public static Text FindText(this Transform transform, string path, bool deep = false)
    {
        return transform.Find<Text>(path, deep);
    }

    public static Button FindButton(this Transform transform, string path, bool deep = false)
    {
        return transform.Find<Button>(path, deep);
    }

    public static Image FindImage(this Transform transform, string path, bool deep = false)
    {
        return transform.Find<Image>(path, deep);
    }

    private static Transform FindTransform(Transform root, string path, bool deep)
    {
        if (root == null)
        {
            return null;
        }
        if (string.IsNullOrEmpty(path))
        {
            return root;
        }
        Transform t = root.Find(path);
        if (t != null || !deep)
        {
            return t;
        }
        int slash = path.LastIndexOf('/');
        string name = slash >= 0 ? path.Substring(slash + 1) : path;
        return FindDeep(root, name);
    }

    private static Transform FindDeep(Transform root, string name)
    {
        for (int i = 0; i < root.childCount; i++)
        {
            Transform child = root.GetChild(i);
            if (child.name == name)
            {
                return child;
            }
            Transform found = FindDeep(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Replaces every listener of the event with callback.
    /// </summary>
    public static void SetListener(this Button.ButtonClickedEvent onClick, Action callback)
    {
        onClick.RemoveAllListeners();
        if (callback != null)
        {
            onClick.AddListener(() => callback());
        }
    }

    public static void SetListener(this Button button, Action callback)
    {
        button.onClick.SetListener(callback);
    }

    /// <summary>
    /// Creates a T behaviour on go: new T() with JDBehaviour.EnableNew, gameObject assigned, registered
    /// with JDBehaviourManager (and with MainContext when T is unique), then Awake.
    /// </summary>
    public static T AddBehaviour<T>(this GameObject go) where T : JDBehaviour, new()
    {
        bool old = JDBehaviour.EnableNew;
        JDBehaviour.EnableNew = true;
        T behaviour;
        try
        {
            if (typeof(IUnique).IsAssignableFrom(typeof(T)))
            {
                behaviour = (T)MainContext.Instance.CreateModule(typeof(T));
            }
            else
            {
                behaviour = new T();
                behaviour.main = MainContext.Instance;
            }
        }
        finally
        {
            JDBehaviour.EnableNew = old;
        }
        behaviour.gameObject = go;
        JDBehaviourManager.Instance.AddBehaviour(behaviour);
        behaviour.Awake();
        return behaviour;
    }

    public static T GetBehaviour<T>(this GameObject go) where T : JDBehaviour
    {
        return JDBehaviourManager.Instance.GetBehaviour<T>(go);
    }

    public static void SetSortingOrderToChildren(this GameObject go, int order)
    {
        foreach (Canvas canvas in go.GetComponentsInChildren<Canvas>(true))
        {
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }
        foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
        {
            renderer.sortingOrder = order;
        }
    }

    public static void SetRenderQueueToChildren(this GameObject go, int renderQueue)
    {
        foreach (Renderer renderer in go.GetComponentsInChildren<Renderer>(true))
        {
            foreach (Material material in renderer.materials)
            {
                if (material != null)
                {
                    material.renderQueue = renderQueue;
                }
            }
        }
    }

    /// <summary>
    /// The canvas that draws go (its own or the nearest one above it).
    /// </summary>
    public static Canvas SeekCanvas(this GameObject go)
    {
        return go.GetComponentInParent<Canvas>();
    }
}
