/*
 * Holds the values a ship progress bar shows: current, maximum, starting point and change.
 */
using UnityEngine;
using System;

[Serializable]
public class P_ShipSliderInfo
{
	public int nowValue;				//舰船当前值
	public int maxValue;				//舰船最大值
	public int originValue;				//原始注入值（进度条应该显示的初始值）
	public int changeValue;				//变化值
}
