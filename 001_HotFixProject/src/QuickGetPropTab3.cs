using UnityEngine;

/// <summary>
/// Quick-get list of blueprints: the item's routes (see QuickGetPropTabBase).
/// </summary>
public class QuickGetPropTab3 : QuickGetPropTabBase
{
    public QuickGetPropTab3(Transform trans)
        : base(trans)
    {
    }
}
