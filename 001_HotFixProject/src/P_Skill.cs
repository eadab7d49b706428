using UnityEngine;
using System;

/// <summary>
/// Skill id and level; level 0 means locked.
/// </summary>
[Serializable]
public class P_Skill {
	public int skill;			//  技能id
	public int lv;				//  技能等级	 = 0 是未解锁   技能书数量
}
