using UnityEngine;

/// <summary>
/// Attribute deltas for one ship.
/// </summary>
public class P_ShipAttrChange
{
	public int ship_id;					//舰船id
	public int laser;					//火炮值变化值
	public int aircraft;				//战机（护盾使用）
	public int shield;					//舰船护盾值
	public int anti_aircraft;			//防空火力
	public int hp_change;				//战机hp变化	
}
