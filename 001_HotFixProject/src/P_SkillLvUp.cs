/*
 * Carries a skill level-up result: the new level and the materials used.
 */
using UnityEngine;

public class P_SkillLvUp {
    public int new_lv;			//   升级后的等级
    public string need_items;	//   消耗的材料
}
