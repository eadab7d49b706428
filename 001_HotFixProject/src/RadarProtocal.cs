/*
 * Reply shapes for radar requests. During deserialization, a resolve reward buffers each non-empty
 * radar into Uinfo.Instance.Temp, where RadarInfo.AddRadar takes it by radar_id.
 */
using System.Collections.Generic;
using LitJson;
public class P_ShipAndRadar {
	public P_ShipInfo ship_info;
	public P_RadarInfo radar_info;
}

public class P_RadarInfo{
	public int uid;
	public int radar_id;
	public int main_attr;
	public string extra_attr;

	public Dictionary<string,int> _extraAttr;

	public int ship_id;
	public int upgrade_lv;
	public int id;

	/// <summary>
	/// A radar_id of 0 marks an empty entry in a reply.
	/// </summary>
	public bool IsEmpty()
	{
		return radar_id == 0;
	}
}

public class P_AttrIdQua{
	public int id;
	public int qua;
}

public class P_ResolveReward:IProtocolPostprocess
{
	public string get_items;
	public P_RadarInfo[] get_radars;

	public void OnToObject ()
	{
		if (get_radars !=null && Uinfo.Instance!=null)
		{
			for (int i = 0; i < get_radars.Length; i++) 
			{
				P_RadarInfo info = get_radars [i];
				if (!info.IsEmpty())
				{
					Uinfo.Instance.Temp.PushRadarInfo (info);
				}
			}
		}
	}
}
