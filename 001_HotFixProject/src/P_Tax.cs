using System;
using System.Collections.Generic;

/// <summary>
/// Tax state of the player.
/// </summary>
[Serializable]
public class P_Tax
{
    public int free_count;
    public int last_ts;
}
