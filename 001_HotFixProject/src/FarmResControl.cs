/*
 * Keeps the player's farm resource list in sync with the server and places each resource on a free
 * map cell around the player's castle, broadcasting show and remove events for the world view.
 * GetUserFarmRes fetches the full list, stamps each entry with a new version number, merges it
 * into _resList, and drops entries the response no longer carries. ResetPosList builds the
 * candidate cells from the castle position, asks the server which of them are occupied, and
 * reassigns every resource; SetPosition later patches a single cell. Init must run first, because
 * it fills the static offset table and hooks the move, push and per-second timer events that
 * trigger refreshes. New entries are placed only after GotoActived, and no broadcasts are sent
 * before then.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class FarmResControl : UniqueModule
{
    /// <summary>
    /// Incremented on every server response; any entry whose ver differs after the merge was
    /// missing from that response.
    /// </summary>
    private int version;
    private long refresh_ts; //下一次刷新的时间
    /// <summary>
    /// Values stored in _enablePos: CODE_EMPTY marks a free candidate cell, CODE_RES a cell holding
    /// a resource, and CODE_PLANET a cell occupied by a world unit.
    /// </summary>
    private static int CODE_EMPTY = 0;
    private static int CODE_PLANET = 10;
    private static int CODE_RES = 1;
    private bool _isActived;
    private Dictionary<int, P_FarmRes> _resList = new Dictionary<int, P_FarmRes>();
    /// <summary>
    /// Maps a candidate cell's planet id to one of the CODE_ states; the only keys are cells around
    /// the castle that lie inside the player's area.
    /// </summary>
    private Dictionary<int, int> _enablePos = new Dictionary<int, int>();
    /// <summary>
    /// Reverse lookup from an occupied cell to a resource id, kept in step with each resource's
    /// planet_id.
    /// </summary>
    private Dictionary<int, int> _planetIdtoResId = new Dictionary<int, int>();
    /// <summary>
    /// Candidate cells in _posDelta order; SetResPosition scans this list circularly.
    /// </summary>
    private List<int> _posIndex = new List<int>();
    private P_FarmRes _resultRes;
    /// <summary>
    /// Scratch fields reused by SetResPosition in place of locals.
    /// </summary>
    private P_FarmRes res;
    private int resPosStart;
    private int resPosIndex;
    private int planetId;
    /// <summary>
    /// Parallel scratch lists for CheckOutTimeRes, where the same index holds a stale resource id
    /// and its cell.
    /// </summary>
    private List<int> _midResIdList = new List<int>();
    private List<int> _midResPosList = new List<int>();
    /// <summary>
    /// Cell offsets from the castle, nearest first: the eight adjacent cells, then cells two steps
    /// out, then cells three steps out.
    /// </summary>
    private static List<WorldVector2> _posDelta;

    public void GotoActived()
    {
        // Until this runs, new resources are stored without a cell and no world broadcasts are
        // sent.
        _isActived = true;
    }

    /// <summary>
    /// The out parameter shadows the _resultRes field, so the field is left untouched; the lookup
    /// goes by cell, not by resource id.
    /// </summary>
    public bool TryGetResInfo(int planet_id, out P_FarmRes _resultRes)
    {
        int resid;
        if (_planetIdtoResId.TryGetValue(planet_id, out resid))
        {
            _resultRes = _resList[resid];
            return true;
        }

        _resultRes = null;
        return false;
    }

    public void Init(Action callback)
    {
        _isActived = false;
        _posDelta = new List<WorldVector2>()
        {
            new WorldVector2(1, -1),
            new WorldVector2(-1, 1),
            new WorldVector2(0, -1),
            new WorldVector2(0, 1),
            new WorldVector2(1, 0),
            new WorldVector2(-1, 0),
            new WorldVector2(1, 1),
            new WorldVector2(-1, -1),
            new WorldVector2(0, -2),
            new WorldVector2(1, -2),
            new WorldVector2(2, -2),
            new WorldVector2(2, -1),
            new WorldVector2(2, 0),
            new WorldVector2(-2, 0),
            new WorldVector2(-2, 1),
            new WorldVector2(-2, 2),
            new WorldVector2(-1, 2),
            new WorldVector2(0, 2),
            new WorldVector2(-1, -2),
            new WorldVector2(1, 2),
            new WorldVector2(-2, -1),
            new WorldVector2(2, 1),
            new WorldVector2(-2, -2),
            new WorldVector2(2, 2),
            new WorldVector2(3, -3),
            new WorldVector2(2, -3),
            new WorldVector2(3, -2),
            new WorldVector2(3, -1),
            new WorldVector2(1, -3),
            new WorldVector2(-3, 3),
            new WorldVector2(-3, 2),
            new WorldVector2(-2, 3),
            new WorldVector2(-1, 3),
            new WorldVector2(-3, 1),
            new WorldVector2(-3, 0),
            new WorldVector2(0, 3),
            new WorldVector2(0, -3),
            new WorldVector2(3, 0),
            new WorldVector2(-3, -1),
            new WorldVector2(1, 3),
            new WorldVector2(-1, -3),
            new WorldVector2(3, 1),
        };
        RefreshUpdate(callback);

        // A planet move that reports state 1 rebuilds the candidate cells, since they are laid out
        // relative to the castle position.
        EventCenter.Instance.MovePlanet.AddListener((data, data2) =>
        {
            if (data2.state == 1)
            {
                ResetPosList();
            }
        });

        EventCenter.Instance.Push.AddListener((code, data) =>
        {
            if (code == 2054)
            {
                RefreshUpdate(null);
            }
        });

        TimeManager.Instance.TimePassSecond += (time) =>
        {
            // A refresh_ts of 0 means no entry in the last response had a refresh time, so the
            // timer does nothing until a later response sets one.
            if (refresh_ts > 0)
            {
                int leftTime = (int)(refresh_ts - time);
                if (leftTime <= 0)
                {
                    RefreshUpdate(null);
                }
            }
        };
    }

    public Dictionary<int, P_FarmRes> GetResList()
    {
        return _resList;
    }

    public P_FarmRes GetResInfo(int id)
    {
        // TryGetValue sets the shared _resultRes field to null when the id is absent, so a missing
        // id returns null.
        _resList.TryGetValue(id, out _resultRes);
        return _resultRes;
    }

    public void RefreshId(int id, Action<P_FarmRes> callback = null)
    {
        // Refetches the whole list; the callback runs only if the id survives the refresh and is
        // never called otherwise.
        GetUserFarmRes(() =>
        {
            if (callback != null && _resList.TryGetValue(id, out _resultRes))
            {
                callback(_resultRes);
            }
        });
    }

    /// <summary>
    /// 检测视角是否在主城附近
    /// </summary>
    public bool CheckWorldNeedUpdate()
    {
        // True only when the view is less than 7 cells from the castle on both axes. For a castle
        // at (12,34), a view at (18,30) gives differences of 6 and 4, so true; a view at (19,34)
        // gives 7, so false.
        bool isUpdate = false;
        WorldVector2 basePos = WorldPosition.PlanetId_to_WorldPos(Uinfo.Instance.Player.Info.castle_id);
        if (Mathf.Abs(WorldPosition.Inst.Position().x - basePos.x) < 7 && Mathf.Abs(WorldPosition.Inst.Position().y - basePos.y) < 7)
        {
            isUpdate = true;
        }
        return isUpdate;
    }


    /// <summary>
    /// 更新远端的资源
    /// </summary>
    public void RefreshUpdate(Action callback)
    {
        // Wraps the optional callback so that GetUserFarmRes, which invokes its callback with no
        // null check, always gets an action.
        GetUserFarmRes(() =>
        {
            if (callback != null)
            {
                callback();
            }
        });
    }


    /// <summary>
    /// The second broadcast argument is 1 to show a resource at the cell and 0 to remove it; both
    /// calls do nothing before GotoActived.
    /// </summary>
    private void CallWorldUpdatePos(int planet_id)
    {
        if (_isActived)
        {
            EventCenter.Instance.WorldUpdatePosition_farmRes.Broadcast(planet_id, 1);
        }
    }

    private void CallWorldRemovePos(int planet_id)
    {
        if (_isActived)
        {
            EventCenter.Instance.WorldUpdatePosition_farmRes.Broadcast(planet_id, 0);
        }
    }

    public void CallWorldUpdateAllFarmRes()
    {
        foreach (var pos in _planetIdtoResId)
        {
            CallWorldUpdatePos(pos.Key);
        }
    }

    public void CallWorldRemoveAllFarmRes()
    {
        foreach (var pos in _planetIdtoResId)
        {
            CallWorldRemovePos(pos.Key);
        }
    }

    /// <summary>
    /// 检查本次更新没有的资源
    /// </summary>
    private void CheckOutTimeRes()
    {
        // Stale entries are collected first, because removing from _resList inside its own foreach
        // would throw.
        _midResIdList.Clear();
        _midResPosList.Clear();
        foreach (var pair in _resList)
        {
            // Entries absent from the latest response, and existing entries that the response
            // skipped because of status 2, keep the older version and are removed here.
            if (pair.Value.ver != version)
            {
                _midResIdList.Add(pair.Key);
                _midResPosList.Add(pair.Value.planet_id);
            }
        }

        for (int i = 0; i < _midResPosList.Count; i++)
        {
            _resList.Remove(_midResIdList[i]);
            _planetIdtoResId.Remove(_midResPosList[i]);
            // The freed cell returns to CODE_EMPTY so later placements can reuse it.
            _enablePos[_midResPosList[i]] = CODE_EMPTY;
            CallWorldRemovePos(_midResPosList[i]);
        }
    }

    /// <summary>
    /// 获取资源列表
    /// </summary>
    private void GetUserFarmRes(Action callback)
    {
        Rpc.Send<List<P_FarmRes>>("getUserTerrain", (string)null, (data) =>
        {
            // A fresh version per response is what lets CheckOutTimeRes find entries the response
            // no longer lists.
            version++;
            refresh_ts = 0;
            P_FarmRes resInfo;
            int resId;
            for (int i = 0; i < data.Count; i++)
            {
                resInfo = data[i];
                resId = resInfo.id;
                resInfo.ver = version;
                // -1 marks an entry with no cell yet; changed entries below copy the old planet_id
                // over it.
                resInfo.planet_id = -1;

                // Keeps the smallest refresh time across all entries that have one for the timer in Init.
                if (resInfo.refresh_ts > 0 && (refresh_ts == 0 || refresh_ts > resInfo.refresh_ts))
                {
                    // For refresh times of 500, 0 and 300, the loop keeps 500, skips 0, then
                    // lowers the value to 300.
                    refresh_ts = resInfo.refresh_ts;
                }

                if (_resList.ContainsKey(resId))
                {
                    // An unchanged entry keeps the old object, and with it the old cell, and only
                    // has its version bumped.
                    if (resInfo.IsSame(_resList[resId]))
                    {
                        _resList[resId].ver = version;
                        continue;
                    }

                    // A changed entry with status 2 is not stored, so the old entry keeps its old
                    // version and CheckOutTimeRes removes it.
                    if (resInfo.status == 2)
                    {
                        continue;
                    }

                    // The replacement inherits the old cell, so its position on the map does not
                    // change.
                    resInfo.planet_id = _resList[resId].planet_id;
                    _resList[resId] = resInfo;
                    CallWorldUpdatePos(resInfo.planet_id);
                }
                else
                {
                    if (resInfo.status == 2)
                    {
                        continue;
                    }

                    _resList.Add(resId, resInfo);
                    // Before activation the entry stays at planet_id -1; ResetPosList places it
                    // later through RefreshAllResPos.
                    if (!_isActived)
                    {
                        continue;
                    }

                    SetResPosition(resInfo.id);
                    // SetResPosition leaves planet_id at 0 when no cell is free, so nothing is
                    // broadcast in that case.
                    if (resInfo.planet_id > 0)
                    {
                        CallWorldUpdatePos(resInfo.planet_id);
                    }
                }
            }

            // This must follow the merge loop, since it relies on every kept entry already
            // carrying the new version.
            CheckOutTimeRes();

            callback();
        }, true, false, 0);
    }

    /// <summary>
    /// Drops the resource's current mapping, then takes the first CODE_EMPTY cell in _posIndex,
    /// starting at (id * resid) % 5 and wrapping around. For example, id 7 and resid 3 give a start
    /// of 1, so with 10 cells it checks indices 1 to 9 and then 0. If no cell is free, planet_id
    /// stays 0 and no mapping is added; callers set the old cell's state themselves.
    /// </summary>
    private void SetResPosition(int resid)
    {
        res = _resList[resid];
        if (_planetIdtoResId.ContainsKey(res.planet_id))
        {
            _planetIdtoResId.Remove(res.planet_id);
        }

        res.planet_id = 0;

        resPosStart = (res.id * res.resid) % 5;
        for (int i = 0; i < _posIndex.Count; i++)
        {
            resPosIndex = resPosStart + i;
            if (resPosIndex >= _posIndex.Count)
            {
                resPosIndex -= _posIndex.Count;
            }
            planetId = _posIndex[resPosIndex];

            if (_enablePos[planetId] == CODE_EMPTY)
            {
                res.planet_id = planetId;
                _enablePos[planetId] = CODE_RES;
                _planetIdtoResId.Add(planetId, resid);
                return;
            }
        }
    }

    /// <summary>
    /// Reassigns the resources in dictionary order, so earlier entries get first pick of the free
    /// cells.
    /// </summary>
    private void RefreshAllResPos()
    {
        foreach (var res in _resList)
        {
            SetResPosition(res.Key);
        }
    }

    /// <summary>
    /// 重设位置列表
    /// </summary>
    public void ResetPosList()
    {
        // Removal broadcasts must go out before the maps are cleared, because they iterate
        // _planetIdtoResId.
        CallWorldRemoveAllFarmRes();
        _planetIdtoResId.Clear();
        _enablePos.Clear();
        _posIndex.Clear();

        int planetId = Uinfo.Instance.Player.Info.castle_id;
        WorldVector2 basePos = WorldPosition.PlanetId_to_WorldPos(planetId);

        int x, y;
        int areaIndex = WorldPosition.Inst.GetPlayerAreaIndex();
        WorldVector2 delta;
        WorldVector2 nearPos;
        int nearPosId;
        string ids = "";
        // Keeps only offsets whose cell lies in the player's area, and each surviving cell starts
        // as CODE_EMPTY.
        for (int i = 0; i < _posDelta.Count; i++)
        {
            delta = _posDelta[i];
            x = (int)(basePos.x + delta.x);
            y = (int)(basePos.y + delta.y);
            nearPos = new WorldVector2(x, y);
            nearPosId = nearPos.ToPlanetID();
            if (WorldPositionCul.GetAreaIndex(nearPos.ToFloat()) != areaIndex)
            {
                continue;
            }

            _enablePos.Add(nearPosId, CODE_EMPTY);
            _posIndex.Add(nearPosId);
            // Each new id is placed in front, so the comma-separated list ends up in reverse
            // offset order.
            if (string.IsNullOrEmpty(ids))
            {
                ids = nearPosId.ToString();
            }
            else
            {
                ids = nearPosId + "," + ids;
            }
        }

        // The reply marks occupied candidate cells as CODE_PLANET, and a unit spanning several
        // cells marks each of its cells that is a candidate. Every resource is then removed,
        // reassigned and broadcast again.
        WorldNetwork.Inst.std_getLocalMapByPos(ids, false, (data, data2) =>
        {
            foreach (P_WorldUnitInfo planetInfo in data)
            {
                if (planetInfo.GetPositionCount() == 1)
                {
                    if (_enablePos.ContainsKey(planetInfo.planet_id))
                    {
                        _enablePos[planetInfo.planet_id] = CODE_PLANET;
                    }
                }
                else
                {
                    List<WorldVector2> positions = planetInfo.GetPositions();

                    for (int i = 0; i < positions.Count; i++)
                    {
                        int posId = positions[i].ToPlanetID();
                        if (_enablePos.ContainsKey(posId))
                        {
                            _enablePos[posId] = CODE_PLANET;
                        }
                    }
                }
            }
            CallWorldRemoveAllFarmRes();
            RefreshAllResPos();
            CallWorldUpdateAllFarmRes();
        });
    }

    /// <summary>
    /// 检测是否在附近的位置列表
    /// </summary>
    public bool CheckInEnablePos(int planetId)
    {
        // True for any candidate cell, whatever its current state.
        return _enablePos.ContainsKey(planetId);
    }

    /// <summary>
    /// 设置一个位置的状态
    /// </summary>
    public void SetPosition(int planet_id, bool exist, bool updateObj)
    {
        if (_enablePos.ContainsKey(planet_id))
        {
            if (exist)
            {
                // Marking the cell CODE_PLANET first stops SetResPosition from picking the same
                // cell again, so a resource sitting there moves elsewhere.
                _enablePos[planet_id] = CODE_PLANET;
                if (_planetIdtoResId.ContainsKey(planet_id))
                {
                    int resId = _planetIdtoResId[planet_id];
                    CallWorldRemovePos(planet_id);
                    SetResPosition(resId);
                    // The new cell is broadcast only when updateObj is set and a free cell was
                    // found.
                    if (updateObj && _resList[resId].planet_id > 0)
                    {
                        CallWorldUpdatePos(_resList[resId].planet_id);
                    }
                }
            }
            else if (_enablePos[planet_id] != CODE_RES)
            {
                // A cell holding a resource keeps CODE_RES when a unit leaves it; only other
                // states are reset to empty.
                _enablePos[planet_id] = CODE_EMPTY;
            }
        }
    }

    public void Debug()
    {
        JDDebug.Dump(_planetIdtoResId, "FarmRes _planetIdtoResId ");
        foreach (var resInfo in _resList)
        {
            JDDebug.Dump(resInfo.Value, "FarmRes " + resInfo.Key);
        }
    }
}
