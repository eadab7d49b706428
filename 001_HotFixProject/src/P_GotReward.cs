using System;
using System.Collections.Generic;

/// <summary>
/// A rank reward already claimed.
/// </summary>
[Serializable]
public class P_GotReward
{
    public int id;
    public int type;
}
