/*
 * Holds the shipyard contents: all ships, the dock slot limit and the fleet queue limit.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class P_ShipYardInfo {
	public List<P_ShipInfo> all_ships;         // 舰队中各个舰船的信息
	public int max_ships;                      // 最大船坞位数
	public int max_fleetCount;                 // 最大队列数
}
