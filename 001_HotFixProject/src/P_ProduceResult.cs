using System;
using System.Collections.Generic;

/// <summary>
/// Reply of starting a production: the queue entry that started and what it cost.
/// </summary>
[Serializable]
public class P_ProduceResult
{
    public P_ProduceItem produce;
    public string cost_items;
}
