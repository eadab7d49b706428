/*
 * Holds the ship free-upgrade state: remaining count, cooldown and last success timestamp.
 */
using UnityEngine;
using System;

[Serializable]
public class	 P_ShipFreeUp {
	public int free_count;				// 今天可免费升级的剩余次数
	public int left_time;				// 免费升级下次CD剩余时间（无免费升级次数时为0）
	public long last_ts;                // 最近一次免费升级成功时间戳
}
