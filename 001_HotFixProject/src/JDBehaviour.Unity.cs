/*
 * Gives JDBehaviour subclasses the GetComponent, Destroy, DontDestroyOnLoad and Instantiate calls
 * a MonoBehaviour has, forwarding each one to its gameObject or to UnityEngine.Object.
 */
using UnityEngine;

/// <summary>
/// MonoBehaviour-like helpers a JDBehaviour uses on its GameObject (components, Instantiate).
/// </summary>
public abstract partial class JDBehaviour
{
    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }

    public T GetComponentInChildren<T>()
    {
        return gameObject.GetComponentInChildren<T>();
    }

    /// <summary>
    /// Destroys a component (a GameObject goes through JDBehaviourManager).
    /// </summary>
    public static void Destroy(Object obj)
    {
        // A GameObject and any other Object take different routes, and null input does nothing.
        GameObject go = obj as GameObject;
        if (go != null)
        {
            Destroy(go);
        }
        else if (obj != null)
        {
            Object.Destroy(obj);
        }
    }

    public static void DontDestroyOnLoad(Object target)
    {
        Object.DontDestroyOnLoad(target);
    }

    /// <summary>
    /// Each overload forwards its arguments unchanged to the matching
    /// UnityEngine.Object.Instantiate, so the clone has the same type T as the original.
    /// </summary>
    public static T Instantiate<T>(T original) where T : Object
    {
        return Object.Instantiate(original);
    }

    public static T Instantiate<T>(T original, Transform parent) where T : Object
    {
        return Object.Instantiate(original, parent);
    }

    public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
    {
        return Object.Instantiate(original, parent, worldPositionStays);
    }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        return Object.Instantiate(original, position, rotation);
    }
}
