/*
 * Carries a building team unlock result: the cost and the now-unlocked teams.
 */
using UnityEngine;
using System.Collections.Generic;

public class P_UnlockBuildingTeam {
	public int gold;							//花费
	public List<P_BuildingTeamInfo> building_team;		//当前已解锁队伍信息
}
