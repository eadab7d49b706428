/*
 * Carries an upgrade result: the updated ship info and the silver spent.
 */
using UnityEngine;
using System;

[Serializable]
public class P_ShipUpgrade{
	public P_ShipInfo ship_info;				// 升级后舰船信息
	public int gold;							// 升级花费银币
}
