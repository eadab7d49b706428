/*
 * Keeps the client-side view of the central area's cells: conquest info, hexagon meshes, attack
 * markers and timed effects. Conquest states arrive from RefreshGrid for a list of cells and from
 * a push listener set up in Init for single cells. Both go through ReplaceGrid, which removes the
 * old cell and rebuilds it. Removed meshes and markers are kept in stacks and reused before new
 * ones are instantiated. Init must run before cells are added, since it loads the prefabs,
 * materials and root.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _World_CenterAreaGridsController {
	/// <summary>
	/// Built on first access without Init. After OnLogout nulls _inst, the next access gives a
	/// fresh controller that needs Init again.
	/// </summary>
	public static _World_CenterAreaGridsController Inst {
		get {
			if (_inst == null) {
				_inst = new _World_CenterAreaGridsController();
			}
			return _inst;
		}
	}
	#region Init
	//主世界根节点
	Transform _gridRoot;
	//六边形原型
	GameObject _grid0;
	//六边形UI原型
	GameObject _gridUI0;
	//纯色+原材料材质
	Material[] _gridMat;

	Stack<GridObj> _gridStack = new Stack<GridObj>();
	Stack<Transform> _gridUIStack = new Stack<Transform>();
	//方格集合
	Dictionary<int, GridObj> _gridObjList = new Dictionary<int, GridObj>();
	//UI集合
	Dictionary<int, Transform> _gridUIObjList = new Dictionary<int, Transform>();
	//信息集合
	Dictionary<int, P_GridInfo> _gridInfoList = new Dictionary<int, P_GridInfo>();
	//保护
	Dictionary<int, GameObject> _protectAreaList = new Dictionary<int, GameObject>();

	public static _World_CenterAreaGridsController _inst;

	void OnLogout() {
		_gridInfoList.Clear();
		_gridObjList.Clear();
		_gridUIObjList.Clear();
		_gridStack.Clear();
		_gridUIStack.Clear();
		_inst = null;
	}
	public void Init(_World mainWorldControl, Transform gridRoot) {
		_gridRoot = gridRoot;
		_grid0 = AssetBundleLoader.Load<GameObject>("pfb_centerareaGrid_2");
		_gridUI0 = AssetBundleLoader.Load<GameObject>("pfb_gridUI");
		// AddGrid_Normal indexes these by cqr_state - 1, so states 1 to 3 use slots 0 to 2.
		_gridMat = new Material[3];
		for (int i = 0; i < 3; i++) {
			_gridMat[i] = AssetBundleLoader.Load<Material>("mat_world_grid_single_" + (i + 1));
		}
		// Push code 2048 carries "planetId,cqr_state,atk_state,protect_ts". The old info is read
		// before ReplaceGrid, so the victory effect plays only when a known cell changes to the
		// player's own state; other updates flash.
		EventCenter.Instance.Push.AddListener((code, data) => {
			if (code == 2048 && !string.IsNullOrEmpty(data)) {
				string[] datas = data.Split(new char[] {
					','
				});
				P_GridInfo pushGridInfo = P_GridInfo.SetPirate(int.Parse(datas[0]));
				pushGridInfo.cqr_state = int.Parse(datas[1]);
				pushGridInfo.atk_state = datas[2];
				pushGridInfo.protect_ts = int.Parse(datas[3]);
				pushGridInfo.longProtectTs = pushGridInfo.protect_ts + TimeManager.ServerTimestamp;
				P_GridInfo pre_info = GetGridInfo(pushGridInfo.planet_id);
				ReplaceGrid(pushGridInfo);
				if (pre_info.cqr_state != STATE.NULL && pre_info.cqr_state != pushGridInfo.cqr_state
				    && pushGridInfo.cqr_state == Uinfo.Instance.Player.Info.ustate) {
					SetGridEffect(GRID_EFFECT.VICTORY, pushGridInfo.planet_id);
				} else {
					SetGridEffect(GRID_EFFECT.FLASH, pushGridInfo.planet_id);
				}
			}
		});
		EventCenter.Instance.Logout.AddListener(OnLogout);
	}
	#endregion
	#region GridEffect
	static Dictionary<GRID_EFFECT, string> GRID_EFFECT_NAME = new Dictionary<GRID_EFFECT, string> {
		{ GRID_EFFECT.VICTORY, "Pfb_world_battle_Attack_success" },
		{ GRID_EFFECT.PROTECT, "Pfb_world_battle_protect" },
		{ GRID_EFFECT.FLASH, "pfb_world_Plot_flashing" }
	};
	static Dictionary<GRID_EFFECT, float> GRID_EFFECT_DUR = new Dictionary<GRID_EFFECT, float> {
		{ GRID_EFFECT.VICTORY, 2.9f },
		{ GRID_EFFECT.FLASH, 2.9f }
	};
	/// <summary>
	/// 添加方格表现效果
	/// </summary>
	/// <param name="_effectType">表现类型</param>
	/// <param name="planet_id">星球ID</param>
	/// <param name="protect_ts">保护时间（保护类型生效）</param>
	public void SetGridEffect(GRID_EFFECT _effectType, int planet_id, int protect_ts = 0) {
		// Each call takes a pooled effect object, puts it on the cell and kills any tween left
		// from earlier use. A type without a name entry throws here.
		string eName = GRID_EFFECT_NAME[_effectType];
		GameObject eObj = WorldObjPool.Inst.Get_PlanetEffect(eName);
		eObj.transform.SetParent(_gridRoot);
		SetObjPos(eObj.transform, planet_id);

		eObj.transform.DOKill();

		switch (_effectType) {
		case GRID_EFFECT.FLASH:
			// When the tween completes after 2.9 seconds, the object goes back to the pool.
			eObj.transform.DOMoveY(0, GRID_EFFECT_DUR[_effectType]).OnComplete(() => {
				WorldObjPool.Inst.Store_EffectObj(eName, eObj);
			});
			break;
		case GRID_EFFECT.VICTORY:
			eObj.transform.DOMoveY(0, GRID_EFFECT_DUR[_effectType]).OnComplete(() => {
				WorldObjPool.Inst.Store_EffectObj(eName, eObj);
			});
			break;
		case GRID_EFFECT.PROTECT:
			// Only one protect effect is kept per cell. The old one's tween is killed, so its
			// completion won't remove the new entry, and the old object is pooled. The new one
			// lasts protect_ts seconds, e.g. 600 for ten minutes.
			if (_protectAreaList.ContainsKey(planet_id)) {
				_protectAreaList[planet_id].transform.DOKill();
				WorldObjPool.Inst.Store_EffectObj(eName, _protectAreaList[planet_id]);
				_protectAreaList.Remove(planet_id);
			}
			_protectAreaList.Add(planet_id, eObj);
			eObj.transform.DOMoveY(0, (float)protect_ts).OnComplete(() => {
				_protectAreaList.Remove(planet_id);
				WorldObjPool.Inst.Store_EffectObj(eName, eObj);
			});
			break;
		default:
			break;
		}
	}
	#endregion
	#region WorldUnitHandle
	/// <summary>
	/// 方格内容替换
	/// </summary>
	public void ReplaceGrid(P_GridInfo _gridInfo) {
		P_GridInfo inlistInfo;
		// Incoming info is dropped only when the stored one has a higher locked value, e.g. stored
		// 1 against incoming 0. Equal values replace.
		if (_gridInfoList.TryGetValue(_gridInfo.planet_id, out inlistInfo)) {
			if (inlistInfo.locked > _gridInfo.locked) {
				return;
			}
		}
		RemoveGrid(_gridInfo.planet_id);
		AddGrid(_gridInfo);
		// Uses the relative protect_ts, so only positive remaining time shows a protect effect.
		if (_gridInfo.protect_ts > 0) {
			SetGridEffect(GRID_EFFECT.PROTECT, _gridInfo.planet_id, _gridInfo.protect_ts);
		}
	}
	/// <summary>
	/// 回收方格
	/// </summary>
	void RemoveGrid(int planet_id) {
		// Each collection is checked on its own, since a cell can have info without a mesh (state
		// 0) or a mesh without a marker (empty atk_state).
		if (_gridInfoList.ContainsKey(planet_id)) {
			_gridInfoList.Remove(planet_id);
		}
		GridObj removeObj;
		if (_gridObjList.TryGetValue(planet_id, out removeObj)) {
			removeObj.Object.SetActive(false);
			_gridStack.Push(removeObj);
			_gridObjList.Remove(planet_id);
		}
		Transform uiObj;
		if (_gridUIObjList.TryGetValue(planet_id, out uiObj)) {
			uiObj.gameObject.SetActive(false);
			_gridUIStack.Push(uiObj);
			_gridUIObjList.Remove(planet_id);
		}
	}
	/// <summary>
	/// 添加世界方格
	/// </summary>
	void AddGrid_Normal(P_GridInfo _gridInfo) {
		GridObj createObj;
		if (_gridStack.Count > 0) {
			createObj = _gridStack.Pop();
		} else {
			createObj = new GridObj();
			createObj.Init(UnityEngine.Object.Instantiate(_grid0));
			createObj.Object.transform.SetParent(_gridRoot);
		}
		createObj.Object.SetActive(true);
		SetObjPos(createObj.Object.transform, _gridInfo.planet_id);
		_gridObjList.Add(_gridInfo.planet_id, createObj);
		createObj.meshRenders.material = _gridMat[_gridInfo.cqr_state - 1];
	}
	/// <summary>
	/// Info is stored for every cell, and Dictionary.Add throws on an id already present, so
	/// ReplaceGrid removes first. State 0 gets no mesh, and a marker is added only for a non-empty
	/// atk_state.
	/// </summary>
	void AddGrid(P_GridInfo _gridInfo) {
		_gridInfoList.Add(_gridInfo.planet_id, _gridInfo);
		if (_gridInfo.cqr_state == 0) {
			return;
		}
		AddGrid_Normal(_gridInfo);
		if (!string.IsNullOrEmpty(_gridInfo.atk_state)) {
			Transform uiObj;
			if (_gridUIStack.Count > 0) {
				uiObj = _gridUIStack.Pop();
			} else {
				uiObj = UnityEngine.Object.Instantiate(_gridUI0).transform;
				uiObj.SetParent(_gridRoot);
			}
			_gridUIObjList.Add(_gridInfo.planet_id, uiObj);
			uiObj.gameObject.SetActive(true);
			SetObjPos(uiObj, _gridInfo.planet_id);
		}
	}
	#endregion
	#region Utiles
	/// <summary>
	/// Goes from planet id to grid coordinates to scene coordinates, placed on the XZ plane at Y 0.
	/// </summary>
	void SetObjPos(Transform obj, int planet_id) {
		WorldVector2 objPos = WorldPosition.Inst.WorldPosToScenePos(WorldPosition.PlanetId_to_WorldPos(planet_id));
		obj.localPosition = new UnityEngine.Vector3(objPos.x, 0, objPos.y);
	}
	void SetColor() {
	}
	/// <summary>
	/// Removes meshed cells more than SEE_RADIUS grid units from the map centre on either axis,
	/// e.g. with centre (250, 250) a cell at (258, 250) is removed. Keys are copied first because
	/// RemoveGrid edits the dictionary.
	/// </summary>
	void CutOff() {
		int l = WorldConfig.SEE_RADIUS;
		WorldVector2 _tarPos;
		WorldVector2 _mapCenter = WorldPosition.Inst.Position();
		List<int> tarOjbKeys = new List<int>(_gridObjList.Keys);
		foreach (int key in tarOjbKeys) {
			_tarPos = WorldPosition.PlanetId_to_WorldPos(key);
			if (Mathf.Abs(_tarPos.x - _mapCenter.x) > l || Mathf.Abs(_tarPos.y - _mapCenter.y) > l) {
				RemoveGrid(key);
			}
		}
	}
	#endregion
	#region Local
	/// <summary>
	/// Scratch map from planet id to reply info, cleared at each response.
	/// </summary>
	Dictionary<int, P_GridInfo> dataDct = new Dictionary<int, P_GridInfo>();
	//更新方格
	public void RefreshGrid(string posList, Action callback = null) {
		if (string.IsNullOrEmpty(posList)) {
			return;
		}
		// A reply state of 0 becomes WARPZONE, and duplicate ids keep the first entry. Requested
		// ids missing from the reply become pirate cells. Only ids whose info differs from the
		// stored one get an absolute protect end and a ReplaceGrid call.
		Rpc.Send<P_GridInfo[]>("getCastleCqrState", Json.ToJsonString(new object[] { posList }), (data) => {
			dataDct.Clear();
			if (data != null && data.Length > 0) {
				foreach (P_GridInfo _pInfo in data) {
					if (_pInfo.cqr_state == 0) {
						_pInfo.cqr_state = STATE.WARPZONE;
					}
					if (!dataDct.ContainsKey(_pInfo.planet_id)) {
						dataDct.Add(_pInfo.planet_id, _pInfo);
					}
				}
			}
			int _pID;
			P_GridInfo _pInfo2;
			string[] array = posList.Split(',');
			for (int k = 0; k < array.Length; k++) {
				string text = array[k];
				_pID = int.Parse(text);
				if (!dataDct.TryGetValue(_pID, out _pInfo2)) {
					_pInfo2 = P_GridInfo.SetPirate(_pID);
				}
				if (!GetGridInfo(_pID).IsSame(_pInfo2)) {
					_pInfo2.longProtectTs = _pInfo2.protect_ts + TimeManager.ServerTimestamp;
					ReplaceGrid(_pInfo2);
				}
			}
			if (callback != null) {
				callback();
			}
		});
		// Runs right after sending, outside the reply handler, against the map centre at that
		// moment.
		CutOff();
	}
	/// <summary>
	/// Never null: unknown ids get a new SetNull placeholder that isn't stored.
	/// </summary>
	public P_GridInfo GetGridInfo(int planet_id) {
		P_GridInfo info;
		if (!_gridInfoList.TryGetValue(planet_id, out info)) {
			info = P_GridInfo.SetNull(planet_id);
		}
		return info;
	}
	/// <summary>
	/// 尝试获取方格信息，若本地信息不存在再向服务器请求
	/// </summary>
	/// <param name="planet_id"></param>
	/// <param name="callback">方格信息，callback参数不单独判断是否为空</param>
	public void TryGetGridInfo(int planet_id, Action<P_GridInfo> callback) {
		P_GridInfo _gInfo;
		if (_gridInfoList.TryGetValue(planet_id, out _gInfo)) {
			callback(_gInfo);
		} else {
			string posList = planet_id.ToString();
			// An id still missing after the refresh yields a SetNull placeholder, so callback
			// never gets null.
			RefreshGrid(posList, delegate {
				if (_gridInfoList.TryGetValue(planet_id, out _gInfo)) {
					callback(_gInfo);
				} else {
					callback(P_GridInfo.SetNull(planet_id));
				}
			});
		}
	}
	public int CheckGridState(int planet_id) {
		if (_gridInfoList.ContainsKey(planet_id)) {
			return _gridInfoList[planet_id].cqr_state;
		} else {
			return STATE.NULL;
		}
	}
	/// <summary>
	/// 检查是否可攻击，需要本地存在ectasy为我方的格子
	/// </summary>
	/// <returns><c>true</c>, if if enable attack was checked, <c>false</c> otherwise.</returns>
	/// <param name="target_pid">进攻目标</param>
	public bool CheckEnableAttack(int target_pid, bool showAlert = true) {
		// Attack is allowed when any locally stored neighbour from WorldUtils.GetBorderPos has the
		// player's state. Neighbours not loaded locally don't count.
		int[] pList = WorldUtils.GetBorderPos(target_pid);
		P_GridInfo GInfo;
		for (int i = 0; i < pList.Length; i++) {
			if (_gridInfoList.TryGetValue(pList[i], out GInfo)) {
				if (GInfo.cqr_state == Uinfo.Instance.Player.Info.ustate) {
					return true;
				}
			}
		}
		if (showAlert) {
			MessageManager.Show(Lang.Get("请在该坐标附近攻占一个立足点，以发起进攻"));
		}
		return false;
	}
	/// <summary>
	/// Among stored central-area cells not in the player's state yet attackable, keeps the one with
	/// the smallest Manhattan distance to the castle, e.g. 3+4=7 beats 5+5=10. Ties keep the first
	/// found, and 0 means none.
	/// </summary>
	public int FindHostileGrid() {
		var planet_id = 0;
		WorldVector2 castlePos = WorldPosition.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
		int ustate = Uinfo.Instance.Player.Info.ustate;
		foreach (P_GridInfo t in _gridInfoList.Values)
		{
			if (WorldPositionCul.GetAreaIndex(t.planet_id) == WorldConfig.CENTER_AREA_INDEX && t.cqr_state != ustate && CheckEnableAttack(t.planet_id, false))
			{
				if (planet_id == 0)
				{
					planet_id = t.planet_id;
				}
				else
				{
					WorldVector2 worldVector = WorldPosition.PlanetId_to_WorldPos(planet_id);
					WorldVector2 worldVector2 = WorldPosition.PlanetId_to_WorldPos(t.planet_id);
					int num = (int)(Mathf.Abs(worldVector.x - castlePos.x) + Mathf.Abs(worldVector.y - castlePos.y));
					int num2 = (int)(Mathf.Abs(worldVector2.x - castlePos.x) + Mathf.Abs(worldVector2.y - castlePos.y));
					if (num2 < num)
					{
						planet_id = t.planet_id;
					}
				}
			}
		}
		return planet_id;
	}
	/// <summary>
	/// 是否为中世界上下左右的边界线
	/// </summary>
	public bool CheckCenterEdge(int plt_id) {
		// Either coordinate at 201 or 300 counts, e.g. (201, 250) is an edge and (202, 250) is
		// not.
		WorldVector2 world_pos = WorldPosition.PlanetId_to_WorldPos(plt_id);
		if (world_pos.x == 201 || world_pos.x == 300 ||
		   world_pos.y == 201 || world_pos.y == 300) {
			return true;
		}
		return false;
	}
	#endregion
}

/// <summary>
/// Pairs a pooled hexagon object with its MeshRenderer, which is looked up once and cached. Init
/// must run before meshRenders is read.
/// </summary>
class GridObj {
	public GameObject Object;
	MeshRenderer _mesh;
	public void Init(GameObject obj) {
		Object = obj;
	}
	public MeshRenderer meshRenders {
		get {
			if (_mesh == null) {
				_mesh = Object.GetComponent<MeshRenderer>();
			}
			return _mesh;
		}
	}
}
