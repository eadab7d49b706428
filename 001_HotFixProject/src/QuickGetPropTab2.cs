using UnityEngine;

/// <summary>
/// Quick-get list of drawings: the item's routes (see QuickGetPropTabBase).
/// </summary>
public class QuickGetPropTab2 : QuickGetPropTabBase
{
    public QuickGetPropTab2(Transform trans)
        : base(trans)
    {
    }
}
