using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the UI objects that guide steps may point at: the latest exposed object of each S_* type.
/// </summary>
public static class ExposedUI
{
    private static readonly Dictionary<Type, IExposedObj> _exposed = new Dictionary<Type, IExposedObj>();

    public static void Expose(IExposedObj obj)
    {
        if (obj == null)
        {
            return;
        }
        IExposedObj old;
        if (_exposed.TryGetValue(obj.GetType(), out old) && old != obj)
        {
            old.RemoveEffect();
        }
        _exposed[obj.GetType()] = obj;
    }

    /// <summary>
    /// The exposed object of type T, or null when none is exposed or it no longer passes Check.
    /// </summary>
    public static T Get<T>() where T : class, IExposedObj
    {
        IExposedObj obj;
        if (_exposed.TryGetValue(typeof(T), out obj) && obj.Check())
        {
            return obj as T;
        }
        return null;
    }

    public static void Clear()
    {
        _exposed.Clear();
    }
}
