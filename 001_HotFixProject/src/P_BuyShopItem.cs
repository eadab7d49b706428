/*
 * Carries the result of a shop purchase: the item gained and its cost.
 */
using UnityEngine;
using System;

[Serializable]
public class P_BuyShopItem
{
    public string get_item; /* 获得的物品ID|数量 */
    public string cost_item; /* 花费 */
}
