/*
 * Draws one fleet movement on the world map: a route line from a source planet to a target planet,
 * an optional target marker, and ship models that slide along the route over time. InitObj must
 * run first, because it caches the ship and effect roots and creates the route line that later
 * calls use. SetFleetInfo then stores the fleet packet and calls SetActionInfo, which converts
 * server timestamps to the local Time.time clock and sets the positions, line colour and marker.
 * The caller drives Update each frame; it turns and moves the ship between the start and reach
 * times and hides it once the end time has passed. Ship models are built only for the user's own
 * fleets and are kept in a list so CleanShip can destroy them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


using DG.Tweening;

public class _Fleet
{
    /// <summary>
    /// Version number stored by SetFleetInfo or SetVer and returned by Ver. Nothing in this class
    /// compares it.
    /// </summary>
    int _fleetVer;

    WorldVector2 _target;
    WorldVector2 _mainland;

    int _bid;
    Transform _ship;
    Transform _effect;

    _mapFleetLine _mapLine;
    P_FleetAction_common _fleetInfo;

    Vector3 pstart;
    Vector3 pend;
    /// <summary>
    /// These times are on the local Time.time clock, not server time. Update compares its time
    /// argument against them, so callers must pass a Time.time-based value.
    /// </summary>
    float _startTs;
    float _reachTs;
    float _endTs;

    /// <summary>
    /// Fraction of the route that the ship stops short of the target. It is never above 0.6.
    /// </summary>
    float _reachDs;

    ObjectGroup Obj;

    FleetLineType _lineColor;
    GameObject _arrow;

    public GameObject gameObject
    {
        // Returns null before InitObj has run. transform and name have no such guard and fail
        // instead.
        get { return (Obj == null ? null : Obj.gameObject); }
    }

    public Transform transform
    {
        get { return Obj.transform; }
    }

    public string name
    {
        get { return gameObject.name; }
    }

    public void InitObj(ObjectGroup obj)
    {
        Obj = obj;
        _ship = obj.Get<Transform>("ShipRoot");
        _effect = obj.Get<Transform>("EffectRoot");

        _mapLine = new _mapFleetLine();
        _mapLine.Init(obj.Get<Transform>("PlaneFleetLine").gameObject);
        
    }



    public int Ver()
    {
        return _fleetVer;
    }

    public void SetVer(int ver)
    {
        _fleetVer = ver;

    }

    //设置我代表目标和我方代表出发点的坐标.
    public void SetActionInfo(int tgt_cid, int src_cid, int bid, int battletype, int state,int uid)
    {
        _target = WorldPosition.PlanetId_to_WorldPos(tgt_cid);
        _mainland = WorldPosition.PlanetId_to_WorldPos(src_cid);

        _bid = bid;

        // Planet ids become world grid positions and then scene positions. The scene y becomes
        // Unity z at height 0.
        WorldVector2 v1 = WorldPosition.Inst.WorldPosToScenePos(_mainland);
        WorldVector2 v2 = WorldPosition.Inst.WorldPosToScenePos(_target);

        pstart = new Vector3(v1.x, 0, v1.y);
        pend = new Vector3(v2.x, 0, v2.y);

        // The fleet root sits at the start point, so the route line, ship and marker are all
        // placed as offsets from it.
        gameObject.transform.localPosition = pstart;

        long realTs = TimeManager.ServerTimestamp;

        // Server time is shifted onto the local clock. For example, with server now 1000, end 1030
        // and Time.time 50, _endTs is 80.
        _endTs = -realTs + _fleetInfo.GetEndTs() + Time.time;
        _startTs = _fleetInfo.GetStartTs() - realTs + Time.time;
        // The reach time keeps its server-side distance from the start time. For example, with
        // server start 1000 and reach 1020 and _startTs 50, _reachTs is 70.
        _reachTs = _fleetInfo.GetReachTs() - _fleetInfo.GetStartTs() + _startTs;
        // Battle types 91 to 99 stop further from the target. If the distance is 4 UNIT_SIZE, the
        // gap is 0.8/4 = 0.2, against 0.18/4 = 0.045 for other types. Both are capped at 0.6.
        if (battletype > 90 && battletype < 100)
        {
            _reachDs = Mathf.Min(0.8f * WorldConfig.UNIT_SIZE / Vector3.Distance(pend, pstart), 0.6f);
        }
        else
            _reachDs = Mathf.Min(0.18f * WorldConfig.UNIT_SIZE / Vector3.Distance(pend, pstart), 0.6f);

        // Ship visibility is decided again here from the end time, after the choice SetFleetInfo
        // made for battle type 5.
        if (_endTs > Time.time)
        {
            _ship.gameObject.SetActive(true);
        }
        else
        {
            _ship.gameObject.SetActive(false);
        }


        // The line colour is Friend for the user's own fleet and Group when the state matches the
        // player's ustate. Any other fleet gets Hostile.
        if (uid == User.Uid)
        {
           _lineColor=FleetLineType.Friend;
        }else if (state == Uinfo.Instance.Player.Info.ustate)
        {
           _lineColor= FleetLineType.Group;
        }
        else
            _lineColor= FleetLineType.Hostile;

        // The line runs from the local origin, which is the start point, to the target offset.
        v3End.Set(pend.x - pstart.x, 0, pend.z - pstart.z);
        v3Start.Set(0, 0, 0);
        _mapLine.SetLine(v3Start, v3End, _lineColor, 1);


        // The marker is shown only for fleets leaving the player's castle. One pooled object is
        // reused across calls and handed back to the pool when the fleet no longer qualifies.
        if (src_cid == Uinfo.Instance.Player.Info.castle_id)
        {
            if(_arrow==null)
            {
                _arrow = WorldObjPool.Inst.Get_PlanetEffect("Pfb_target_point");
            }
            _arrow.transform.SetParent(_effect);
            _arrow.transform.localPosition = pend - pstart;
        }
        else
        {
            if (_arrow != null)
            {
                WorldObjPool.Inst.Store_EffectObj("Pfb_target_point",_arrow);
                _arrow = null;
            }

        }
    }

    public void SetFleetInfo(P_FleetAction_common p, int ver)
    {
        _fleetVer = ver;
        _fleetInfo = p;
        // Battle type 5 hides the ship. SetActionInfo below can still show it again.
        if (_fleetInfo.GetBattleType() == 5)
        {
            DeleteShip();
        }
        else
        {
            _ship.gameObject.SetActive(true);
        }
        SetActionInfo(_fleetInfo.GetEndCid(), _fleetInfo.GetStartCid(), _fleetInfo.GetId(), _fleetInfo.GetBattleType(), _fleetInfo.GetState(),_fleetInfo.uid_atk);


        // Models already in _shipPfbs are not removed here. Call CleanShip before setting new info
        // on the same fleet, or the models pile up.
        if (p.uid_atk == User.Uid)
        {
            SetShipPfb_team(p.ship_ids);
        }
    }

    /// <summary>
    /// Every id goes to the Center slot, so this method shows at most one model.
    /// </summary>
    void SetShipPfb_single(string ship_ids)
        {
            int shipid;
            int decide;
            int team;
            List< int> shipToShow = new List<int> { 0, 0, 0 };
            GameObject build;
            foreach (var item in ship_ids.Split(','))
            {
                shipid = int.Parse(item);
                decide = Cfg.Ship.GetShipType(shipid);
                team = (int)CmdTeamId.Center;
                if (shipToShow[team] == 0)
                {
                    shipToShow[team] = shipid;
                }
                else
                {
                    // The comparison is strict, so on equal ship types the earlier id in the list
                    // is kept.
                    if (decide > Cfg.Ship.GetShipType(shipToShow[team]))
                    {
                        shipToShow[team] = shipid;
                    }

                }
            }


            int count = 0;
            for (int i = 0; i < shipToShow.Count; i++)
            {
                if (shipToShow[i] != 0)
                {
                    int id = (int)shipToShow[i];
                    build = Cfg.Ship.GetShipObject4Show(id, true);
                    build.transform.SetParent(_ship, false);
                    build.transform.localPosition = Vector3.zero;
                    build.transform.localScale = Vector3.one;
                    _shipPfbs.Add(build);
                    // The first model sits at the centre, the second at (3,0,-3), and any later
                    // ones at (-3,0,-3).
                    switch (count)
                    {
                        case 0:
                            break;
                        case 1:
                            build.transform.localPosition = new Vector3(3, 0, -3);
                            break;
                        default:
                            build.transform.localPosition = new Vector3(-3, 0, -3);
                            break;
                    }

                    count++;
                }
            }
        }



    /// <summary>
    /// Destroys every model created by the SetShipPfb methods and empties the list.
    /// </summary>
    public void CleanShip()
    {
        for (int i = 0; i < _shipPfbs.Count; i++)
        {
            UnityEngine.Object.Destroy(_shipPfbs[i]);
        }
        _shipPfbs.Clear();
    }

    void SetShipPfb_team(string ship_ids)
        {
            List<P_ShipInfo> useShip = Uinfo.Instance.ShipYard.UsedShips;
            Dictionary<int, P_ShipInfo> dicShip = new Dictionary<int, P_ShipInfo>();
            for (int i = 0; i < useShip.Count; i++)
            {
                // Dictionary.Add throws if UsedShips lists the same ship_id twice.
                dicShip.Add(useShip[i].ship_id, useShip[i]);
            }

            int shipid;
            int decide;
            int team;
            // There is one slot per team_id. A team_id outside 0 to 3 throws an index error.
            List<int> shipToShow = new List<int> { 0, 0, 0, 0 };
            GameObject build;
            foreach (var item in ship_ids.Split(','))
            {
                // int.Parse throws on an empty or non-numeric entry, such as the one left by a
                // trailing comma.
                shipid = int.Parse(item);
                // Ids that are not in the player's used ships are skipped.
                if (dicShip.ContainsKey(shipid))
                {
                    decide = Cfg.Ship.GetShipType(shipid);
                    team = (int)dicShip[shipid].team_id;
                    if (shipToShow[team] == 0)
                    {
                        shipToShow[team] = shipid;
                    }
                    else
                    {
                        if (decide > Cfg.Ship.GetShipType(shipToShow[team]))
                        {
                            shipToShow[team] = shipid;
                        }

                    }
                }
            }


            int count = 0;
            for (int i = 0; i < shipToShow.Count; i++)
            {
                if (shipToShow[i] != 0)
                {
                    int id = (int)shipToShow[i];
                    build = Cfg.Ship.GetShipObject4Show(id, true);
                    build.transform.SetParent(_ship, false);
                    build.transform.localPosition = Vector3.zero;
                    build.transform.localScale = Vector3.one;
                    _shipPfbs.Add(build);
                    switch (count)
                    {
                        case 0:
                            break;
                        case 1:
                            build.transform.localPosition = new Vector3(3, 0, -3);
                            break;
                        default:
                            build.transform.localPosition = new Vector3(-3, 0, -3);
                            break;
                    }

                    count++;
                }
            }
        }




    public P_FleetAction_common  GetFleetInfo()
    {
        return _fleetInfo;
    }

    public int GetBid()
    {
        return _bid;
    }


    public void DeleteShip()
    {
        _ship.gameObject.SetActive(false);
    }

    public void Delete()
    {
        // The object is detached and deactivated before Destroy, which only takes effect at the
        // end of the frame.
        transform.SetParent(null);
        gameObject.SetActive(false);
        DeleteShip();
        UnityEngine.Object.Destroy(gameObject);
    }

    Vector3 v3Start = new Vector3();
    Vector3 v3End = new Vector3();
    List<GameObject> _shipPfbs = new List<GameObject>();
    /// <summary>
    /// time must be on the Time.time clock used by SetActionInfo. deltaTimeValue is passed only to
    /// the route line.
    /// </summary>
    public  void Update(float time,float deltaTimeValue)
    {
        // Past the end time the ship is hidden and the method returns, so the route line no longer
        // gets FrameUpdate.
        if (time > _endTs)
        {
            DeleteShip();
            return;
        }

        if (_ship.gameObject.activeSelf)
        {
            // Turns the ship to face the target. The target's world position is the root position
            // plus the route offset.
            _ship.transform.LookAt(transform.position + pend - pstart);

            // Progress is clamped between 0 and 1 - _reachDs. For example, with start 50, reach 70
            // and time 60, progress is 0.5; if _reachDs is 0.6, the ship stops at 0.4 of the
            // route.
            _ship.transform.localPosition = (pend - pstart)
               * Math.Max(0, Mathf.Min(1 - _reachDs, ((time - _startTs) / (_reachTs - _startTs))));
        }
        
        _mapLine.FrameUpdate(deltaTimeValue);

    }
}
