using System;
using UnityEngine;

/// <summary>
/// The combat-power raise animation (pfb_CEPromote), pooled by MessageManager; Destroy hands it
/// back through the destroy callback.
/// </summary>
public class CEPromote
{
    public readonly Transform transform;
    private Action<CEPromote> _onDestroy;

    public CEPromote(Transform t)
    {
        transform = t;
    }

    public void SetDestroyCallback(Action<CEPromote> callback)
    {
        _onDestroy = callback;
    }

    /// <summary>
    /// Hands the promote back to its pool.
    /// </summary>
    public void Destroy()
    {
        if (_onDestroy != null)
            _onDestroy(this);
    }
}
