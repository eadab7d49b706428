using System;
using System.Collections.Generic;

/// <summary>
/// An item id and a count.
/// </summary>
[Serializable]
public class P_Item
{
    public int id;
    public int count;

    public P_Item()
    {
    }

    public P_Item(int id, int count)
    {
        this.id = id;
        this.count = count;
    }
}
