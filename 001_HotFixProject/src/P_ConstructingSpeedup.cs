using System;
using System.Collections.Generic;

/// <summary>
/// Reply of a construction speed-up paid with gold.
/// </summary>
[Serializable]
public class P_ConstructingSpeedup
{
    public int gold;
    public List<P_BuildingTeamInfo> building_team;
}
