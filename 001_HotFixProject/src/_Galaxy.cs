/*
 * Drives a galaxy star-map screen: it caches UI and map objects from two ObjectGroups, asks the
 * server for the planets of one area, builds icons, name tags, shields, attack arrows and grid
 * cells under anchor transforms, and projects map positions onto the canvas whenever the camera
 * moves. Init must run first, because Awake and Start use the fields it fills; Awake then wires
 * buttons and events and registers for updates. Refresh(areaIndex) clears the scene and requests
 * NPC planets; player planets are requested only when that layer is shown. Update redraws fleet
 * lines when their version advances and turns short clicks into a focus point. _galaxyCenter and
 * _areaMapVer are shared by placement, clamping and reply handling.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _Galaxy : IUpdate {
    /// <summary>
    /// PlayerPrefs key holding 1 or 0 for whether the player-planet layer is shown; SetShow writes
    /// it and Start reads it.
    /// </summary>
    private static string KeyWorld_Player = "_GalaxyShowPlayer";
    #region IGroup Interface
    private ObjectGroup UI;
    private ObjectGroup Map;
	/// <summary>
	/// Fleet update version last drawn; Update compares it with WorldFleetInfo's version and
	/// redraws the lines when they differ.
	/// </summary>
	private int fleetInfoVer = 0;
	/// <summary>
	/// Looks up every widget and map object by name and keeps references; it also registers
	/// UpdateUIPosition with the camera mover so overlays follow each camera move.
	/// </summary>
	public void Init(ObjectGroup xmap, ObjectGroup xui){
        Map = xmap;
		UI = xui;
        BtnRecharge = UI.Get<Button>("BtnRecharge");
        _uiCanvas = UI.Get<Canvas>("Star_map");
		_UIrect = UI.Get<RectTransform>("Star_map").rect;
        _txt_Galaxy = UI.Get<Text>("Text_Galaxy");
        _btn_Close = UI.Get<Button>("_btn_Close");
		_btn_Help = UI.Get<Button>("_btn_Help");
        _btn_ShowPlayer = UI.Get<Button>("_btn_ShowPlayer");
        _btn_UnShowPlayer = UI.Get<Button>("_btn_UnShowPlayer");
        _btn_Universe = UI.Get<Button>("_btn_Universe");
        _btn_UniverseUnlock = UI.Get<Button>("_btn_UniverseUnlock");
        _btn_Focus = UI.Get<Button>("Focus");
        _planetName0 = UI.Get<Transform>("_planetName0").gameObject;
        _arrow_Me = Map.Get<Transform>("Arrow_Me");
		_cameraMove = Map.Get<_CameraMove_Galaxy>("PFB_StarMap");
		_cameraMove.SetUpdateCall(new Action(UpdateUIPosition));
        _planetCamera = Map.Get<Camera>("GCamera_PLANET");
        _anchorRoot = Map.Get<Transform>("location_ROOT");
        // Both cameras get their field of view reset in SetShow.
        _allCamera = new Camera[] { Map.Get<Camera>("GCamera_PLANET"), Map.Get<Camera>("GCamera_UI") };
        _planets = new GameObject[2];
        _planets[0] = AssetBundleLoader.Load<GameObject>("Planets/MiniImg/PFB_world_circular_halo_green_4");
        _planets[1] = AssetBundleLoader.Load<GameObject>("Planets/MiniImg/PFB_world_circular_halo_blue_1");
        // Order matters: 0 holds NPC planets and 1 player planets, matching _typeIndex; 2 is the
        // grid canvas; 3 holds fleet lines, as used by ShowFleetLine. CleanUp empties all four.
        _planetAnchor = new Transform[4]{ Map.Get<Transform>("PlanetAnchor_NPC"),
                                      Map.Get<Transform>("PlanetAnchor_Player"),
                                      Map.Get<Transform>("GridCanvas"),
      Map.Get<Transform>("PlanetAnchor_FLEET")
        };
		_fleetLine0 = Map.Get<GameObject>("PlaneFleetLine");
		_gridImg = Map.Get<Image>("Grid");
		_gridCanvas = Map.Get<Canvas>("GridCanvas");
		_infPanle = UI.Get<GameObject> ("Inf");
    }

	/// <summary>
	/// Sends the focused map point, as a planet id, to the world trigger, then switches to the
	/// World scene unless it is already current.
	/// </summary>
	private void GotoClickPos()
	{
		WorldTrigger.Inst.SetNextTargetPos(_clickPos.ToPlanetID());
		if (_GameSceneManager.Instance.CurrentScene.Name != "World")
		{
			_GameSceneManager.Instance.SwitchScene("World");
		}
		
	}

	private void SetButtonClick() {

        // set focus button order
        _btn_Focus.gameObject.SetSortingOrderToChildren(_btn_Focus.gameObject.SeekCanvas().sortingOrder + 1);
        _btn_Focus.onClick.AddListener(delegate ()
		{
			GotoClickPos();
		});
        _btn_Close.onClick.AddListener(delegate () {
            _GameSceneManager.Instance.SwitchToLastScene();
        });
        _btn_Universe.onClick.AddListener(delegate() {
            DialogManager.Show<_D_Galaxy>().OnShow(this, _areaIndex);
        });
        _btn_UniverseUnlock.onClick.AddListener(delegate() {
            Alert.Ok(_str_UniverseUnlock);
        });
        _btn_UniverseUnlock.GetComponentInChildren<Text>().text = Lang.Get("暂未开放");
        _btn_ShowPlayer.onClick.AddListener(delegate() {
            SetShow(true, true);
        });
        _btn_UnShowPlayer.onClick.AddListener(delegate() {
            SetShow(false, true);
        });
		_btn_Help.onClick.AddListener(delegate(){
			DialogManager.Show<_D_Top_HelpDesc>().OnShow(HelpType.StarMap,()=>{});
		});
    }

    /// <summary>
    /// Saves the choice, toggles the player anchor and swaps the show/hide buttons; the first time
    /// the layer is shown after a Refresh it requests player planets, since Refresh clears
    /// refreshPlayer.
    /// </summary>
    private void SetShow(bool show, bool showDuration) {
        _bShow = show;
        if (_bShow) {
            PlayerPrefs.SetInt(KeyWorld_Player, 1);
        } else {
            PlayerPrefs.SetInt(KeyWorld_Player, 0);
        }
        _planetAnchor[_typeIndex[PlanetType.Player]].gameObject.SetActive(_bShow);
        if (show && ! refreshPlayer) {
            UpdateAreaMap(PlanetType.Player);
            refreshPlayer = true;
        }
        _btn_ShowPlayer.gameObject.SetActive(!_bShow);
        _btn_UnShowPlayer.gameObject.SetActive(_bShow);
        // Name-tag time labels fade to alpha 1 when the player layer is hidden and to 0 when it is
        // shown.
        int end = 0;
        // Both branches set the field of view to 60; only hiding also returns the camera to its
        // default position before overlays are repositioned.
        if (!show) {
            end = 1;
            foreach (Camera camera in _allCamera) {
                camera.fieldOfView = 60.0f;
            }
            _cameraMove.SetDefaultPos();
            UpdateUIPosition();
        } else {
            foreach (Camera camera in _allCamera) {
                camera.fieldOfView = 60.0f;
            }
            UpdateUIPosition();
        }
        for (int i = 0; i < _planetDescList.Count; i++) {
            // Stops any running fade first, so quick toggles do not leave two tweens on one
            // graphic.
            _planetDescList[i].DOKill();
            if (showDuration) {
                _planetDescList[i].DOFade(end, 1.0f);
            } else {
                _planetDescList[i].DOFade(end, 0.0f);
            }
        }
    }
	/// <summary>
	/// Needs Init first for _uiCanvas. The gold label is set once and then updated on each
	/// UpdateGold event.
	/// </summary>
	public void Start () {
		this._uiCanvas.worldCamera = GameSceneLoading.Instance._menuCamera;
		if(BtnRecharge)
		{
			BtnRecharge.onClick.AddListener(delegate() {
				DialogManager.Show<_D_Pay>().OnShow(0);
			});
			Text money = BtnRecharge.GetComponentInChildren<Text>();
			if (money) {
				money.text = "" + Uinfo.Instance.Player.Info.ugold;
				EventCenter.Instance.UpdateGold.AddListener(delegate () {
					money.text = "" + Uinfo.Instance.Player.Info.ugold;
				});
			}
		}

        // A missing key reads as 0 in PlayerPrefs, so the player layer starts hidden until the
        // user shows it.
        this._bShow = PlayerPrefs.GetInt(KeyWorld_Player) == 1;
		fleetInfoVer = 0;
    }

	/// <summary>
	/// Entering the Galaxy scene reloads the player's own area; Logout turns touch handling off,
	/// and only Awake turns it back on.
	/// </summary>
	private void InitEvnetListener()
	{
		EventCenter.Instance.SceneSwitch.AddListener
		(
			(from,to) => 
			{
				if(to == "Galaxy")
				{
					this.Reset();
				}
			}
		);
		EventCenter.Instance.Logout.AddListener
		(
			delegate()
			{
				this._isActive = false;
			}
		);
	}

    public void Awake () {
        this.SetButtonClick();
		this._cameraMove.SetDefaultPos();
        this.InitEvnetListener();
        this._isActive = true;
        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    /// <summary>
    /// Converts a map grid position into a scene offset from _galaxyCenter (1.55 units per cell,
    /// 0.707 factor on both axes), adds the anchor root's world position, then projects through the
    /// planet camera into canvas coordinates.
    /// </summary>
    private void SetUIPosition(RectTransform rctTsm, WorldVector2 mapPos) {
WorldVector2 _mapPos = new WorldVector2(WorldPositionCul.WorldPosToScenePosBase(mapPos.ToFloat(), _galaxyCenter.ToFloat(), _unitSize, COS, COS));
        Vector3 pos = new Vector3(_mapPos.x, 0, _mapPos.y);
        pos = pos + _anchorRoot.position;
        Vector3 uiPos = WorldToUIPoint(_planetCamera, pos);
        rctTsm.anchoredPosition3D = uiPos;
    }

    /// <summary>
    /// The own-position arrow is switched on only when viewing the player's area; Refresh is what
    /// hides it again.
    /// </summary>
    public void UpdateUIPosition() {
        if (_areaIndex == WorldPosition.Inst.GetPlayerAreaIndex()) {
            _arrow_Me.gameObject.SetActive(true);
        }
        _btn_Focus.gameObject.SetActive(true);
        SetUIPosition(_btn_Focus.gameObject.GetComponent<RectTransform>(), _clickPos);
        foreach (KeyValuePair<WorldVector2, _Galaxy_NameTag> pair in _3dtextList) {
            // Unity's null check also catches tags already destroyed, so they are skipped.
            if (pair.Value != null) {
                SetUIPosition(pair.Value.gameObject.GetComponent<RectTransform>(), pair.Key);
            }
        }
        // Unlike the canvas overlays, the arrow is placed in local scene space relative to
        // _areaCenter, from the player's castle planet id.
        WorldVector2 arrowPos = WorldPosition.WorldPosToScenePosBase(WorldPosition.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id).ToFloat(), _areaCenter.ToFloat(), _unitSize, COS, COS);
        _arrow_Me.localPosition = new Vector3(arrowPos.x, 0, arrowPos.y);
        foreach (RectTransform _arrow in _atkArrows.Keys) {
            SetUIPosition(_arrow, _atkArrows[_arrow]);
        }
    }

    /// <summary>
    /// Only NPC and Player have entries, so any other PlanetType passed to SetShow or AddPlanet
    /// throws KeyNotFoundException.
    /// </summary>
    static Dictionary<PlanetType, int> _typeIndex = new Dictionary<PlanetType, int>() { { PlanetType.NPC, 0 }, { PlanetType.Player, 1 } };
    /// <summary>
    /// Indexed by the numbers in ClassPlanet.atk_states, so each entry must be 0 to 3.
    /// </summary>
    static string[] _state_color_name = new string[] { "purple", "green", "blue", "red" };
    /// <summary>
    /// Rotation for each of up to three attack arrows around a planet; slot 0 points straight,
    /// slots 1 and 2 are turned by plus and minus 51 degrees.
    /// </summary>
    static Vector3[] _rotaOffset = new Vector3[] {
        new Vector3(90, 0f, 0),
        new Vector3(90f, 0, 51f),
        new Vector3(90f, 0, -51f)
    };
    /// <summary>
    /// Offsets for the same three slots, scaled by 0.8 in AddPlanet: slot 0 sits at (0,0,-9.6),
    /// slots 1 and 2 at (±8,0,-6.64).
    /// </summary>
    static Vector3[] _posOffset = new Vector3[] {
        new Vector3(0, 0, -12),
        new Vector3(10f, 0, -8.3f),
        new Vector3(-10f, 0, -8.3f)
        };
    #endregion
    /// <summary>
    /// Scene units per map cell in every map-to-scene conversion and back.
    /// </summary>
    private float _unitSize = 1.55f;
    /// <summary>
    /// Current focus point in map coordinates, kept within 49 cells of the centre by SetFocus.
    /// </summary>
    private WorldVector2 _clickPos = WorldVector2.zero;
    /// <summary>
    /// Set together with _galaxyCenter in AddPlanet; used only to place the own-position arrow.
    /// </summary>
    private WorldVector2 _areaCenter = WorldVector2.zero;
    /// <summary>
    /// Keyed by map position; Dictionary.Add throws if two name tags share one position.
    /// </summary>
    public Dictionary<WorldVector2, _Galaxy_NameTag> _3dtextList = new Dictionary<WorldVector2, _Galaxy_NameTag>();
    /// <summary>
    /// The "time" graphic of each name tag, in the order added, faded by SetShow.
    /// </summary>
    public List<MaskableGraphic> _planetDescList = new List<MaskableGraphic>();
    /// <summary>
    /// Passed as both axis factors to the map/scene conversions.
    /// </summary>
    private float COS = 0.707f;
    private WorldVector2 _galaxyCenter = new WorldVector2();
    private Dictionary<Transform, WorldVector2> _atkArrows = new Dictionary<Transform, WorldVector2>();
    private List<_mapFleetLine> _fleetList = new List<_mapFleetLine>();

    private string _str_UniverseUnlock;
    private bool refreshPlayer = false;
    /// <summary>
    /// Incremented on each NPC reload, so replies captured with an older value are dropped.
    /// </summary>
    private int _areaMapVer = 0;

	//get my all fleet info
	private Dictionary<int, P_FleetAction_common> _fleetInfos;

    
	private bool _isActive;
    private GameObject _infPanle;
    public Button BtnRecharge;
    private Rect _UIrect;
    private Canvas _uiCanvas;
    private Text _txt_Galaxy;
    private Button _btn_Close;
	private Button _btn_Help;
    private Button _btn_ShowPlayer;
    private Button _btn_UnShowPlayer;
    private Button _btn_Universe;
    private Button _btn_UniverseUnlock;
    private Button _btn_Focus;
    private GameObject _planetName0;
    private Transform _arrow_Me;
    private _CameraMove_Galaxy _cameraMove;
    private Camera _planetCamera;
    private Transform _anchorRoot;
    private Camera[] _allCamera;
    private GameObject[] _planets;
    private Transform[] _planetAnchor;
    private Image _gridImg;
    private Canvas _gridCanvas;
    private GameObject _fleetLine0;
    private List<ClassPlanet> _npcList;
    private bool _bShow;
    private int _areaIndex;

    /// <summary>
    /// CleanUp runs first so the previous area's objects and camera position are gone before the
    /// new area's NPC request goes out.
    /// </summary>
    public void Refresh(int areaIndex) {
        CleanUp();
        _areaIndex = areaIndex;
        _txt_Galaxy.text = Cfg.CastleName.GetAreaName(_areaIndex);
        UpdateAreaMap(PlanetType.NPC);
        // The player layer of the new area is requested again the next time it is shown.
        refreshPlayer = false;
        _anchorRoot.gameObject.SetActive(true);
        _arrow_Me.gameObject.SetActive(false);
        _btn_Focus.gameObject.SetActive(false);
        _btn_Universe.gameObject.SetActive(false);
        _btn_UniverseUnlock.gameObject.SetActive(false);
        // Map step picks the universe button: 50 or more opens it; 40 to 49 shows the locked
        // button with the pirate message; below 40, for example 30, shows the locked button with
        // the capture message naming this area.
        int step = WorldUtils.Inst.GetMapStep();
        if (step >= 50) {
            _btn_Universe.gameObject.SetActive(true);
        } else if (step >= 40) {
            _btn_UniverseUnlock.gameObject.SetActive(true);
            _str_UniverseUnlock = Lang.Get("击败海盗联队后开启宇宙!");
        } else {
            _btn_UniverseUnlock.gameObject.SetActive(true);
            _str_UniverseUnlock = string.Format(Lang.Get("攻占{0}后开启宇宙!"), Cfg.CastleName.GetAreaName(_areaIndex));
        }
        // The info panel is hidden only in the centre area.
        _infPanle.SetActive(!(areaIndex == WorldConfig.CENTER_AREA_INDEX));
        ShowFleetLine();
    }
	
	/// <summary>
	/// Destroys the lines drawn before, then reads the player's fleet actions and records their
	/// version so Update does not redraw again until it changes.
	/// </summary>
	private void ShowFleetLine()
    {
        if (_fleetList.Count > 0)
        {
            for (int index = 0; index < _fleetList.Count; index++)
            {
                GameObject.Destroy(_fleetList[index].gameObject);
            }
            _fleetList.Clear();
        }

        _fleetInfos = WorldFleetInfo.Inst.GetPlayerFleetActionS();
		fleetInfoVer = WorldFleetInfo.Inst.GetFleetUpdVer();

		if (_fleetInfos != null && _fleetInfos.Count > 0)
        {
            // Area centre planet's position plus half a cell, the same origin AddPlanet uses, so
            // lines line up with the planet icons.
            WorldVector2 galaxyCenter = WorldVector2.Plus(WorldPosition.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(_areaIndex)), new WorldVector2(0.5f, 0.5f));

			_mapFleetLine mFleetLine;
			WorldVector2 startPos;
			WorldVector2 targetPos;
			foreach(KeyValuePair<int,P_FleetAction_common> actionInfo in _fleetInfos)
			{
				// Actions of the ReleasePower battle type get no line.
				if( actionInfo.Value.GetBattleType() != (int)R_Battle.BATTLE_ReleasePower ){
					startPos = WorldPosition.WorldPosToScenePosBase(actionInfo.Value.GetStartPos().ToFloat(), galaxyCenter.ToFloat(), _unitSize, COS, COS);
					targetPos = WorldPosition.WorldPosToScenePosBase(actionInfo.Value.GetEndPos().ToFloat(), galaxyCenter.ToFloat(), _unitSize, COS, COS);

					mFleetLine = new _mapFleetLine();
					// Each line is a clone of the hidden template, parented under anchor 3 and
					// drawn as a Friend line with 0.4f passed as the last argument.
					mFleetLine.Init(UnityEngine.Object.Instantiate(_fleetLine0));
					mFleetLine.gameObject.transform.SetParent(_planetAnchor[3]);
					mFleetLine.gameObject.SetActive(true);
					mFleetLine.SetLine
					(
						new Vector3(startPos.x,0,startPos.y),
						new Vector3(targetPos.x,0,targetPos.y),
						FleetLineType.Friend,0.4f
					);
					_fleetList.Add(mFleetLine);
				}
			}
        }
    }

    /// <summary>
    /// Reloads the area containing the player's position and focuses there. This first SetFocus
    /// clamps against the previous _galaxyCenter; the server reply focuses again once AddPlanet has
    /// set the new centre.
    /// </summary>
    private void Reset() {
        Refresh(WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position().ToFloat()));
        SetFocus(WorldPosition.Inst.Position());
    }

    /// <summary>
    /// Colour follows the owner's state (unknown states fall back to blue). Size follows land_lv:
    /// 0–6 gives 1, 7–12 gives 2, 13–18 gives 3, anything else, negatives included, gives 4; e.g. a
    /// Republic planet of level 10 yields "Planets/MiniImg/PFB_world_circular_halo_red_2".
    /// </summary>
    private string GetPlanetIconName_player(ClassPlanet p) {
        string prefabPath = "PFB_world_circular_halo_blue_1";
        string color;
        switch (STATE_Utils.GetState(p.ustate)) {
            case PLANET_STATE.Empire:
                color = "green";
                break;
            case PLANET_STATE.Republic:
                color = "red";
                break;
            case PLANET_STATE.Union:
                color = "blue";
                break;
            default:
                color = "blue";
                break;
        }
        string size;
        if (p.land_lv >= 0 && p.land_lv <= 6) {
            size = "1";
        } else if (p.land_lv > 6 && p.land_lv <= 12) {
            size = "2";
        } else if (p.land_lv > 12 && p.land_lv <= 18) {
            size = "3";
        } else {
            size = "4";
        }
        prefabPath = string.Format("Planets/MiniImg/PFB_world_circular_halo_{0}_{1}", color, size);
        return prefabPath;
    }

    /// <summary>
    /// Colour stays purple unless the state is Empire, Republic or Union. NPC_Huang returns one
    /// fixed prefab whatever the colour. Otherwise Du gives level 4, Zhou or Ming 3, Jun 2, others
    /// 1; e.g. a Jun planet under Union gives "Planets/forces_nebula_lv2_blue".
    /// </summary>
    private string GetPlanetIconName_npc(ClassPlanet p) {
        string prefabPath = "";
        string color = "purple";
        int level = 1;
        switch (STATE_Utils.GetState(p.ustate)) {
            case PLANET_STATE.Empire:
                color = "green";
                break;
            case PLANET_STATE.Republic:
                color = "red";
                break;
            case PLANET_STATE.Union:
                color = "blue";
                break;
        }
        PlanetType detailType = PlanetTypeID.GetNpcPlanetType_Detail(p.land_type, p.land_lv);
        if (detailType == PlanetType.NPC_Huang) {
            return "Planets/forces_nebula_lv5_top";
        }
        if (detailType == PlanetType.NPC_Du) {
            level = 4;
        } else if (detailType == PlanetType.NPC_Zhou || detailType == PlanetType.NPC_Ming) {
            level = 3;
        } else if (detailType == PlanetType.NPC_Jun) {
            level = 2;
        } else {
            level = 1;
        }
        prefabPath = string.Format("Planets/forces_nebula_lv{0}_{1}", level, color);
        return prefabPath;
    }

    /// <summary>
    /// Clones the hidden name-tag template beside it. A negative time is passed unchanged;
    /// otherwise the remaining seconds become an absolute server time, e.g. 300 at server timestamp
    /// 1000 becomes 1300.
    /// </summary>
    private void AddNameText(WorldVector2 pos, string name, int time) {
        _Galaxy_NameTag _name_tag = GameObject.Instantiate(_planetName0).GetComponent<_Galaxy_NameTag>();
        _name_tag.gameObject.SetActive(true);
        _name_tag.transform.SetParent(_planetName0.transform.parent, false);
		if (time < 0 ){
			_name_tag.SetInfo(name, time);
		}else{
			_name_tag.SetInfo(name, time + (int)TimeManager.ServerTimestamp);
		}
        _3dtextList.Add(pos, _name_tag);
        _planetDescList.Add(_name_tag.transform.Find<MaskableGraphic>("time", true));
    }

    /// <summary>
    /// Grid canvas coordinates are the scene position times 10, with y and z swapped so the scene's
    /// x/z plane lies on the canvas x/y plane; the sprite name is 726 plus ustate.
    /// </summary>
    private void AddNpcGrid(ClassPlanet planet, Vector3 position) {
        Image _grid = GameObject.Instantiate(_gridImg);
        _grid.transform.SetParent(_gridCanvas.transform, false);
        _grid.transform.localPosition = new Vector3(position.x*10, position.z*10, position.y*10);
        _grid.sprite = AssetBundleLoader.Load<Sprite>("World/img_" + (726 + planet.ustate).ToString());
        _grid.gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets both centre fields before placing anything, because UpdateUIPosition and SetShow at the
    /// end depend on them.
    /// </summary>
    private void AddPlanet(List<ClassPlanet> _npcList, PlanetType planetType) {
        WorldVector2 _scenePos = new WorldVector2();
		GameObject planet;
	    WorldVector2 galaxyCenter = WorldVector2.Plus(WorldPosition.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(_areaIndex)), new WorldVector2(0.5f, 0.5f));
        _areaCenter = galaxyCenter;
        _galaxyCenter = galaxyCenter;
        foreach (ClassPlanet p in _npcList) {
            string prefabPath = "";
            if (planetType == PlanetType.Player) {
                prefabPath = GetPlanetIconName_player(p);
            } else if (planetType == PlanetType.NPC) {
                // NPC names come from config by position, overwriting the server's planet_name
                // before it is used for the name tag.
                p.planet_name = Cfg.CastleName.GetPlanetName(p.pos_x, p.pos_y);
                prefabPath = GetPlanetIconName_npc(p);
            }
            planet = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>(prefabPath));
            _scenePos = WorldPosition.WorldPosToScenePosBase(new WorldVector2(p.pos_x, p.pos_y).ToFloat(), galaxyCenter.ToFloat(), _unitSize, COS, COS);
            planet.transform.SetParent(_planetAnchor[_typeIndex[planetType]]);
            planet.transform.localPosition = new Vector3(_scenePos.x, 0, _scenePos.y);
            if (planetType == PlanetType.NPC) {
                // Grid cells are drawn only in the centre area and only for planets whose ustate
                // is above 0.
                if (_areaIndex == WorldConfig.CENTER_AREA_INDEX && p.ustate > 0) {
                    AddNpcGrid(p, new Vector3(_scenePos.x, 0, _scenePos.y));
                }
                AddNameText(new WorldVector2(p.pos_x, p.pos_y), p.planet_name, p.produce_left_ts);
				if (p.in_protect > 0) {
                    GameObject _shield0 = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("Planets/PFB_world_Regional_map_shield"));
                    _shield0.transform.SetParent(planet.transform);
                    _shield0.transform.localPosition = Vector3.zero;
                }
                if (p.atk_states != null && !String.IsNullOrEmpty(p.atk_states)) {
                    int index = 0;
                    int alr = 0;
                    // Each comma-separated entry is a colour index; int.Parse throws on any
                    // non-numeric entry.
                    foreach (string state_i in p.atk_states.Split(',')) {
						index = int.Parse(state_i);
                        GameObject arrow = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("PFB_arrow_" + _state_color_name[index]));
                        // The offset is applied in the parent's space first, then the arrow is
                        // reparented to the planet, keeping that position; dividing by the
                        // planet's x scale keeps arrow size independent of the planet's own scale.
                        arrow.transform.SetParent(planet.transform.parent);
                        arrow.transform.localPosition = _posOffset[alr] * 0.8f + planet.transform.localPosition;
                        arrow.transform.SetParent(planet.transform);
                        arrow.transform.localScale = Vector3.one * 10.0f / planet.transform.localScale.x;
                        arrow.transform.localRotation = Quaternion.Euler(_rotaOffset[alr]);
                        arrow.layer = 23;
                        // From the fourth arrow on, every extra arrow reuses slot 2.
                        alr = Math.Min(2, alr + 1);
                    }
                }

            } else if (planetType == PlanetType.Player) {
                float _scale = 0.5f;
                planet.transform.localScale = planet.transform.localScale * _scale;
            }
        }
        UpdateUIPosition();
        // No animation here. In an NPC reply with the layer saved as shown, this call makes the
        // player request; that reply comes back here with refreshPlayer already true, so it does
        // not request again.
        SetShow(_bShow, false);
    }
    
    /// <summary>
    /// Only an NPC reload clears name tags, time labels and attack arrows and bumps the version; a
    /// player request keeps them and uses the current version, so a later NPC reload also drops it.
    /// </summary>
    private void UpdateAreaMap(PlanetType planetType) {
        if (planetType == PlanetType.NPC) {
            foreach (Transform _arrow in _atkArrows.Keys) {
                UnityEngine.Object.Destroy(_arrow.gameObject);
            }
            _atkArrows.Clear();
            _planetDescList.Clear();
            foreach (KeyValuePair<WorldVector2, _Galaxy_NameTag> pair in _3dtextList) {
                UnityEngine.Object.Destroy(pair.Value.gameObject);
            }
            _3dtextList.Clear();
            _areaMapVer++;
        }
        int reqVer = _areaMapVer;
        // The reply is handled asynchronously; a reply that arrives after a newer NPC refresh is
        // ignored.
        Rpc.Send<List<ClassPlanet>>("getAreaMap", Json.ToJsonString(new object[] { _areaIndex, PlanetTypeID.GetTypeID(planetType) }),
            (List<ClassPlanet> data) => {
                if (reqVer != _areaMapVer) {
                    return;
                }
                _npcList = data;
                AddPlanet(_npcList, planetType);
                // Focuses the player's position when viewing the player's own area, otherwise the
                // area's centre planet.
                if (_areaIndex == WorldPositionCul.GetAreaIndex(WorldPosition.Inst.Position().ToFloat())) {
                    SetFocus(WorldPosition.Inst.Position());
                } else {
                    SetFocus(WorldPosition.PlanetId_to_WorldPos(WorldUtils.GetAreaCenterPlanetId(_areaIndex)));
                }
            }, true, false, 0
        );
	
    }

    /// <summary>
    /// Children are removed from the last index down on each anchor, then the camera returns to its
    /// default position.
    /// </summary>
    private void CleanUp() {
        foreach (Transform _anchor in _planetAnchor) {
            for (int i = _anchor.childCount - 1; i >= 0; i --) {
                UnityEngine.Object.Destroy(_anchor.GetChild(i).gameObject);

            }
        }
        _cameraMove.ResetToDefaultPos();
    }

    #region public interface
    /// <summary>
    /// Clamps each axis to within 49 cells of _galaxyCenter; e.g. with a centre x of 100, an x of
    /// 160 becomes 149, and 40 becomes 51.
    /// </summary>
    public void SetFocus(WorldVector2 pos) {
        pos.x = Mathf.Max(_galaxyCenter.x - 49, Math.Min(_galaxyCenter.x + 49, pos.x));
        pos.y = Mathf.Max(_galaxyCenter.y - 49, Math.Min(_galaxyCenter.y + 49, pos.y));
        _clickPos = pos;
        UpdateUIPosition();
    }
    #endregion
    #region Map Control
    private Vector3 lastTouchPos;
    private WorldVector2 moveDistance = new WorldVector2();

    /// <summary>
    /// Exposes the map group's root object.
    /// </summary>
    public GameObject gameObject {
        get {
            return Map.gameObject;
        }
    }

    private void OnTouchDown() {
        this.lastTouchPos = Input.mousePosition;
        moveDistance = WorldVector2.zero;
    }

    /// <summary>
    /// Adds the absolute pointer movement per frame on each axis, so back-and-forth motion still
    /// counts.
    /// </summary>
    private void OnTouchMove() {
        moveDistance.x += Mathf.Abs(this.lastTouchPos.x - Input.mousePosition.x);
        moveDistance.y += Mathf.Abs(this.lastTouchPos.y - Input.mousePosition.y);
        this.lastTouchPos = Input.mousePosition;
    }

    /// <summary>
    /// A release counts as a tap only if total movement stayed under 20 pixels on both axes; 15 by
    /// 5 is a tap, 25 by 0 is a drag and is ignored.
    /// </summary>
    private void OnTouchUp() {
        if (moveDistance.x < 20 && moveDistance.y < 20) {
            this.CheckRayHit();
        }
    }

    /// <summary>
    /// Casts from the main camera through the pointer and converts the hit point's x/z back to map
    /// coordinates with the same centre, unit size and factors used to place planets.
    /// </summary>
    private void CheckRayHit() {
        if (!GLobal.IsTouchOnUI()) {
            RaycastHit hitInfo;
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hitInfo)) {
                SetFocus(WorldPosition.LocalPosToWorldPos_Base(new WorldVector2(hitInfo.point.x, hitInfo.point.z).ToFloat(), _galaxyCenter.ToFloat(), _unitSize, COS, COS));
            }
        }
    }
    #endregion
    #region Helper
    /// <summary>
    /// Moves the screen origin to the centre and scales to the canvas rect; e.g. on a 1920-wide
    /// screen with a 1280-wide canvas, screen x 1440 becomes 480, then 320. Depth is dropped.
    /// </summary>
    public Vector3 WorldToUIPoint(Camera camera, Vector3 position) {
        Vector3 result = camera.WorldToScreenPoint(position);
        result.x -= Screen.width / 2;
        result.y -= Screen.height / 2;
        result.x = result.x * _UIrect.width / Screen.width;
        result.y = result.y * _UIrect.height / Screen.height;
        result.z = 0;
        return result;
    }
    #endregion

	private bool _touching = false;
    public void Update(){
		if(fleetInfoVer < WorldFleetInfo.Inst.GetFleetUpdVer())
		{
			ShowFleetLine();
		}
		
		// Scales frame time to 30-frames-per-second steps: a delta of 0.0165 s gives 0.5.
		var tmpTime = Time.deltaTime / 0.033f;
		if(_fleetList != null && _fleetList.Count > 0){
			for(int i=0;i<_fleetList.Count;++i){
				_fleetList[i].FrameUpdate(tmpTime);
			}
		}
		if(_isActive){
			// Press, release and move are all ignored while the pointer is over UI, so a release
			// over UI leaves _touching set until a later release.
			if(Input.GetMouseButtonDown(0) && !GLobal.IsTouchOnUI()){
				OnTouchDown();
				_touching = true;
			}else if(Input.GetMouseButtonUp(0) && !GLobal.IsTouchOnUI()){
				OnTouchUp();
				_touching = false;
			}else if(_touching && !GLobal.IsTouchOnUI()){
				OnTouchMove();
			}
		}
    }
}
/// <summary>
/// One planet record from the getAreaMap reply: pos_x/pos_y are grid coordinates, land_lv and
/// ustate choose the icon, in_protect above 0 adds a shield, atk_states lists colour indices, and
/// produce_left_ts is a remaining time or a negative value passed as is.
/// </summary>
[Serializable]
class ClassPlanet {
    public Int32 pos_x;
    public Int32 pos_y;
    public String uname;
    public Int32 world_pos;
    public Int32 ulevel;
    public Int32 cqr_uid;
    public Int32 land_type;
    public Int32 land_lv;
    public String planet_name;
    public Int32 ustate;
	public Int32 open;
	public Int32 in_protect;
	public string atk_states;
    public Int32 produce_left_ts;
}
