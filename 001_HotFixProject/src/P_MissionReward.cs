using System;
using System.Collections.Generic;

/// <summary>
/// Reply of claiming a mission reward.
/// </summary>
[Serializable]
public class P_MissionReward
{
    public List<P_Item3> get_items;
}
