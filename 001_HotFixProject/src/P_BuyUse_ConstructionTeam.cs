using System;
using System.Collections.Generic;

/// <summary>
/// Reply of buying/using the second construction team.
/// </summary>
[Serializable]
public class P_BuyUse_ConstructionTeam
{
    public string cost_items;
    public long team_end_ts;
    public List<P_BuildingTeamInfo> building_team;
}
