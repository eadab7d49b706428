/*
 * Keeps the local list of the player's radars and applies the results of equip, upgrade, resolve
 * and unequip requests to those objects, updating ship attributes whenever a reply carries a ship.
 * extra_attr arrives as a JSON string and is parsed into _extraAttr whenever a radar is added or
 * changed; SortOrder depends on that parse. A ship_id of 0 marks an unequipped radar. Begin must
 * run before ResolveRadar or GetFreeRadarList, and Refresh must complete before any list query,
 * because _useRadarList is null until then. Callers fill _resolve before calling ResolveRadar.
 */
using System;
using System.Collections.Generic;
using System.Text;
using LitJson;

public class RadarInfo : UniqueModule
{
    /// <summary>
    /// Holds the list from the last Refresh, kept current by AddRadar and ResolveRadar.
    /// </summary>
    List<P_RadarInfo> _useRadarList; 																//已获得雷达单容器
    public List<P_RadarInfo> _resolve; 																//待分解雷达列表
    public List<P_RadarInfo> _freeRadar;
    StringBuilder _sb;

    #region 重要方法
    /*****************************刷新雷达舰船信息**********************************/
    public void Refresh(Action callback)
    {
        Rpc.Send<List<P_RadarInfo>>("getUserRadarList", null, data => {

            _useRadarList = data;
            foreach (var item in _useRadarList)
            {
                // LitJson parses the attribute string into name-to-value pairs.
                item._extraAttr = JsonMapper.ToObject<Dictionary<string,int> >(item.extra_attr);
            }

            //因为使用刷新时需要派发"雷达数量发生改变"事件，所以将派发放到这里

            EventCenter.Instance.RadarNumChange.Broadcast();
            if (callback != null)
                callback();

        });
    }

    #endregion

    #region Uniquemodel
    public override void Begin()
    {
        _resolve = new List<P_RadarInfo>(6);
        _freeRadar = new List<P_RadarInfo>(6);

        _sb = new StringBuilder();
    }
    #endregion

    #region 协议回调方法

    /*****************************舰船镶嵌|替换雷达*****************************************/
    public void PutRadarOnShip(P_RadarInfo equiped, P_RadarInfo check, int shipId, Action callback)
    {
        // check is the radar being fitted. equiped, if not null, is the radar it replaces, and it
        // is marked unequipped on success. ChangeShipRadar listeners run after the callback.
        Rpc.SendWithTouchBlocking("putRadarOnShip", Json.ToJsonString(check.id, shipId), (P_ShipAndRadar data) =>
        {
            //无论是否返回战列舰
            if (data.ship_info != null)
            {
                Uinfo.Instance.ShipYard.ModifyShipLocalAtrri(data.ship_info.ship_id, data.ship_info);
                EventCenter.Instance.ShipAttributeChanged.Broadcast();
            }
            check.ship_id = shipId;

            if (equiped != null)
                equiped.ship_id = 0;

            if (callback != null)
                callback();
            EventCenter.Instance.ChangeShipRadar.Broadcast();
        });
    }

    /*****************************升级雷达回调函数*****************************************/
    public void UpgradeRadar(P_RadarInfo info, Action callback)
    {
        Rpc.SendWithTouchBlocking("upgradeRadar", Json.ToJsonString(info.id), (P_ShipAndRadar data) =>
        {
            //可能返回船队船
            if (data.ship_info != null)
            {
                Uinfo.Instance.ShipYard.ModifyShipLocalAtrri(data.ship_info.ship_id, data.ship_info);
                EventCenter.Instance.ShipAttributeChanged.Broadcast();
            }

            // Level and attributes are copied into the caller's object, so every holder of that
            // instance sees the upgrade. The attribute dictionary is rebuilt from the new string.
            info.upgrade_lv = data.radar_info.upgrade_lv;
            info.extra_attr = data.radar_info.extra_attr;
            info._extraAttr = JsonMapper.ToObject<Dictionary<string,int>>(info.extra_attr);

            if (callback != null)
                callback();

            EventCenter.Instance.RadarUpgrade.Broadcast();
        });
    }

    /*******************************分解雷达回调函数*************************************/
    public void ResolveRadar(Action<P_ResolveReward> callback)
    {
        // Clears the reused builder and then joins the ids: radars 5, 9 and 12 give "5,9,12".
        // _resolve must hold at least one radar.
        _sb.Length = 0;
        _sb.Append(_resolve[0].id);
        // Resolved radars are removed from the local lists before the request is sent, and
        // _resolve is emptied afterwards.
        _useRadarList.Remove(_resolve[0]);
        _freeRadar.Remove(_resolve[0]);
        for (int i = 1; i < _resolve.Count; i++)
        {
            _sb.Append(',');
            _sb.Append(_resolve[i].id);
            _useRadarList.Remove(_resolve[i]);
            _freeRadar.Remove(_resolve[i]);
        }
        _resolve.Clear();

        Rpc.SendWithTouchBlocking("resolveRadar", Json.ToJsonString(_sb.ToString()), (P_ResolveReward data) =>
        {

            if (!string.IsNullOrEmpty(data.get_items))
            {
                // Item rewards are added here. Radar rewards were already buffered in Temp by
                // P_ResolveReward.OnToObject during deserialization.
                Uinfo.Instance.AddItem(data.get_items, true, false);
            }

            EventCenter.Instance.RadarNumChange.Broadcast();
            if (callback != null)
                callback(data);
        });
    }

    /***************************拆下雷达**************************************/
    public void TakeRadarFromShip(P_RadarInfo equiped, Action callback)
    {

        Rpc.SendWithTouchBlocking("takeRadarFromShip", Json.ToJsonString(equiped.id), (P_ShipAndRadar data) =>
        {

            // 无论是否下载战列舰
            if (data.ship_info != null)
            {
                Uinfo.Instance.ShipYard.ModifyShipLocalAtrri(data.ship_info.ship_id, data.ship_info);
                EventCenter.Instance.ShipAttributeChanged.Broadcast();
            }
            equiped.ship_id = 0;

            if (callback != null)
                callback();

            EventCenter.Instance.ChangeShipRadar.Broadcast();
        });
    }
    #endregion

    #region other

    public void AddRadar(int radar_id)
    {
        // Takes the radar buffered by a reward reply; if none is buffered under that id, the full
        // list is refetched instead.
        P_RadarInfo radar = Uinfo.Instance.Temp.PopRadarInfo(radar_id);
        if (radar != null)
        {
            radar._extraAttr = JsonMapper.ToObject<Dictionary<string,int>>(radar.extra_attr);
            _useRadarList.Add(radar);
            EventCenter.Instance.RadarNumChange.Broadcast();
        }
        else
        {
            Refresh(null);
        }
    }
    //返回雷达列表,本地数据
    public List<P_RadarInfo> GetRadarList()
    {
        return _useRadarList;
    }
    //返回分解雷达列表，自建
    public List<P_RadarInfo> GetFreeRadarList()
    {
        // Rebuilds the shared list on every call, keeping radars whose ship_id is not a ship
        // according to GLobal.IsShip. References returned earlier see the new contents.
        _freeRadar.Clear();
        foreach (P_RadarInfo item in _useRadarList)
        {
            if (!GLobal.IsShip(item.ship_id))
                _freeRadar.Add(item);
        }
        return _freeRadar;
    }

    public P_RadarInfo GetShipRadarInfo(int shipId)
    {
        foreach (P_RadarInfo item in _useRadarList)
        {
            // shipId 0 never matches, so an empty slot returns null rather than the first
            // unequipped radar.
            if (item.ship_id == shipId && shipId !=0)
                return item;
        }
        return null;
    }

    public P_RadarInfo GetRadarInfoById(int radarId)
    {
        foreach (P_RadarInfo item in _useRadarList)
        {
            if (item.id == radarId && radarId !=0)
                return item;
        }
        return null;
    }

    /// <summary>
    /// 判断radarid是否已经装备上
    /// </summary>
    /// <param name="radarId"></param>
    /// <returns></returns>
    public bool IsUsed(int radarId)
    {
        // Matches on radar_id, not on the instance id, so when several radars share a radar_id
        // only the first one decides. An unknown radar_id throws.
        for (int i = 0; i < _useRadarList.Count; i++)
        {
            if (_useRadarList[i].radar_id == radarId)
            {
                return _useRadarList[i].ship_id != 0;
            }
        }
        throw new System.Exception("no this radar id:" + radarId);
    }

    public void SortOrder()
    {
        _useRadarList.Sort((a, b) =>
        {
            return a.id - b.id;
        });

        // The final order is ascending quality from Cfg.Radar, then ascending count of extra
        // attributes. Every radar's _extraAttr must already be parsed.
        _useRadarList.Sort((a, b) =>
        {
            int aQuailty = Cfg.Radar.GetQuailty(a.radar_id);
            int bQuailty = Cfg.Radar.GetQuailty(b.radar_id);

            if (aQuailty == bQuailty)
                return a._extraAttr.Count - b._extraAttr.Count;
            return aQuailty - bQuailty;
        });
    }
    #endregion

}
