/*
 * Drives the world map view. It reads the view position from WorldPosition, works out which planet
 * ids are visible, and asks WorldNetwork for those not yet loaded. ShowMapInfo turns the returned
 * unit info into pooled _WorldUnit objects, kept in planetList by planet id. _containPosList
 * records every id already requested or shown, so later moves fetch only new ids, and CheckUnitPos
 * drops ids that leave range. InitObjectGourp must run before Awake, and Awake before Start, which
 * jumps to the player's base. Update polls WorldTrigger flags each frame, and base-move events
 * play warp effects timed by DOTween tweens.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;

public class _World : IUpdate {
  #region Static properties
  
  /// <summary>
  /// Awake scales both ranges by RangeEdge into _longRange and _shortRange: 8 * 0.707 = 5.656 and 3
  /// * 0.707 = 2.121.
  /// </summary>
  static readonly float LongRange = 8;
  static readonly float ShortRange = 3;
  public static float RangeEdge = 0.707f;
  /// <summary>
  /// MoveWorld reloads the map only after the view has moved at least this far on either axis since
  /// the last load.
  /// </summary>
  private static readonly float step = 0.5f;
	
  /// <summary>
  /// Seconds, used as timers by DOScaleZ tweens: the leave effect finishes at 2s, the new base
  /// reloads after 2s, and the scene animation flag clears at 2 + 2.5 = 4.5s.
  /// </summary>
  public static readonly float _warpFlashDur = 2.5f;
  public static readonly float _warpFlashDur_leave = 2f;
  public static readonly float _warpFlashDur_enter = 2.5f;
  public static readonly float _warpFlashDur_enterDelay = 2f;
  #endregion

  /// <summary>
  /// While false, _worldBuilding stays null; both its creation and its Init are guarded by this
  /// flag.
  /// </summary>
  private bool _ACTIVE_MIDBUILDING = false;
  
  #region      Local property
  private WorldVector2 WorldPos = new WorldVector2();
  /// <summary>
  /// Added to the scene coordinates of TouchPanel and GridTsm in moveGround.
  /// </summary>
  public WorldVector2 gridOffset = new WorldVector2 { x = -5.4f, y = -9.6f };
  public WorldVector2 gridPos = new WorldVector2();
  public Dictionary<int, _WorldUnit> planetList = new Dictionary<int, _WorldUnit>();
  /// <summary>
  /// Set by the MovePlanet listener and reset to -1 in Awake and after a warp entry. Push 2018
  /// ignores these ids, and push 2052 ignores the old one.
  /// </summary>
  public int _laseBasePos = 0; //舊基地planet_id
  public int _newBasePos = 0; //新基地planet_id
  /// <summary>
  /// Ids newly requested by the current UpdateWorld; ShowMapInfo consumes them and clears the list.
  /// </summary>
  private List<int> _updateList = new List<int>();
  /// <summary>
  /// Ids already requested or displayed, so UpdateWorld does not ask for them again; RemovePlanetId
  /// untracks an id.
  /// </summary>
  private List<int> _containPosList = new List<int>();
  /// <summary>
  /// Buffer refilled by WorldGetVisibleArea on each UpdateWorld.
  /// </summary>
  private List<int> _preUpdateList = new List<int>();
  /// <summary>
  /// Buffer of out-of-range ids written by CheckListPosInRange in CheckUnitPos.
  /// </summary>
  private List<int> keylist = new List<int>();
  private ObjectGroup _worldAnchor;
  private ObjectGroup _cameraAnchor;
	private WorldObjPool _objPool;
  private bool _testActive = false;
	private FarmResControl _farmRes;
	private _WorldMidBuilding _worldBuilding;
  private Transform _unitAnchor;
  private Vector3 newScePos = new Vector3();
  private _AreaBoard _areaBoard;
  private WorldVector2 areaCenter = new WorldVector2();
  private WorldVector2 wallpos = new WorldVector2();
  private GameObject _gameObject;

  public Transform worldCameraAnchor;
  public Transform GridTsm;
  public Transform TouchPanel;
  [SerializeField]
  private Transform _dgRoot;
  [SerializeField]
  private Transform _gridRoot;
  [SerializeField]
  private Transform[] _bLine;
  [SerializeField]
  private RectTransform[] _bCanvas;
  [SerializeField]
  private Text[] _bText;
  private int _edgeDis = 10;
  private int y_over = 1;
  [SerializeField]
  private _WorldMeteors _meteor;
  [Tooltip("地图视角移动")]
  [SerializeField]
  private WorldMove _myWorldMove;
  private WorldTouchHandler _myTouchHandle;
  [SerializeField]
  private _WorldFleetControl _fleetControl;
  [SerializeField]
  private _SpaceScroll _mySceneBG;
  [SerializeField]
  private WorldTransitionsController _worldTransition;
  [SerializeField]
  private _WorldMainMenu _myMainMenu;
	[SerializeField]
  private RuntimeAnimatorController _baseWarpLeave;
  [SerializeField]
  private _WorldUnit _eptUnit;
	
	private WorldVector2 _myBasePos = new WorldVector2();
	private Dictionary<int, P_WorldUnitInfo> _WallList = new Dictionary<int, P_WorldUnitInfo>();
	/// <summary>
	/// Ids whose next arrival in AddWorldUnit plays a warp entry instead of a plain ShowAll.
	/// </summary>
	private List<int> _flashPos = new List<int>();
  #endregion

  #region      Public methods
  
  public GameObject GetGameObject() {
    return _gameObject;
  }
  /// <summary>
  /// Resolves every scene reference by name from the two ObjectGroups and builds the helper
  /// controllers. Awake uses _worldAnchor, _myMainMenu, _myWorldMove and _myTouchHandle, so this
  /// must run first.
  /// </summary>
  public void InitObjectGourp(Transform controllerObj, ObjectGroup worldAnchor, ObjectGroup cameraAnchor) {
    _gameObject = controllerObj.gameObject;
    _worldAnchor = worldAnchor;
    _cameraAnchor = cameraAnchor;
    _areaBoard = _worldAnchor.Get<ObjectGroup>("pfb_WorldMainMenu").Get<_AreaBoard>("AreaboardTag");
    worldCameraAnchor = cameraAnchor.Get<Transform>("CameraAnchor");
    GridTsm = worldAnchor.Get<Transform>("GridTsm");
    TouchPanel = worldAnchor.Get<Transform>("TouchPanel");
    _dgRoot = worldAnchor.Get<Transform>("_dgRoot");
    _gridRoot = worldAnchor.Get<Transform>("_gridRoot");
    _mySceneBG = cameraAnchor.Get<_SpaceScroll>("Scene");
		_unitAnchor = _worldAnchor.Get<Transform>("UnitAnchor");
    
    // Index 1 of the border arrays marks the left or right area edge (x), index 0 the top or
    // bottom edge (y), and _bCanvas[2] is the corner label.
    _bLine = new Transform[2];
    for(int i=0; i<2; ++i) {
      _bLine[i] = worldAnchor.Get<Transform>("_bLine" + i);
    }

    _bCanvas = new RectTransform[3];
    for(int i=0; i<3; ++i) {
      _bCanvas[i] = worldAnchor.Get<RectTransform>("_bCanvas" + i);
    }
    _bText = new Text[3];
    for(int i=0; i<3; ++i) {
      _bText[i] = worldAnchor.Get<Text>("_bText" + i);
    }

    _worldTransition = new WorldTransitionsController();
    _worldTransition.Init(cameraAnchor.Get<Transform>("_worldTransition").gameObject);
    _meteor = new _WorldMeteors();
    _meteor.Init(_worldAnchor);

    _myWorldMove = new WorldMove();
    _myTouchHandle = new WorldTouchHandler();
    _myMainMenu = new _WorldMainMenu();
    if(_ACTIVE_MIDBUILDING) {
      _worldBuilding = new _WorldMidBuilding();
    }
    _baseWarpLeave = AssetBundleLoader.Load<RuntimeAnimatorController>("player_Scale");
  }

  public Vector3 GetGridPos() {
    return TouchPanel.transform.localPosition;
  }

  /// <summary>
  /// _focusCid is looked up as a planetList key; if it is not a key, only the id is reset to 0.
  /// </summary>
  public void RemoveFocus() {
    if(planetList.ContainsKey(_focusCid) && planetList[_focusCid] != null) {
      planetList[_focusCid].SetFocus(false);
    }
    _focusCid = 0;
  }

  //清除選定id
  public void RemoveClickArea() {
    RemoveFocus();
    _eptUnit.QuitClick();
  }
  /// <summary>
  /// True while something is focused; InFocus below returns the opposite.
  /// </summary>
  public bool CheckInClick() {
    return _focusCid != 0;
  }

  /// <summary>
  /// A land_type and land_lv of -1 mark an empty tile; ClickEmpty and InitEptUnit both start from
  /// this.
  /// </summary>
  private P_WorldUnitInfo GetEmptyUnitInfo() {
    P_WorldUnitInfo unitInfo = new P_WorldUnitInfo();
    unitInfo.land_type = -1;
    unitInfo.land_lv = -1;
    return unitInfo;
  }

  /// <summary>
  /// Fills _eptUnit with the clicked tile. In the center area it fetches grid info instead: a
  /// matching battle state opens the join-battle dialog, anything else opens the detail dialog.
  /// Elsewhere it just calls OnClick.
  /// </summary>
  public void ClickEmpty(WorldVector2 pos) {
    int posX = (int)pos.x;
    int posY = (int)pos.y;
    
    P_WorldUnitInfo unitInfo = GetEmptyUnitInfo();
    unitInfo.planet_id = WorldPositionCul.XY_to_CastleId(posX, posY);
    unitInfo.pos_x = posX;
    unitInfo.pos_y = posY;
    _eptUnit.SetInfo(unitInfo);

    int pid = WorldPositionCul.WorldPosToPlanetId(pos.ToFloat());
    if(WorldPositionCul.GetAreaIndex(pid) == WorldConfig.CENTER_AREA_INDEX) {
      _World_CenterAreaGridsController.Inst.TryGetGridInfo(pid, (P_GridInfo gInfo) => {
        if(!string.IsNullOrEmpty(gInfo.atk_state)) {
          if(gInfo.cqr_state == Uinfo.Instance.Player.Info.ustate) {
            DialogManager.Show<_D_JoinBattle>().OnShow(gInfo.ToWorldUnit());
            return;
          }
          // For example, atk_state "3,7" with ustate 7 matches on the second entry and opens the
          // join-battle dialog; int.Parse throws on an entry that is not a number.
          string[] strAtk = gInfo.atk_state.Split(',');
          for(int i = 0, imax = strAtk.Length; i < imax; ++i) {
            if(int.Parse(strAtk[i]) == Uinfo.Instance.Player.Info.ustate) {
              DialogManager.Show<_D_JoinBattle>().OnShow(gInfo.ToWorldUnit());
              return;
            }
          }
        }
        gInfo.ToWorldUnit_Detail(unitInfo => {
          Game.Instance.AudioManager.PlaySound(AudioType.Talk, 71);
          DialogManager.Show<_D_Top_Star>().OnShow(unitInfo);
          _eptUnit.OnClickNull();
        });
      });
      return;
    }

    _eptUnit.OnClick();
  }

  public bool InFocus() {
    return _focusCid == 0;
  }

  /// <summary>
  /// Rounds to the nearest tile (12.5 becomes 13, 12.49 becomes 12) and focuses the first unit that
  /// covers that id. Clearing _nextFocusCid stops Update from retrying; if no unit covers the id,
  /// nothing stays focused.
  /// </summary>
  public void FocusArea(WorldVector2 pos) {
    RemoveFocus();
    pos.x = Mathf.Floor(pos.x + 0.5f);
    pos.y = Mathf.Floor(pos.y + 0.5f);
    int pid = pos.ToPlanetID();
    
    foreach(KeyValuePair<int, _WorldUnit> p in planetList) {
      if(p.Value.GetPlanetInfo().CheckInPosition(pid)) {
        _nextFocusCid = 0;
        p.Value.SetFocus(true);
        _focusCid = pid;
        return;
      }
    }
  }
  /// <summary>
  /// Ignored during a scene animation. Otherwise it freezes map movement, clears the previous
  /// click, and rounds pos the same way FocusArea does.
  /// </summary>
  public void ClickArea(WorldVector2 pos) {
    if(WorldTrigger.Inst.CheckSceneInAnimation()) {
      return;
    }
    _myWorldMove.Freeze();
    RemoveClickArea();
    pos.x = Mathf.Floor(pos.x + 0.5f);
    pos.y = Mathf.Floor(pos.y + 0.5f);
    // An out-of-range click returns after the freeze and the clear have already happened.
    if(WorldPosition.CheckPositionOutRange(pos)) {
      return;
    }
    bool f_hasInPlanet = false;

    // Only units with land_type above 100 count as a planet hit; the dialog depends on the planet
    // type.
    foreach(_WorldUnit unit in planetList.Values) {
      if(unit.GetPlanetInfo().CheckInPosition(pos.ToPlanetID()) && unit.GetPlanetInfo().land_type > 100) {
        PlanetType pType = PlanetTypeID.GetPlanetType(unit.GetPlanetInfo().land_type);
        if(pType == PlanetType.Res) {
          DialogManager.Show<_D_Top_AtkMine>().OnShow(unit.GetPlanetInfo());
        } else if(pType == PlanetType.ThroneGuard) {
          DialogManager.Show<_D_FleetAction_base>().OnShow(unit.GetPlanetInfo());
        }
        else {
          DialogManager.Show<_D_Top_Star>().OnShow(unit.GetPlanetInfo(), false); //單純點星球後顯示info
        }
        Game.Instance.AudioManager.PlaySound(AudioType.Talk, 71);
        f_hasInPlanet = true;
        // pos becomes the unit's own position, so the scroll target and the focus use the planet
        // rather than the tapped tile.
        pos = unit.GetWorldPos();
        break;
      }
    }

    if(f_hasInPlanet == false) {
      ClickEmpty(pos);
    }
    WorldTrigger.Inst.SetNextTargetPos_scroll(WorldPositionCul.WorldPosToPlanetId(pos.ToFloat()));

    FocusArea(pos);
  }
  #endregion

  #region      Private methods
  /// <summary>
  /// Ids are copied first because RemovePlanetId removes from _containPosList, which cannot change
  /// while a foreach walks it; ids of 0 or less are kept.
  /// </summary>
  private void CleanAll() {
    List<int> tempList = new List<int>();
    foreach(int pid in _containPosList) {
      if(pid > 0) {
        tempList.Add(pid);
      }
    }
    foreach(int pid in tempList) {
      RemovePlanetId(pid);
    }
    ResetMapPosOld();
  }
  private void ResetMapPosOld() {
    // A sentinel position: unless the view is within step of it, the next MoveWorld reloads, and
    // UpdateWorld compares the area against it.
    map_pos_old = new WorldVector2(-100f, -100f);
  }

  public bool HasPlanetId(int planet_id) {
    return planetList.ContainsKey(planet_id);
  }

  public _WorldUnit GetPlanetId(int planet_id) {
    if(planetList.ContainsKey(planet_id)) {
      return planetList[planet_id];
    }
    return null;
  }
  public void RemovePlanetId(int planet_id) {
    // world方法用pid當其key重複進入會有錯
    if(_containPosList.Contains(planet_id)) {
      _containPosList.Remove(planet_id);
      if(_focusCid == planet_id) {
        RemoveClickArea();
      }
      if(planetList.ContainsKey(planet_id) && planetList[planet_id] != null) {
        planetList[planet_id].RmoveFromAnchor();
        planetList.Remove(planet_id);
      }
    }
  }

  /// <summary>
  /// MoveWorld may reload on its own. The id is then dropped and fetched again on its own, and the
  /// reply goes through ShowMapInfo.
  /// </summary>
  public void UpdatePosWithClean(int planet_id) {
    MoveWorld();
    RemovePlanetId(planet_id);
    WorldNetwork.Inst.getLocalMapByPos(planet_id, true, ShowMapInfo, () => { });
  }
  /// <summary>
  /// Clears the click and every tracked id, then reloads the whole visible area.
  /// </summary>
  public void UpdateWorldWithClean() {
    MoveWorld();
    RemoveClickArea();
    CleanAll();
    UpdateWorld();
  }
  public void UpdateWorld() {
    UpdateWorld(() => { });
  }
  /// <summary>
  /// Builds a comma list of visible ids not yet tracked; new ids 101, 102 and 205 give
  /// "101,102,205". Ids are tracked before the reply arrives, so a second call meanwhile does not
  /// ask again. _newBasePos is tracked but never put in the list.
  /// </summary>
  public void UpdateWorld(System.Action f_callback) {
    WorldPos.x = WorldPosition.Inst.GetX();
    WorldPos.y = WorldPosition.Inst.GetY();
    planetIdList = "";

    WorldPositionCul.WorldGetVisibleArea(WorldPos.x, WorldPos.y, _longRange, _shortRange, WorldConfig.SEE_RADIUS, _preUpdateList);

    for(int i = 0; i < _preUpdateList.Count; ++i) {
      upd_cid = _preUpdateList[i];

      if(!_containPosList.Contains(upd_cid)) {
        _containPosList.Add(upd_cid);
        if(upd_cid != _newBasePos) {
          _updateList.Add(upd_cid);
          if(planetIdList.Length == 0) {
            planetIdList = upd_cid.ToString();
          }
          else {
            planetIdList = planetIdList + "," + upd_cid;
          }
        }
      }
    }
    
    
    //星區名版
    int nowIdx = WorldPosition.Inst.GetNowAreaIndex();
    // Broadcasts the area banner only when the area differs from the one at the last load.
    if (WorldPosition.Inst.GetNowAreaIndex() != WorldPositionCul.GetAreaIndex(map_pos_old.ToFloat())) {
      EventCenter.Instance.EntryGalaxyArea.Broadcast(nowIdx);
    }


    // MoveWorld measures movement against this stored position.
    map_pos_old.x = WorldPos.x;
    map_pos_old.y = WorldPos.y;

    _mySceneBG.SetBG(WorldPositionCul.GetAreaIndex(WorldPos.x, WorldPos.y) == WorldConfig.CENTER_AREA_INDEX);

    // Out-of-range units are dropped before the request goes out.
    CheckUnitPos();
    WorldNetwork.Inst.std_getLocalMapByPos(planetIdList, true, ShowMapInfo, f_callback);


  }



  //檢查單位距離
  private void CheckUnitPos() {
    // Drops each id that CheckListPosInRange writes into keylist, clearing the click first if it
    // was focused; ids of 0 or less, such as the empty-tile unit, stay.
    WorldPositionCul.CheckListPosInRange(_containPosList, WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY(), 2, _longRange, _shortRange, keylist);
    for(int i = 0; i < keylist.Count; ++i) {
      check_key = keylist[i];
      //清除selected
      if(planetList.ContainsKey(check_key) && check_key == _focusCid) {
        RemoveClickArea();
      }

      if(check_key > 0) {
        RemovePlanetId(check_key);
      }
    }
  }

  /// <summary>
  /// Called whenever the view moves. From old (10,10), a view at (10.3,10.6) differs by 0.6 on y
  /// and reloads, while (10.3,10.4) does not. The camera and fleets update on every call.
  /// </summary>
  public void MoveWorld() {
    moveGround();
    WorldPos.SetValue(WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY());
    _myMainMenu.SetDefaulPos(WorldPos.x, WorldPos.y);
    if (Mathf.Abs(map_pos_old.x - WorldPos.x) >= step || Mathf.Abs(map_pos_old.y - WorldPos.y) >= step) {
      UpdateWorld();
    }

    //零位移物件
    MoveCamera();
    _fleetControl.SetUpdate();
  }

  public void MoveCamera() {
    WorldPosition.Inst.WorldPosToScenePos_float(WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY(), out cameraX, out cameraY);
    // The camera anchor lies on the XZ plane with y at 0.
    _v3.Set(cameraX, 0, cameraY);
    worldCameraAnchor.localPosition = _v3;
  }

  private void SetPosition(Transform tsm, float x, float y) {
    WorldPosition.Inst.WorldPosToScenePos_float(x, y, out setPosX, out setPosY);
    // Keeps the transform's own y and sets only x and z.
    _v3.Set(setPosX, tsm.localPosition.y, setPosY);
    tsm.localPosition = _v3;
  }


  //設定網格與外框
  public void moveGround() {
    // TouchPanel follows the exact position; GridTsm snaps to the ceiling of it, so the grid stays
    // on whole tiles.
    gridPos = WorldPosition.Inst.Position();
    WorldPosition.Inst.WorldPosToScenePos_float(gridPos, out gridScePos_x, out gridScePos_y);
    if(TouchPanel != null) {
      newScePos.x = gridScePos_x + gridOffset.x;
      newScePos.z = gridScePos_y + gridOffset.y;
      newScePos.y = GridTsm.localPosition.y;
      TouchPanel.localPosition = newScePos;
    }

    gridPos.x = Mathf.Ceil(gridPos.x);
    gridPos.y = Mathf.Ceil(gridPos.y);
    WorldPosition.Inst.WorldPosToScenePos_float(gridPos, out gridScePos_x, out gridScePos_y);
    if(GridTsm != null) {
      newScePos.x = gridScePos_x + gridOffset.x;
      newScePos.z = gridScePos_y + gridOffset.y;
      newScePos.y = GridTsm.localPosition.y;
      GridTsm.localPosition = newScePos;
    }


    wallpos.SetValue(WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY());
    areaCenter.SetValue(0, 0);
    areaCenter.SetValue(WorldUtils.GetAreaCenterPlanetId(WorldPositionCul.GetAreaIndex(gridPos.ToFloat())));
    // The area spans center - 49 to center + 50; for a center x of 150, min_x is 101 and max_x is
    // 200.
    max_x = (int)areaCenter.x + 50;
    max_y = (int)areaCenter.y + 50;
    min_x = (int)areaCenter.x - 49;
    min_y = (int)areaCenter.y - 49;

    _edgeDis = 10;
    x_over = 0;
    y_over = 1;
    _bLine[1].gameObject.SetActive(false);
    _bLine[0].gameObject.SetActive(false);
    _bCanvas[1].gameObject.SetActive(false);
    _bCanvas[0].gameObject.SetActive(false);
    _bCanvas[2].gameObject.SetActive(false);
    // A border shows within _edgeDis of an edge: a grid x of 195 is above 190, so the line goes at
    // 200 and the label names the area at x 202. Labels show only for area indexes 0 to 24.
    if(gridPos.x > (max_x - _edgeDis)) {
      x_over = 1;
      SetPosition(_bLine[1], max_x, gridPos.y);
      _bLine[1].gameObject.SetActive(true);
      int areaIdx = WorldPositionCul.GetAreaIndex(max_x + 2, wallpos.y);
      if(areaIdx >= 0 && areaIdx < 25) {
        _bText[1].text = Cfg.CastleName.GetAreaName(areaIdx);
        SetPosition(_bCanvas[1], max_x + 2, Math.Max(min_y, wallpos.y - 2));
        _bCanvas[1].gameObject.SetActive(true);
      }
    }
    else if(gridPos.x < (min_x + _edgeDis)) {
      x_over = -1;
      SetPosition(_bLine[1], min_x - 1, gridPos.y);
      _bLine[1].gameObject.SetActive(true);
      _bCanvas[1].gameObject.SetActive(true);
      int areaIdx = WorldPositionCul.GetAreaIndex(min_x - 2, wallpos.y);
      if(areaIdx >= 0 && areaIdx < 25) {
        _bText[1].text = Cfg.CastleName.GetAreaName(areaIdx);
        SetPosition(_bCanvas[1], min_x - 1, Mathf.Min(max_y - 1, wallpos.y + 1));
        _bCanvas[1].gameObject.SetActive(true);
      }
    }

    if(gridPos.y > (max_y - _edgeDis)) {
      y_over = 1;
      SetPosition(_bLine[0], gridPos.x, max_y);
      _bLine[0].gameObject.SetActive(true);
      int areaIdx = WorldPositionCul.GetAreaIndex(new WorldVector2(wallpos.x, max_y + 2).ToFloat());
      if(areaIdx >= 0 && areaIdx < 25) {
        _bText[0].text = Cfg.CastleName.GetAreaName(areaIdx);
        SetPosition(_bCanvas[0], Mathf.Max(min_x + 1, wallpos.x - 1), max_y + 1);
        _bCanvas[0].gameObject.SetActive(true);
      }
    }
    else if(gridPos.y < (min_y + _edgeDis)) {
      y_over = -1;
      SetPosition(_bLine[0], gridPos.x, min_y - 1);
      _bLine[0].gameObject.SetActive(true);
      int areaIdx = WorldPositionCul.GetAreaIndex(new WorldVector2(wallpos.x, min_y - 2).ToFloat());
      if(areaIdx >= 0 && areaIdx < 25) {
        _bText[0].text = Cfg.CastleName.GetAreaName(areaIdx);
        SetPosition(_bCanvas[0], Mathf.Min(max_x, wallpos.x + 2), min_y - 2);
        _bCanvas[0].gameObject.SetActive(true);
      }
    }



    
    // The corner label uses the combined x_over and y_over values and covers only the pairs (-1,1)
    // and (1,-1).
    if(x_over == -1 && y_over == 1) {
      int areaIdx = WorldPositionCul.GetAreaIndex(min_x - 2, max_y + 2);
      if(areaIdx >= 0 && areaIdx < 25) {
        _bText[2].text = Cfg.CastleName.GetAreaName(areaIdx);
        SetPosition(_bCanvas[2], min_x - 1, max_y + 1);
        _bCanvas[2].gameObject.SetActive(true);
      }
    }
    else if(x_over == 1 && y_over == -1) {
      int areaIdx = WorldPositionCul.GetAreaIndex(max_x + 2, min_y - 2);
      if(areaIdx >= 0 && areaIdx < 25) {
        _bText[2].text = Cfg.CastleName.GetAreaName(areaIdx);
        SetPosition(_bCanvas[2], max_x + 2, min_y - 2);
        _bCanvas[2].gameObject.SetActive(true);
      }
    }
  }


  //顯示附近單位
	private void ShowMapInfo(List<P_WorldUnitInfo> data, System.Action f_callback) {
    // When _testActive is set, it returns at once: _updateList is kept and the callback is not
    // called.
    if(_testActive) {
      return;
    }
    // Farm-resource markers for every requested id are cleared first, then set again for positions
    // the reply occupies.
    for(int i = 0; i < _updateList.Count; ++i) {
      if(_farmRes.CheckInEnablePos(_updateList[i])) {
        _farmRes.SetPosition(_updateList[i], false, false);
      }
    }
    
    int planetId;
    for(int i = 0, iMax=data.Count; i<iMax; ++i) {
      // Removing any existing copy first keeps planetList.Add in AddWorldUnit from meeting a
      // duplicate key.
      RemovePlanetId(data[i].planet_id);
      if(data[i].GetPositionCount() == 1) {
        planetId = data[i].planet_id;
        if(_farmRes.CheckInEnablePos(planetId)) {
          _farmRes.SetPosition(planetId, true, true);
        }
      }
      else {
        planetOcPos = data[i].GetPositions();
        for(int j=0, jMax= planetOcPos.Count; j<jMax; ++j) {
          planetId = planetOcPos[j].ToPlanetID();
          if(_farmRes.CheckInEnablePos(data[i].planet_id)) {
            _farmRes.SetPosition(planetId, true, true);
          }
        }
      }
      AddWorldUnit(data[i]);
    }

		//基地取得
		_myBasePos.SetValue(Uinfo.Instance.Player.Info.castle_id);
		// For a base at (100,100) and a view at (108,95), both differences are under 10, so farm
		// resources are added for the requested ids.
		_inRange = Mathf.Abs(WorldPosition.Inst.GetX() - _myBasePos.x) < 10f && Mathf.Abs(WorldPosition.Inst.GetY() - _myBasePos.y) < 10f;
		if (_inRange) {
			for (int i = 0; i < _updateList.Count; ++i) {
				TryAddFarmRes(_updateList[i]);
			}
		}
		_updateList.Clear();

    // Runs last, after every unit is placed and _updateList is cleared.
    f_callback();
	}

  private void AddWorldUnit(P_WorldUnitInfo unitInfo) {
    // If the pool returns null, the id stays tracked but no unit is added.
    _WorldUnit obj = _objPool.Get_PlanetObj(unitInfo);
    
    if(!_containPosList.Contains(unitInfo.planet_id)) {
      
      _containPosList.Add(unitInfo.planet_id);
    }
    if(obj != null) {
      obj.SetObjAnchor(_unitAnchor);
      planetList.Add(unitInfo.planet_id, obj);
      obj.SetInfo(unitInfo);

      
      // A new unit covering the focused position is clicked again, so the dialog and the focus
      // refer to the fresh unit.
      if(obj.GetPlanetInfo().CheckInPosition(_focusCid)) {
        RemoveClickArea();
        ClickArea(unitInfo.getPos());
      }
      // The id leaves _flashPos either way; only a Player-type unit gets the entry effect, and a
      // listed unit of another type skips ShowAll here.
      if(_flashPos.Contains(unitInfo.planet_id)) {
        _flashPos.Remove(unitInfo.planet_id);
        if(PlanetTypeID.GetPlanetType(unitInfo.land_type) == PlanetType.Player) {
          SetPlanetWarpEntry(unitInfo.planet_id);
        }
      } else {
        obj.ShowAll();
      }
    }
  }
  private void TryAddFarmRes(int planet_id) {
    // Replaces any unit at this id with a farm-resource unit built from the lookup result.
    if(_farmRes.TryGetResInfo(planet_id, out fResResult)) {
      RemovePlanetId(planet_id);
      AddWorldUnit(fResResult.ToWorldUnitInfo());
    }
  }


  //回傳城牆
	public List<int> GetBorderGreatWall(int pid) {
		// Keeps only the border positions that are keys in _WallList.
		List<int> result = new List<int>();
		foreach(int aroundPid in WorldUtils.GetBorderPos(pid)) {
			if(_WallList.ContainsKey(aroundPid)) {
				result.Add(aroundPid);
			}
		}
		return result;
  }


  //星球閃光等
	private void AddPlanetFlash(int planetId, bool _isEntry = false) {
		// Places a pooled flash at the planet's scene position; the DOScaleZ tween acts as a timer
		// that returns it to the pool after _warpFlashDur.
		Transform unitAnchor = _worldAnchor.Get<Transform>("UnitAnchor");
		
		GameObject e_flash = _objPool.Get_PlanetEffect("pfb_PlanetFlash");
		e_flash.transform.SetParent(unitAnchor);
		
		
		WorldVector2 flashPos = new WorldVector2();
		flashPos.SetValue(WorldPositionCul.PlanetId_to_WorldPos(planetId));
		flashPos = WorldPosition.Inst.WorldPosToScenePos(flashPos);
		
		_BaseWarpEffectControl control = e_flash.GetComponent<_BaseWarpEffectControl>();
		control.Reset();
		if(_isEntry) {
			// The indexer needs planetId in planetList; SetPlanetWarpEntry checks that before
			// calling.
			control.Init(true, planetList[planetId].GetPlanetObj());
		}else {
			control.Init(false, null);
		}
		
		e_flash.transform.localPosition = new Vector3(flashPos.x, 0, flashPos.y);
		e_flash.transform.DOScaleZ(1, _warpFlashDur).OnComplete(() => {
			_objPool.Store_EffectObj("pfb_PlanetFlash", e_flash);
		});
	}
  /// <summary>
  /// Plays the leave animation from the player_Scale controller; after _warpFlashDur_leave it
  /// removes the animator and fetches the id again.
  /// </summary>
  private void SetPlanetWarpLeave(int oid) {
    if(!planetList.ContainsKey(oid)) {
      return;
    }
    AddPlanetFlash(oid);
    GameObject o = planetList[oid].GetPlanetObj();
    Animator ant = o.AddComponent<Animator>();
    ant.runtimeAnimatorController = _baseWarpLeave;
    planetList[oid].GetUI().HideNamePanel();
    _dgRoot.DOScaleZ(1, _warpFlashDur_leave).OnComplete(() => {
			GameObject.Destroy(ant);
			RemovePlanetId(oid);
			UpdatePosWithClean(oid);
		});
	}
  /// <summary>
  /// Hides the planet and shows it fully after _warpFlashDur_enter. Resetting both base ids to -1
  /// lets later pushes for those ids refresh the map again.
  /// </summary>
  private void SetPlanetWarpEntry(int pid) {
    if(!planetList.ContainsKey(pid)) {
      return;
    }
    _WorldUnit unit = planetList[pid];
    unit.HidePlanet();
    planetList[pid].GetUI().ShowNamePanel();
    unit.gameObject.transform.DOScaleZ(1, _warpFlashDur_enter).OnComplete(()=> {
      unit.ShowAll();
      _laseBasePos = -1;
      _newBasePos = -1;
    });
    AddPlanetFlash(unit.GetPlanetInfo().planet_id, true);
  }

  //第一次啟應用時初始化
  private void InitEvent() {
    // Registered once from Awake.
    EventCenter.Instance.EntryGalaxyArea.AddListener(index => {_areaBoard.ShowArea(Cfg.CastleName.GetAreaName(index));});

    EventCenter.Instance.MovePlanet.AddListener((oid, data) => {
      // A state of 0 means another player's base moved: its ids are not recorded as this
      // player's move, so the leave and update pushes for them still refresh the map.
      if(data.state == 0) {
        //不是自己基地
        return;
      }
      // With the old base visible, the leave effect starts now, the new base reloads at 2s and
      // input unblocks at 4.5s. Otherwise the reload and unblock happen at once, and only that
      // path writes castle_id.
      _laseBasePos = oid;
      _newBasePos = data.planet_id;

      RemoveClickArea();
      _myWorldMove.Freeze();

      // Marking the new base makes its arrival in AddWorldUnit play the warp entry.
      _flashPos.Add(_newBasePos);
      WorldPosition.Inst.SetPosition(_newBasePos);
      
      WorldTrigger.Inst.SetSceneInAnimation(true);
      if(planetList.ContainsKey(_laseBasePos)) {
        SetPlanetWarpLeave(_laseBasePos);
        _dgRoot.DOScaleZ(1, _warpFlashDur_enterDelay).OnComplete(()=> {
          UpdatePosWithClean(_newBasePos);
        });
        _dgRoot.DOScaleZ(1, _warpFlashDur_enterDelay+_warpFlashDur).OnComplete(()=> {
          WorldTrigger.Inst.SetSceneInAnimation(false);
        });
      }else{
        UpdatePosWithClean(_newBasePos);
        Uinfo.Instance.Player.Info.castle_id = _newBasePos;
        WorldTrigger.Inst.SetSceneInAnimation(false);
        _dgRoot.DOScaleZ(1, _warpFlashDur).OnComplete(()=> {
          
        });
      }
    });
    // Each code carries a planet id in data2, and int.Parse throws on text that is not a number.
    // 2052 plays a leave effect except for this player's old base or castle. 2018 with 0 reloads
    // everything; otherwise it refreshes one id, flashing it if not shown. 2049 marks a grid
    // victory.
    EventCenter.Instance.Push.AddListener((int code, string data2) => {
      int pid;
      switch(code) {
        case 2052:
          pid = int.Parse(data2);
          if(pid == _laseBasePos || pid == Uinfo.Instance.Player.Info.castle_id) {
          }else {
            SetPlanetWarpLeave(pid);      
          }
          break;
        case 2018:
          pid = int.Parse(data2);
          if(pid == 0) {
            UpdateWorldWithClean();
          }else if(pid == _newBasePos || pid == _laseBasePos){
            //自己的移動推播
          }else {
            if(!planetList.ContainsKey(pid)) {
              _flashPos.Add(pid);
            }
            UpdatePosWithClean(pid);
          }
          break;
        case 2049:
          pid = int.Parse(data2);
          _World_CenterAreaGridsController.Inst.SetGridEffect(GRID_EFFECT.VICTORY, pid);
          break;
      }
    });
    // An id of 0 reloads everything; any other id is fetched again.
    EventCenter.Instance.GetWildDropInfoFailire.AddListener(pid => {
      if(pid == 0) {
        UpdateWorldWithClean();
      }else{
        UpdatePosWithClean(pid);
      }
    });
    // A positive id refreshes that planet; 0 or less reloads everything.
    EventCenter.Instance.WorldUpdatePosition.AddListener(pos=> {
      if(pos > 0) {
        UpdatePosWithClean(pos);
      }else {
        UpdateWorldWithClean();
      }
    });
    // Step 1 puts a farm-resource unit back; any other step only removes the unit.
    EventCenter.Instance.WorldUpdatePosition_farmRes.AddListener((pos, step)=> {
      RemovePlanetId(pos);
      if(step == 1) {
        TryAddFarmRes(pos);
      }
    });
  }
  
  public void JumpToBase() {
    WorldVector2 basePos = WorldPosition.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
    JumpTo(basePos);
  }

  public void JumpTo(int PID, System.Action ac = null) {
    JumpTo(WorldPosition.PlanetId_to_WorldPos(PID), ac);
  }

  //跳轉到某位置(x,y)
  public void JumpTo(WorldVector2 jumpTgtPos, System.Action ac = null) {
    // Below map step 50, jumps outside the player's base area are refused with an alert.
    if(WorldUtils.Inst.GetMapStep() < 50 &&
       WorldPositionCul.GetAreaIndex(jumpTgtPos.ToFloat()) != WorldPosition.GetPlayerBaseAreaIndex()) {
      Alert.Ok(Lang.Get("现阶段无法观察到其他星区"));
      return;
    }
    WorldPosition.Inst.SetPosition(jumpTgtPos);
    RemoveClickArea();

    //先關閉移動
    _myWorldMove.Freeze();

    // After UpdateWorld, map_pos_old already equals the new position, so this MoveWorld does not
    // reload again unless the view has moved; ac runs last.
    UpdateWorld(() => {
      //再開啓移動
      MoveWorld();
      FocusArea(jumpTgtPos);
			if(ac != null) {
				ac();
			}
    });
  }


  //新加入
  private void InitEptUnit() {
    P_WorldUnitInfo unitInfo = GetEmptyUnitInfo();
    _WorldUnit obj = _objPool.Get_PlanetObj(unitInfo);
    if(obj != null) {
      Transform unitAnchor = _worldAnchor.Get<Transform>("UnitAnchor");
      obj.SetObjAnchor(unitAnchor);
      planetList.Add(0, obj);
      obj.SetInfo(unitInfo);
      _eptUnit = obj;
    }
  }
	
	/// <summary>
	/// Needs InitObjectGourp first. map_pos_old is set from the current position, so the first
	/// MoveWorld reloads only after real movement. Listeners and the empty-tile unit are created
	/// before this object is registered for Update.
	/// </summary>
	public void Awake() {
    //限制長寬範圍，避免走方格造成破圖
    _longRange = LongRange * RangeEdge;
    _shortRange = ShortRange * RangeEdge;
    ResetMapPosOld();
    WorldUtils.Inst.Init();
    _myMainMenu.Init(_worldAnchor.Get<ObjectGroup>("pfb_WorldMainMenu"), _cameraAnchor, this);
    _myMainMenu.Awake();
    //設定世界區塊移動器
    _myWorldMove.Init(this);
    //設定世界觸控器
    _myTouchHandle.Init(this, _myWorldMove, _worldAnchor.Get<_WorldTouchPanel>("_TouchPanel"));
    
    WorldUtils.Inst.SetDG(_dgRoot);
    if(_ACTIVE_MIDBUILDING) {
      _worldBuilding.Init(_worldAnchor.Get<Transform>("UnitAnchor_low"));
    }

		_laseBasePos = -1;
		_newBasePos = -1;

    _World_CenterAreaGridsController.Inst.Init(this, _gridRoot);
    _objPool = WorldObjPool.Inst;
    _fleetControl = _WorldFleetControl.Inst;
    _fleetControl.Awake();

    map_pos_old = WorldPosition.Inst.Position();



		InitEvent();
    InitEptUnit();
		JDBehaviourManager.RegisterUpdateBehaviour(this);
	}
	public void Start() {
		// _farmRes is set before JumpTo, because the reply reaches ShowMapInfo, which uses it.
		_farmRes = Uinfo.Instance.FarmRes;
    _fleetControl.Start();
    _myMainMenu.Start();
    JumpTo(Uinfo.Instance.Player.Info.castle_id, ()=> {
      _farmRes.GotoActived();
      _farmRes.ResetPosList();
    });
    WorldTrigger.Inst.SetSceneInAnimation(false);
    WorldUtils.Inst.RefreshPirateWinLv();
  }

  #endregion

  public GameObject gameObject {
    get {
      return _gameObject;
    }
  }

  /// <summary>
  /// Polls WorldTrigger flags each frame: click clearing, extra UI refresh, jumps, reloads,
  /// transitions and pending focus.
  /// </summary>
  public void Update() {
		

		if (!_worldAnchor.gameObject.activeSelf) {
      _myTouchHandle.SetTouchDisable();
    }
    
    if(WorldTrigger.Inst.CheckQuitClick()) {
      RemoveClickArea();
    }
    if(WorldTrigger.Inst.CheckExUI()) {
      foreach(_WorldUnit unit in planetList.Values) {
        unit.CheckExUI();
      }
    }
    //跳轉到某玩家
    if(WorldTrigger.Inst.CheckNextTargetPos()) {
      int pos = WorldTrigger.Inst.GetNextTargetPos();
      System.Action ac = WorldTrigger.Inst.GetAcAfterJump();
      // Fetches the target's map first, then jumps from the callback; the fetched list itself is
      // not used here.
      WorldNetwork.Inst.getLocalMapByPos(pos, false, (List<P_WorldUnitInfo> info, System.Action callback) => {
        JumpTo(pos, ac);
      });
    }
    //重撈星圖
    if(WorldTrigger.Inst.CheckWorldUpdate()) {
      WorldTrigger.Inst.SetWorldUpdate(false);
      UpdateWorldWithClean();
    }
    //播放轉場動畫
    if(WorldTrigger.Inst.CheckWorldTransition()) {
      WorldTrigger.Inst.SetWorldTransition(false);
      _worldTransition.ShowTransitions(WorldTrigger.Inst.CheckSkipWorldEnter());
    }
    //跳轉時focus
    if(WorldTrigger.Inst.HasNextFocus()) {
      _nextFocusCid = WorldTrigger.Inst.GetNextFocus();
    }
    //解決當區域版跳到其他區時，會因為沒有先顯示星圖RemoveClickArea報錯，所以改為等顯示星圖看到要跳轉的星球後再focus
    if(_nextFocusCid > 0) {
      if(WorldPosition.Inst.GetNowAreaIndex() == WorldConfig.CENTER_AREA_INDEX
        || planetList.ContainsKey(_nextFocusCid)) {
        if(WorldTrigger.Inst.CheckFocusClick()) {
          ClickArea(WorldPosition.PlanetId_to_WorldPos(_nextFocusCid));
        }else {
          FocusArea(WorldPosition.PlanetId_to_WorldPos(_nextFocusCid));
        }
      }
    }
    
    //海盗類型星球等級變化，重新render，為了解決開始攻打名城時
    if(_pirateAtkLv != WorldUtils.Inst.GetEnableAttackPritateLv()) {
      _pirateAtkLv = WorldUtils.Inst.GetEnableAttackPritateLv();
      foreach(_WorldUnit unit in planetList.Values) {
        if(unit.GetPlanetInfo().land_type == 201) {
          unit.RefreshUIinfo();
        }
      }
    }
  }


#region      Fields ======================================================

   
  private bool _inRange;
	private P_FarmRes fResResult;
	private int _pirateAtkLv;
	private long Ts;

	#endregion

    /// <summary>
    /// Except _longRange, _shortRange, _nextFocusCid, _focusCid and map_pos_old, which carry state
    /// across calls, these fields are scratch values overwritten on each use.
    /// </summary>
    private float _longRange;
    private float _shortRange;
    private float cameraX;
    private float cameraY;
    private float setPosX;
    private float setPosY;
    private float gridScePos_x;
    private float gridScePos_y;
    private int max_x;
    private int max_y;
    private int min_x;
    private int min_y;
    private int upd_cid;
    private Vector3 _v3;
    private int check_key;
    private int x_over;
    private int _nextFocusCid;
    private int _focusCid;
    private string planetIdList;
    private WorldVector2 map_pos_old;
    private List<WorldVector2> planetOcPos;
  }
