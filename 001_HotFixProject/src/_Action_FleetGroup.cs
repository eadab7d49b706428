/*
 * Coordinates the three fleet panels of the fleet action dialog: it builds them, groups the
 * player's used ships by team, decides which fleets start in action according to FLEET_MODE and
 * reports the combined soldier cost to the main page. Init must run first to find the anchors and
 * register for per-frame Update, then InitFleets creates the panels, then Refresh loads data.
 * Reordering fleets sends the new team sequence to the server and rebuilds the panels in the
 * reply. Heal requests from panels or GetReadyForBattle are queued and sent as one batch by the
 * next Update, after which every panel's HealDone runs.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;


public class _Action_FleetGroup : IUpdate
{
    /// <summary>
    /// Both arrays are rebuilt in Init from the children FleetRoot0 to FleetRoot2 and _txtLvLock0
    /// to _txtLvLock2.
    /// </summary>
    [SerializeField]
    private Transform[] _fleetRoots;// 舰队的位置 一号舰队 二号舰队 三号舰队
    [SerializeField]
    private Text[] _txtLvLock;// 科技等级锁定

    private _Action_Fleet[] _fleets;

    /// <summary>
    /// Per-panel in-action flags, 1 or 0, saved across the reorder round trip.
    /// </summary>
    private List<int> _index_inaction = new List<int>();

    private DialogFleetAction _mainPage;

    /// <summary>
    /// Between a reorder and the server reply this holds the proposed order; it is reset to 1,2,3
    /// once the reply arrives.
    /// </summary>
    private int[] _fleetIdIndex = new int[] { 1, 2, 3 };// 数组的下标对应着编队的位置
    /// <summary>
    /// In-action wish per team id 1 to 3; panels read it by their current team id.
    /// </summary>
    private Dictionary<int, bool> _fleetInActionStates = new Dictionary<int, bool>{
        {1,false},
        {2,false},
        {3,false},
    };
    public Dialog _mainDialog;
    private FLEET_MODE _fleet_mode;

    private ObjectGroup UI;
    public void Init(Dialog _mainDialog, DialogFleetAction f, ObjectGroup objectGroup)
    {
        this._mainPage = f;
        this.UI = objectGroup;
        this._mainDialog = _mainDialog;
        _fleetRoots = new Transform[3];
        _txtLvLock = new Text[3];
        for (int i = 0; i < 3; i++)
        {
            _fleetRoots[i] = UI.Get<Transform>("FleetRoot" + i);
            _txtLvLock[i] = UI.Get<Text>("_txtLvLock" + i);
        }

        JDBehaviourManager.RegisterUpdateBehaviour(this);
    }

    /// <summary>
    /// 获取出战编队ID
    /// </summary>
    public string GetAtkList()
    {
        // Team ids in action in panel order, comma separated, e.g. "1,3" when the first and third
        // fleets are in; an empty string when none are.
        string str = "";

        int count = 0;
        for (int i = 0; i < _fleets.Length; i++)
        {
            if (_fleets[i].GetInAction() == true)
            {
                if (str == "")
                {
                    count = _fleets[i].GetTeamId();
                    str = count.ToString();
                }
                else
                {
                    str = str + "," + _fleets[i].GetTeamId().ToString();
                }
            }
        }
        return str;
    }

    //出战后排位的顺序
    public void TeamIndexChange(int teamId)
    {
        // Swaps the fleet with the one just ahead of it, so teamId must be at least 2. The
        // in-action flags of the two panels swap too, so each fleet keeps its state after it
        // moves.
        _index_inaction.Clear();
        int fleetIndex;
        for (fleetIndex = 0; fleetIndex < _fleets.Length; fleetIndex++)
        {
            if (_fleets[fleetIndex].GetInAction())
            {
                //出战的是1
                _index_inaction.Add(1);
            }
            else
            {
                //未出战的是0
                _index_inaction.Add(0);
            }
        }

        int t = _index_inaction[teamId - 1];
        _index_inaction[teamId - 1] = _index_inaction[teamId - 1 - 1];
        _index_inaction[teamId - 1 - 1] = t;

        var _temp_teamId = teamId - 1;
        // teamid由低到高，哪个值大1，前一个舰队就移动到哪里去
        _fleetIdIndex[_temp_teamId] = _fleetIdIndex[_temp_teamId - 1];
        _fleetIdIndex[_temp_teamId - 1] = teamId;

        // This callback runs after RefreshFleetInfo has applied the mode defaults, so the saved
        // flags override them.
        ChangeFleetTeamId(
            () =>
            {
                for (int i = 0; i < _fleets.Length; i++)
                {
                    if (_index_inaction[i] == 1)
                    {
                        SetFleetInAction(_fleets[i].GetTeamId(), true);
                    }
                    else
                    {
                        SetFleetInAction(_fleets[i].GetTeamId(), false);
                    }
                }
            });
    }

    /// <summary>
    /// The first entry of the order string is always included, later ones only if that team's panel
    /// is active, so 1,3,2 with all panels active sends "1,3,2". _idIndex maps each old team id to
    /// its new place, here 3 to 2 and 2 to 3, plus 0 to 0 for ships outside any team.
    /// </summary>
    private void ChangeFleetTeamId(Action callback = null)
    {
        JDDebug.Dump(_fleetIdIndex,"_fleetIdIndex");
        string seq = "";
        Dictionary<int, int> _idIndex = new Dictionary<int, int>();

        for (int i = 0; i < _fleetIdIndex.Length; i++)
        {
            if (string.IsNullOrEmpty(seq))
            {
                seq = _fleetIdIndex[i].ToString();
            }
            else
            {
                if (_fleets[_fleetIdIndex[i] - 1].IsActive())
                {
                    seq = seq + ',' + _fleetIdIndex[i].ToString();
                }
            }
            _idIndex.Add(_fleetIdIndex[i], i + 1);
        }
        _idIndex.Add(0, 0);

        JDDebug.Dump(_idIndex,"_idIndex");

        // The local ship data is renumbered, the order reset and the panels rebuilt only inside
        // the reply handler.
        Rpc.SendWithTouchBlocking<P_None>("changeShipTeamSeq", Json.ToJsonString(new object[] { seq }), (data) =>
        {
            //调兵成功
            Uinfo.Instance.ShipYard.ChangeFleetTeamId(_idIndex);
            _fleetIdIndex = new int[] { 1, 2, 3 };
            RefreshFleetInfo();
            if(callback!=null)
                callback();
        });
    }

    /// <summary>
    /// Groups used ships by team_id into one list per panel, padding with empty lists so a team's
    /// panel index exists; ships with team 0 or an id not in _fleetIdIndex are skipped. Panels past
    /// the last list are closed, so the number shown follows the highest placed team that has
    /// ships.
    /// </summary>
    private void RefreshFleetInfo()
    {
        _fleetGroup = new List<List<P_ShipInfo>>();
        List<P_ShipInfo> fleetInfos = Uinfo.Instance.ShipYard.UsedShips;
        Dictionary<int, P_FleetAction_common> info = WorldFleetInfo.Inst.GetPlayerFleetActionS();

        int teamId = 0;
        int realIndex = 0;

        JDDebug.Dump(_fleetIdIndex,"");
        for (int i = 0; i < fleetInfos.Count; i++)
        {
            teamId = fleetInfos[i].team_id;
            if (teamId > 0)
            {
                for (int j = 0; j < 3; j++)
                {
                    if (_fleetIdIndex[j] == teamId)
                    {
                        realIndex = j;
                        if (_fleetGroup.Count <= realIndex)
                        {
                            for (int z = _fleetGroup.Count; z <= realIndex; z++)
                            {
                                _fleetGroup.Add(new List<P_ShipInfo>());
                            }
                        }
                        _fleetGroup[realIndex].Add(fleetInfos[i]);
                        break;
                    }
                }
            }
        }

        int index = -1;
        for (int i = 0; i < _fleets.Length; i++)
        {
            if (i < _fleetGroup.Count)
            {
                _fleets[i].Refresh(_fleetGroup[i], _fleetIdIndex[i]);
                // A team listed in the player's current fleet actions is busy.
                _fleets[i].SetBusy((info != null && info.ContainsKey(_fleets[i].GetTeamId())));
                _fleets[i].SetInAction(false);
                // Remembers the team of the first shown panel that is neither busy nor low on hp.
                if (!_fleets[i].CheckBusy() && index < 0)
                {
                    index = _fleets[i].GetTeamId();
                }
            }
            else
            {
                _fleets[i].CloseMod();
            }
        }

        switch (_fleet_mode)
        {
            // Both single modes put only that first free fleet in action; any other mode puts
            // every free shown fleet in.
            case FLEET_MODE.SINGLE:
                if (index > 0)
                {
                    SetFleetInAction(index, true);
                }
                break;
            case FLEET_MODE.ALWAYS_SINGLE:
                if (index > 0)
                {
                    SetFleetInAction(index, true);
                }
                break;
            default:
                for (int i = 0; i < _fleets.Length; i++)
                {
                    if (i < _fleetGroup.Count)
                    {
                        if (!_fleets[i].CheckBusy())
                        {
                            SetFleetInAction(_fleets[i].GetTeamId(), true);
                        }
                    }
                }
                break;
        }
        RefreshActionCost();
    }
    /// <summary>
    /// Mode defaults to AT_WILL. All in-action wishes are cleared and every panel snaps to idle
    /// before reloading, so no earlier selection carries over.
    /// </summary>
    public void Refresh(FLEET_MODE mode = FLEET_MODE.AT_WILL)
    {
        this._fleet_mode = mode;
        _fleetInActionStates = new Dictionary<int, bool>{
         {1,false},
        {2,false},
        {3,false},
        };
        for (int i = 0; i < _fleets.Length; i++)
        {
            _fleets[i].Reset();
        }
        RefreshFleetInfo();

    }
    /// <summary>
    /// One ship list per shown panel, indexed like _fleets.
    /// </summary>
    private List<List<P_ShipInfo>> _fleetGroup = new List<List<P_ShipInfo>>();

    public void InitFleets(DialogFleetAction _mainPage, Dialog _mainDialog)
    {
        this._mainPage = _mainPage;
        this._mainDialog = _mainDialog;
        GameObject fleet = AssetBundleLoader.Load<GameObject>("pfb_Action_Fleet");
        _fleets = new _Action_Fleet[3];

        GameObject obj;
        string[] fleetName = new string[] { Lang.Get("第一舰队"), Lang.Get("第二舰队"), Lang.Get("第三舰队") };
        for (int i = 0; i < _fleetRoots.Length; i++)
        {
            obj = GameObject.Instantiate(fleet);
            obj.transform.SetParent(this.UI.transform, false);
            obj.transform.localPosition = _fleetRoots[i].localPosition;
            _fleets[i] = new _Action_Fleet();
            _fleets[i].Init(obj.GetComponent<ObjectGroup>());
            _fleets[i].CreateShipItemList(this, i);
            // The lock label names the fleet command skill at level i, which is 0, 1 and 2 for the
            // three panels, and the fleet it unlocks.
            _txtLvLock[i].text = string.Format(Lang.Get("研发科技 {0} 解锁{1}"),
                string.Format("{1} " + Lang.Get("Lv.{0}"), i, Lang.Get("舰队指挥")), fleetName[i]);
        }
    }

    public void SetFleetInAction(int teamId, bool inAction)
    {
        // In ALWAYS_SINGLE every wish is cleared first, so turning one fleet on turns the others
        // off; SINGLE does not clear them.
        if (_fleet_mode == FLEET_MODE.ALWAYS_SINGLE)
        {
            for (int i = 1; i <= 3; i++)
            {
                _fleetInActionStates[i] = false;
            }
        }

        _fleetInActionStates[teamId] = inAction;
        RefreshFleetsInActionStates();
    }


    public void RefreshFleetsInActionStates()
    {
        // Only shown panels take a state. Afterwards each in-action panel gets its rank in panel
        // order and the rest get -1, e.g. with panels 0 and 2 in action they get 0 and 1 while
        // panel 1 gets -1.
        for (int i = 0; i < _fleetGroup.Count; i++)
        {
            _fleets[i].SetInAction(_fleetInActionStates[_fleets[i].GetTeamId()]);
        }
        RefreshActionCost();

        int t = 0;
        for (int i = 0; i < _fleets.Length; i++)
        {
            if (_fleets[i].GetInAction())
            {
                _fleets[i].SetFirsAttack(t);
                t++;
            }
            else
            {
                _fleets[i].SetFirsAttack(-1);
            }
        }
    }

    public void RefreshActionCost()
    {
        // Soldier total over fleets in action only, passed to the main page.
        int count = 0;
        for (int i = 0; i < _fleets.Length; i++)
        {
            if (_fleets[i].GetInAction())
            {
                count += _fleets[i].GetActionSoldierNumber();
            }
        }
        _mainPage.RefreshActionCost(count);
    }

    public GameObject gameObject
    {
        get
        {
            return UI.gameObject;
        }
    }

    #region Update
    List<int> healFleetId = new List<int>();
    List<Action> callbackHeal = new List<Action>();
    /// <summary>
    /// Queues a team for the next Update without removing duplicates; the callback, if any, runs
    /// when a heal batch completes.
    /// </summary>
    public void AddHealFleet(int teamId, Action callback = null)
    {
        healFleetId.Add(teamId);
        if (callback != null)
        {
            callbackHeal.Add(callback);
        }
    }

    public void AddHealFleet(List<int> teamId, Action callback = null)
    {
        for (int i = 0; i < teamId.Count; i++)
        {
            healFleetId.Add(teamId[i]);
        }
        if (callback != null)
        {
            callbackHeal.Add(callback);
        }
    }

    public void GetReadyForBattle(Action callback = null)
    {
        // Auto supply is a per-user preference that defaults to on. With no soldiers or the option
        // off the callback runs at once; otherwise only in-action fleets that need healing are
        // queued, and with none the callback also runs at once.
        bool _autoAddSoldier = PlayerPrefs.GetInt(User.Uid + "_autoAddSoldier", 1) == 1 ? true : false;
        if (Uinfo.Instance.Soldier.GetAllSoldierNum() <= 0 || !_autoAddSoldier)
        {
            if (callback != null)
                callback();
            return;
        }

        List<int> list = new List<int>();
        for (int i = 0; i < _fleets.Length; i++)
        {
            if (_fleets[i].GetInAction() && _fleets[i].NeedHeal())
            {
                list.Add(_fleets[i].GetTeamId());
            }
        }

        JDDebug.Dump(list, "");
        if (list.Count > 0)
        {
            AddHealFleet(list, callback);
        }
        else
        {
            if (callback != null)
                callback();
        }
    }

    public void Update()
    {
        if (healFleetId.Count > 0)
        {
            JDDebug.Dump("CallHealFleet", "");
            // The queued list is handed off and replaced with a new one, so ids queued later start
            // a new batch.
            var teamIds = healFleetId;
            WorldNetwork.Inst.HealFleetOneByOne(teamIds,
                 () =>
                 {
                     // Every panel reruns HealDone, healed or not, before the queued callbacks
                     // fire and are cleared.
                     foreach (var fleet in _fleets)
                     {
                         fleet.HealDone();
                     }
                     foreach (var item in callbackHeal)
                     {
                         item();
                     }
                     callbackHeal.Clear();
                 }, null, true);
            healFleetId = new List<int>();
        }
    }
    #endregion
}
