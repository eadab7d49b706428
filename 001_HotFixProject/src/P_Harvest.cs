using System;
using System.Collections.Generic;

/// <summary>
/// Reply of a harvest: the items got ("id|count,...").
/// </summary>
[Serializable]
public class P_Harvest
{
    public string get_items;
}
