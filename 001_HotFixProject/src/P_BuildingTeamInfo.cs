using System;
using System.Collections.Generic;

/// <summary>
/// One construction team (queue) and the building it works on.
/// </summary>
[Serializable]
public class P_BuildingTeamInfo
{
    public int team_id;
    public int building_pos;
    public int building_type;
    public int building_level;
    public ProduceState used;
    public int left_time;
    public int total_time;
    public long team_endts;
    public bool do_free;
    public int other_free;
    public bool __isFinishing__;    // client only: the finish refresh was asked for

    /// <summary>
    /// Seconds left, never below zero (left_time is counted down each second and may pass zero).
    /// </summary>
    public int GetLeftTime()
    {
        return left_time < 0 ? 0 : left_time;
    }
}
