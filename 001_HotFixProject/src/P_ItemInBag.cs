using System;
using System.Collections.Generic;

/// <summary>
/// One stack in the bag.
/// </summary>
[Serializable]
public class P_ItemInBag
{
    public int itemid;
    public int count;
    public int type;
}
