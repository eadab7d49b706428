/*
 * Displays moving fleets on the world map from the fleet list held by WorldFleetInfo, through a
 * singleton created on first access. Init must come before Awake, since Awake fills the pool by
 * instantiating the prefab that Init loads. Start then fetches the list. Each Update drops expired
 * entries, reloads the list when WorldFleetInfo reports a newer version and, when flagged, shows
 * or hides fleets by their distance from the camera. Displayed fleets live in _fleets keyed by
 * GetIdCode and come from a stack pool; each carries the version it was last shown under, and
 * those left on an older version are returned to the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class P_MovePlanet
{
    public int planet_id;
    public int state;

    public P_MovePlanet(int id, int moveState)
    {
        planet_id = id;
        state = moveState;
    }
}

public class _WorldFleetControl : IUpdate
{
    // 单例
    private static _WorldFleetControl _inst;
    public static _WorldFleetControl Inst
    {
        get
        {
            if (_inst == null)
            {
                _inst = new _WorldFleetControl();
            }
            return _inst;
        }
    }

    // 对象组
    private ObjectGroup Obj;
    public GameObject gameObject => Obj.gameObject;

    // 舰队对象组
    private int _fleetVer = 0; // 舰队版本，控制舰队更新和删除
    private GameObject _fleetMod;
    private Transform _mainRoot;

    // 显示舰队数据
    public List<P_FleetAction_common> _myFleetsInfo = new List<P_FleetAction_common>();    // 参战舰队数据
    public Dictionary<int, _Fleet> _fleets = new Dictionary<int, _Fleet>();             // 战斗舰队的id,Fleet
    /// <summary>
    /// _myFleetsInfo, _posList_start and _posList_end stay index-aligned: RefreshStartEndPosList
    /// rebuilds both position lists from the info list, and RemoveMyFleetInfo removes from all
    /// three.
    /// </summary>
    private List<int> _posList_start = new List<int>();                         // 参战舰队起始点，方便批量比较
    private List<int> _posList_end = new List<int>();                           // 参战舰队结束点，方便批量比较
    private List<int> _deleteKey = new List<int>();                             // 用于删除过时舰队
    public void Init(ObjectGroup obj, Transform poolRoot)
    {
        _poolRoot = poolRoot;
        Obj = obj;
        _fleetMod = AssetBundleLoader.Load<GameObject>("FleetRoot");
        _mainRoot = obj.Get<Transform>("UnitAnchor");

        // On logout the fleet data, the shown-fleet dictionary and the pool are all emptied.
        EventCenter.Instance.Logout.AddListener(
            (Action)delegate

        {
            _myFleetsInfo.Clear();
            _fleets.Clear();
            _fleetPool.Clear();
        }
        );
    }

    private void CleanAll()
    {
    }

    public void Awake()
    {
        // Needs _fleetMod from Init; each new fleet is parked under the pool root.
        SupplyFleet(10);
        JDBehaviourManager.RegisterUpdateBehaviour(this);
        EventCenter.Instance.Logout.AddListener(
           (Action)delegate { CleanAll(); }
       );

        _testActive = false;
        // Debug hook: the test order "Fleet" toggles _testActive.
        EventCenter.Instance.Test.AddListener(
            (Action<string>)delegate (string order)
            {
                if (order == "Fleet")
                {
                    _testActive = !_testActive;
                }
            }
        );
    }

    public void Start()
    {
        WorldFleetInfo.Inst.RefreshInfo(
            delegate (List<P_FleetAction_common> list, int ver)
            {
                // The version is stored before SetUpdate so fleets shown in the next
                // CheckShowAction carry it.
                _fleetVer = ver;
                _myFleetsInfo = list;
                RefreshStartEndPosList();
                SetUpdate();
            }
        );
    }

    // 显示舰队操作
    private _Fleet addFleet; // 增加的_Fleet
    private void AddFleet(P_FleetAction_common p)
    {
        addFleet = GetFleet();
        addFleet.transform.SetParent(_mainRoot);
        addFleet.SetFleetInfo(p, _fleetVer);
        _fleets.Add(p.GetIdCode(), addFleet);
    }

    private _Fleet _thisfleet; // 操作中的_Fleet
    private void DeleteFleet(P_FleetAction_common p)
    {
        int code = p.GetIdCode();
        // Only an IsSameFleet result of 1 counts as the same action; any other result leaves the
        // displayed fleet in place.
        if (_fleets.TryGetValue(code, out _thisfleet))
        {
            // 比较相同再删除，防止误删
            if (WorldFleetInfo.IsSameFleet(p, _thisfleet.GetFleetInfo()) == 1)
            {
                RemoveFleet(_thisfleet);
            }
        }
    }

    public void RemoveFleet(_Fleet fleet)
    {
        // Removes by the displayed fleet's own info, which yields the same key as the list entry
        // that matched it.
        _fleets.Remove(fleet.GetFleetInfo().GetIdCode());
        ReduceFleet(fleet);
    }

    private void ShowFleet(P_FleetAction_common p)
    {
        bool needAdd = true;
        //如果存在这个消息则刷新
        if (_fleets.TryGetValue(p.GetIdCode(), out _thisfleet))
        {
            int sameState = WorldFleetInfo.IsSameFleet(p, _thisfleet.GetFleetInfo());
            // A result of 1 keeps the existing object and refreshes its version; 0 removes it so a
            // fresh fleet is built from the new data.
            if (sameState == 1)
            {
                // 刷新ver，防止被清理
                _thisfleet.SetVer(_fleetVer);
                needAdd = false;
            }
            else if (sameState == 0)
            {
                RemoveFleet(_thisfleet);
            }
            // 如果由0变2会存在2个相同舰队并存，但无妨
        }

        if (needAdd)
        {
            // With any other result the old entry was neither refreshed nor removed, so the Add in
            // AddFleet meets the same key.
            AddFleet(p);
        }
    }

    /// <summary>
    /// Runs at the end of CheckShowAction, after every fleet shown in that pass has been given
    /// _fleetVer, so any fleet with a lower version was not shown this time.
    /// </summary>
    private void CleanFleetsByVer()
    {
        // Keys are collected first because removing from a Dictionary inside its foreach would
        // break the enumeration.
        _deleteKey.Clear();
        foreach (var item in _fleets)
        {
            if (item.Value.Ver() < _fleetVer)
            {
                _deleteKey.Add(item.Key);
            }
        }
        for (int i = 0; i < _deleteKey.Count; i++)
        {
            RemoveFleet(_fleets[_deleteKey[i]]);
        }
    }

    private void HideFleet(P_FleetAction_common p)
    {
        if (_fleets.TryGetValue(p.GetIdCode(), out _thisfleet))
        {
            RemoveFleet(_thisfleet);
        }
    }

    private const int _MAX_LINE = 25; // 静态舰队上限，溢出不改变
    /// <summary>
    /// Fleets sent by the user always show. Other fleets are added only while at most 25 are
    /// displayed; the check runs before adding, so the count can reach 26. Over the limit, only
    /// fleets already on screen stay.
    /// </summary>
    private bool CheckFLeetShow(P_FleetAction_common _fActionInfo)
    {
        // 相关人显示
        if (_fActionInfo.GetUid() == User.Uid) { return true; }
        if (_fActionInfo.GetTgtUid() == User.Uid && _fleets.Count <= _MAX_LINE) { return true; }
        // 线路能显示就显示
        if (_fleets.Count <= _MAX_LINE) { return true; }
        // 超限就显示本线路
        return _fleets.ContainsKey(_fActionInfo.GetIdCode());
    }

    // 删除过时队列
    private void RemoveMyFleetInfo(int i)
    {
        _myFleetsInfo.RemoveAt(i);
        _posList_start.RemoveAt(i);
        _posList_end.RemoveAt(i);
    }

    // 初始化开始结束坐标
    private void RefreshStartEndPosList()
    {
        _posList_start.Clear();
        _posList_end.Clear();
        for (int i = 0; i < _myFleetsInfo.Count; i++)
        {
            _posList_start.Add(_myFleetsInfo[i].GetStartCid());
            _posList_end.Add(_myFleetsInfo[i].GetEndCid());
        }
    }
    bool _needUpdate = false;
    private List<float> rangeList = new List<float>();
    private void CheckShowAction()
    {
        // Fills rangeList with one distance per fleet, between its start-to-end line and the
        // camera position, read by index below.
        WorldPositionCul.CheckPosList_DisPoint2Line_2(_posList_start, _posList_end, WorldPosition.Inst.GetX(), WorldPosition.Inst.GetY(), rangeList);
        for (int i = 0; i < _myFleetsInfo.Count; i++)
        {
            // Type 4 actions are never shown, and a fleet shows only when its route passes within
            // 25 of the camera.
            if (_myFleetsInfo[i].GetBattleType() != 4 && rangeList[i] <= 25 && CheckFLeetShow(_myFleetsInfo[i]))
            {
                ShowFleet(_myFleetsInfo[i]);
            }
            else
            {
                HideFleet(_myFleetsInfo[i]);
            }
        }
        // 清理过期舰队
        CleanFleetsByVer();
        // 数据更新推送成功
        _needUpdate = false;
    }

    public void SetUpdate()
    {
        _needUpdate = true;
    }


    // 与向下更新均会用到
    private P_FleetAction_common _checkMidInfo;
    private long _checkTs;
    private void CheckOutTimeFLeets()
    {
        if (_myFleetsInfo.Count > 0)
        {
            _checkTs = TimeManager.ServerTimestamp;
            for (int i = 0; i < _myFleetsInfo.Count; i++)
            {
                _checkMidInfo = _myFleetsInfo[i];
                // Compared against server time: with an end time of 1000 and a server time of 1001
                // the fleet is removed.
                if (_checkMidInfo.GetEndTs() < _checkTs)
                {
                    DeleteFleet(_myFleetsInfo[i]);
                    RemoveMyFleetInfo(i);
                    // Steps back so the entry that shifted into index i is checked as well.
                    i--;
                }
            }
        }
    }
    float ftime = 0f;
    float deltaTimeValue = 0f;
    public void Update()
    {
        // 在线时检查舰队是否到时间了
        CheckOutTimeFLeets();
        // 获得最新消息
        if (WorldFleetInfo.Inst.CheckNeedUpdate(_fleetVer))
        {
            // 刷新信息
            _myFleetsInfo = WorldFleetInfo.Inst.GetFleetsInfo();
            RefreshStartEndPosList();
            // 更新ver
            _fleetVer = WorldFleetInfo.Inst.GetFleetUpdVer();
            // 置更新状态
            SetUpdate();
        }
        // 检查是否需要更新
        if (_needUpdate)
        {
            CheckShowAction();
        }
        ftime = Time.time;
        // Scales frame time to a 30 fps step: 0.033 s gives 1, and a 60 fps frame of about 0.0167
        // s gives about 0.5.
        deltaTimeValue = Time.deltaTime / 0.033f;
        // 按批次更新展示
        if (_fleets.Count > 0)
        {
            foreach (var item in _fleets)
            {
                item.Value.Update(ftime, deltaTimeValue);
            }
        }
    }

    /// <summary>对象池操作</summary>
    private Stack<_Fleet> _fleetPool = new Stack<_Fleet>();
    private Transform _poolRoot;
    /// <summary>
    /// Returned fleets have their ships cleared and move under the pool root without keeping their
    /// world position.
    /// </summary>
    private void ReduceFleet(_Fleet fleet)
    {
        fleet.CleanShip();
        fleet.transform.SetParent(_poolRoot, false);
        _fleetPool.Push(fleet);
    }

    private _Fleet GetFleet()
    {
        // An empty pool is refilled with three new fleets before the pop.
        if (_fleetPool.Count == 0)
        {
            SupplyFleet(3);
        }
        return _fleetPool.Pop();
    }

    private void SupplyFleet(int count)
    {
        for (int i = 0; i < count; i++)
        {
            _Fleet fleet = new _Fleet();
            var go = GameObject.Instantiate(_fleetMod);
            fleet.InitObj(go.GetComponent<ObjectGroup>());
            ReduceFleet(fleet);
        }
    }
    //------------------------debug-------------------
    bool _testActive = false;
}
