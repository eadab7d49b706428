/*
 * Holds the list of soldier records, one P_Soldier per entry.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class P_AllSoldiers
{
	// 所有士兵列表
	public List<P_Soldier> all_soldiers;
}
