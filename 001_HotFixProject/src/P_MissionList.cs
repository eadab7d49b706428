using System;
using System.Collections.Generic;

/// <summary>
/// Missions of the player.
/// </summary>
[Serializable]
public class P_MissionList
{
    public P_Mission main_mission;
    public List<P_Mission> branch_mission;
    public List<P_Mission> mission;
}
