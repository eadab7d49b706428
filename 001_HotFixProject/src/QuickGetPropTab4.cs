using UnityEngine;

/// <summary>
/// Quick-get list of exploit (honour) items: the item's routes (see QuickGetPropTabBase).
/// </summary>
public class QuickGetPropTab4 : QuickGetPropTabBase
{
    public QuickGetPropTab4(Transform trans)
        : base(trans)
    {
    }
}
