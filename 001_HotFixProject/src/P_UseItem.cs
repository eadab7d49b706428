using System;
using System.Collections.Generic;

/// <summary>
/// Reply of using an item.
/// </summary>
[Serializable]
public class P_UseItem
{
    public string cost_items;
    public string get_items;
}
