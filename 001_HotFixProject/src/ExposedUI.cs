using System;
using System.Collections.Generic;

/// <summary>
/// Keeps the latest exposed object of each S_* type, for guide steps to point at (no guide in this
/// build reads them yet).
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
}
