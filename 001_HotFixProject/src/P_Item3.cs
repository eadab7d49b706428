using System;
using System.Collections.Generic;

/// <summary>
/// An item as the activity replies name it (itemid, count).
/// </summary>
[Serializable]
public class P_Item3
{
    public int itemid;
    public int count;
}
