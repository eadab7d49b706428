using UnityEngine;

/// <summary>
/// Quick-get list of materials: the item's routes (see QuickGetPropTabBase).
/// </summary>
public class QuickGetPropTab1 : QuickGetPropTabBase
{
    public QuickGetPropTab1(Transform trans)
        : base(trans)
    {
    }
}
