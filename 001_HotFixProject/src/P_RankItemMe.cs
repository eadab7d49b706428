using System;
using System.Collections.Generic;

/// <summary>
/// The player's own place in a rank list.
/// </summary>
[Serializable]
public class P_RankItemMe
{
    public int rank;
    public int count;
}
