/*
 * Wraps the world map and fleet healing requests sent through Rpc. Every getLocalMapByPos overload
 * ends in std_getLocalMapByPos, which takes comma separated planet ids. When the view moved inside
 * the central area, it has the grid controller refresh conquest states. It then filters and
 * formats the returned units and passes them on with the caller's follow-up action. The heal
 * methods send one autoGiveSoldierForTeam request per team and refresh soldier and shipyard data
 * before each final callback.
 */
using System;
using System.Collections.Generic;
using LitJson;

//世界协议：初始化世界、单条战报展示
public class WorldNetwork {
	static WorldNetwork _inst;
	public static WorldNetwork Inst {
		get {
			if (_inst == null) {
				_inst = new WorldNetwork();
				_inst.Init();
			}
			return _inst;
		}
	}

	void Init()	{
	}

	#region 获取地形
	public void getLocalMapByPos(int planetId, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback)
	{
		getLocalMapByPos (planetId, changeMapView, callback, () => {});
	}
	public void getLocalMapByPos(int planetId, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback, Action f_callback)
	{
		std_getLocalMapByPos(planetId.ToString(), changeMapView, callback, f_callback);
	}

	public void getLocalMapByPos(int[] planetIds, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback)
	{
		getLocalMapByPos (planetIds, changeMapView, callback, () => {});
	}
	public void getLocalMapByPos(int[] planetIds, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback, Action f_callback)
	{
		// Joins the ids with commas, e.g. {5, 9, 12} gives "5,9,12". An empty array gives an empty
		// string, which is answered with an empty list and no request.
		string poss = "";
		for (int i = 0; i < planetIds.Length; i++) {
			if (i > 0) {
				poss = poss + "," + planetIds[i];
			}
			else {
				poss = planetIds[i].ToString();
			}
		}
		std_getLocalMapByPos (poss, changeMapView, callback, f_callback);
	}

	public void std_getLocalMapByPos(string posList, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback) {
		std_getLocalMapByPos (posList, changeMapView, callback, () => {});
	}

	public void std_getLocalMapByPos(string posList, bool changeMapView, Action<List<P_WorldUnitInfo>, Action> callback, Action f_callback) {
		int refresh = 0;
		if (changeMapView) {
			refresh = 1;
		}
		if (string.IsNullOrEmpty(posList)) {
			callback(new List<P_WorldUnitInfo>(), f_callback);
			return;
		}
		//主世界-单独获取方格情况，其中包含了xy类型的方格和位于边缘的n个海盗战斗遗迹（无战斗遗迹时为空）
		if (WorldPosition.Inst.GetNowAreaIndex() == WorldConfig.CENTER_AREA_INDEX) {
			// Only a view change inside the central area makes the grid controller fetch conquest
			// states for the same ids.
			if (changeMapView) {
				_World_CenterAreaGridsController.Inst.RefreshGrid (posList);
			}
		}
		Rpc.Send<List<P_WorldUnitInfo>>("getLocalMapByPos", Json.ToJsonString(new object[] {
			posList,
			refresh,
			WorldPosition.Inst.Position_string()
		}), data => {
			//新协议：返回该位置的地块LandInfo
			long _pre = TimeManager.ServerTimestamp;
			// Walks backwards so RemoveAt doesn't shift entries not yet visited. Multiples of 100
			// from 1000 to 1300 are dropped. The rest get positions, names and an absolute protect
			// end, e.g. protect_ts 60 at server time 1000 gives 1060.
			for (int k = data.Count - 1; k >= 0; k--) {
				P_WorldUnitInfo information = data[k];
				if (information.land_type % 100 == 0 && information.land_type >= 1000 && information.land_type <= 1300) {
					data.RemoveAt (k);
				} else {
					information.InitPositions ();
					formatWorldUnitInfo (information);
					information.longProtectTime = information.protect_ts + _pre;
				}
			}
			callback(data, f_callback);
		});
	}
	/// <summary>
	/// Null names are reported and set to empty strings first. Then the first matching land_type
	/// rule sets the names and returns, so 201 and 202 never reach the range checks.
	/// </summary>
	void formatWorldUnitInfo(P_WorldUnitInfo info)
	{
		if (info.planet_name == null) {
			Alert.Ok(Lang.Get("坐标{0}信息异常：planet name == null"), WorldPositionCul.PlanetId_to_WorldPos_String(info.planet_id));
			info.planet_name = "";
		}
		if (info.planet_name2 == null) {
			Alert.Ok(Lang.Get("坐标{0}信息异常：planet name == null"), WorldPositionCul.PlanetId_to_WorldPos_String(info.planet_id));
			info.planet_name2 = "";
		}
		if (info.land_type == 201) {
			info.planet_name = Lang.Get("海盗");
			info.planet_name2 = Lang.Get("海盗");
			return;
		}
		if (info.land_type == 202) {
			info.planet_name2 = Cfg.ThroneHall.GetMonsterNameByLv (info.land_lv);
			info.planet_name = info.planet_name2;
			return;
		}
		if (info.land_type > 1000 && info.land_type < 10000) {
			info.planet_name2 = Cfg.CastleName.GetPlanetName (info.planet_id);
			return;
		}
		if (info.land_type > 300 && info.land_type < 400) {
			info.planet_name2 = WorldUtils.Inst.GetResPlanetName (info.land_type);
			return;
		}
		if (info.land_type == 10001) {
			info.planet_name2 = info.planet_name;
		}
	}
	#endregion
	#region 快速复活
	/// <summary>
	/// Heals teams in list order, one request at a time. callback runs only after every team
	/// succeeded and the data was refreshed, while the first failure stops the chain and refreshes
	/// before callback_false.
	/// </summary>
	public void HealFleetOneByOne(List<int> teamIds, Action callback, Action callback_false = null, bool openFalseTip = true) {
		int count = 0;
		CallHealFleetOneByOne (teamIds, count, callback, callback_false, openFalseTip);
	}
	void CallHealFleetOneByOne (List<int> teamIds, int count, Action callback, Action callback_false, bool openFalseTip = true) {
		HealFleet (teamIds [count], () => {
			count++;
			if(count < teamIds.Count) {
				CallHealFleetOneByOne(teamIds, count, callback, callback_false, openFalseTip);
			} else {
				Uinfo.Instance.Soldier.Refresh(delegate {
					Uinfo.Instance.ShipYard.Refresh(callback);
				});
			}
		}, () => {
			Uinfo.Instance.Soldier.Refresh(delegate {
				Uinfo.Instance.ShipYard.Refresh(callback_false);
			});
		}, openFalseTip);
	}
	public void HealOneFleet(int teamId, Action callback, Action callback_false = null) {
		HealFleet(teamId, delegate {
			Uinfo.Instance.Soldier.Refresh(delegate {
				Uinfo.Instance.ShipYard.Refresh(delegate {
					callback();
				});
			});
		}, callback_false);
	}
	/// <summary>
	/// With soldiers, a reply whose first element is 1 is a success; otherwise the second element
	/// is shown translated when openFalseTip is set. Without soldiers, callback_false runs after a
	/// refresh, from the jump dialog's callback when openFalseTip is set.
	/// </summary>
	void HealFleet(int teamId, Action callback, Action callback_false = null, bool openFalseTip = true) {
		if (Uinfo.Instance.Soldier.GetAllSoldierNum() > 0) {
			Rpc.SendWithTouchBlocking("autoGiveSoldierForTeam", Json.ToJsonString(new object[] {
				teamId
			}), delegate(JsonData data) {
				if((int)data[0] == 1) {
					callback();
				} else {
					if(openFalseTip) {
						Alert.Ok(Lang.TranslateJsonString((string)data[1]));
					}
					if(callback_false != null) {
						callback_false();
					}
				}
			});
		} else {
			if(openFalseTip) {
				//士兵数量不足，快来补充吧！
				JDDebug.Dump ("CallSolderLack", "");
				DialogManager.Show<_D_JumpConfirm>().OnShow(JumpType.Soldier, () => {
					if (callback_false != null) {
						Uinfo.Instance.Soldier.Refresh (delegate {
							Uinfo.Instance.ShipYard.Refresh (callback_false);
						});
					}
				});
			} else {
				if(callback_false != null) {
					Uinfo.Instance.Soldier.Refresh(delegate {
						Uinfo.Instance.ShipYard.Refresh(callback_false);
					});
				}
			}
		}
	}
	#endregion
}
