/*
 * Holds one central-area cell's conquest state, as built from server replies or pushes, and
 * converts it to a P_WorldUnitInfo for the world UI. IsSame lets the grid controller skip
 * unchanged cells, and ToWorldUnit_Detail caches its unit so the power request is made at most
 * once per instance.
 */
using System;
using LitJson;
public class STATE {
	public static int NULL = -1;
	public static int PIRATE = 0;
	public static int EMPIRE = 1;
	public static int ALLIENS = 2;
	public static int REPUBLIC = 3;
	public static int WARPZONE = 14;
}
public class P_GridInfo{
	/// <summary>
	/// <0会更新，=0会更新，>0不更新
	/// </summary>
	public int locked;
	public int planet_id;
	public int cqr_state;
	//战争状态
	public string atk_state;
	//保护剩余时间
	public int protect_ts;
	//保护剩余时间（绝对时间，用于效果显示）
	public long longProtectTs;

	/// <summary>
	/// Set on the first ToWorldUnit_Detail call and reused afterwards, so later calls answer at
	/// once with the same object.
	/// </summary>
	P_WorldUnitInfo _unitInfo;

	public static P_GridInfo SetPirate(int planetId){
		return new P_GridInfo (){
			planet_id = planetId,
			cqr_state = STATE.PIRATE,
			atk_state = ""
		};
	}
	public static P_GridInfo SetNull(int planetId){
		return new P_GridInfo (){
			planet_id = planetId,
			cqr_state = STATE.NULL,
			atk_state = ""
		};
	}

	/// <summary>
	/// Ignores locked and longProtectTs, so infos that differ only in those fields count as the
	/// same.
	/// </summary>
	public bool IsSame(P_GridInfo p)
	{
		return planet_id == p.planet_id
			&& cqr_state == p.cqr_state
			&& atk_state == p.atk_state
			&& protect_ts == p.protect_ts;
	}


	/// <summary>
	/// 转为WorldUnit，有网络请求
	/// </summary>
	public void ToWorldUnit_Detail(Action<P_WorldUnitInfo> callback)
	{
		if (_unitInfo == null) {
			_unitInfo = ToWorldUnit ();
			//海盗默认0战力
			if (_World_CenterAreaGridsController.Inst.CheckCenterEdge(planet_id)) {
				_unitInfo.upower = 0;
				callback (_unitInfo);
			} else {
				Rpc.Send<int>("getBlankDetail", Json.ToJsonString(new object[]{planet_id}), power => {
					_unitInfo.upower = power;
					callback(_unitInfo);
				});
			}
		} else {
			callback (_unitInfo);
		}
	}
	public P_WorldUnitInfo ToWorldUnit()
	{
		P_WorldUnitInfo info = new P_WorldUnitInfo();
		info.planet_id = planet_id;
		WorldVector2 WorldPos = WorldPosition.PlanetId_to_WorldPos(planet_id);
		info.pos_x = (int)WorldPos.x;
		info.pos_y = (int)WorldPos.y;
		info.state = cqr_state;
		info.cqr_uid = cqr_state;
		info.land_lv = 0;
		// land_type -1 is the code that GetPlanetType maps to PlanetType.Grid.
		info.land_type = -1;
		info.atk_state = atk_state;
		info.longProtectTime = longProtectTs;
		info.planet_name2 = Lang.Get("空间坐标");
		return info;
	}


}
