/*
 * Carries a skill book purchase result: coin spent and items gained.
 */
using UnityEngine;

public class P_BuySkillBook {
    public int gold;		//   花费的提督币
    public string get_items;	//  购买获得的物品
}
