using System;
using System.Collections.Generic;

/// <summary>
/// Reply of cancelling a production queue: what is given back ("id|count,...").
/// </summary>
[Serializable]
public class P_ProduceCancel
{
    public string get_items;
}
