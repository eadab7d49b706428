/*
 * Describes clone-ship dock slots and the copy-countdown response that lists them. A ship_id of 0
 * in a slot means the slot is empty.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;

[Serializable]
public class P_ShipYardMonst
{
	public int id;						// 船坞脚标
	public int ship_id;					// 中的船id（没有时为0）
	public int soldier;					// 为恢复的士兵数量
	public string image;				// 船坞中保存的克隆图片
	public int create_ts;				// 该克隆船出现在船坞中的时间戳
}


[Serializable]
public class P_GetYardCopyShipInfo
{
	public int countdown;				// 下次可复制倒计时
	public List<P_ShipYardMonst> all_monsts;     	// 一个人的舰船详细信息
}
