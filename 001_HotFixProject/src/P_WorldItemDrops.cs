/*
 * Holds one item-drop push: mid and the raw items string come from the push, and itemContent is
 * parsed from items later.
 */
using UnityEngine;

public class P_WorldItemDrops {
    public int mid;
    public string items;
    public P_Item3[] itemContent;

}
