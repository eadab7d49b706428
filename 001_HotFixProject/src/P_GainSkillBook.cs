/*
 * Carries the skill books gained, as an id|count string.
 */
using UnityEngine;

public class P_GainSkillBook {
    public string get_items;		//  获取的技能书id|数量
}
