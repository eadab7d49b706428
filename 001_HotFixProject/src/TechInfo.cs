/*
 * Caches the player's tech research records and derives from them which techs can be researched,
 * their sort priority, and the current or next level for each tech type. Refresh replaces _info
 * from the server. Every query scans that list, so Refresh must have run first. Config comes from
 * Cfg.Tech and the tech lab level from the building module.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class TechInfo : UniqueModule
{
    /// <summary>
    /// Reused result buffer of GetAllUnlockTech. Each call clears it, so a list returned earlier is
    /// changed by the next call.
    /// </summary>
    private readonly List<cfg_tech> _unlockTech = new List<cfg_tech>(32);
    private List<P_Tech> _info;

    public void Refresh(Action callback)
    {
        Rpc.SendWithTouchBlocking<P_TechResearched>("getTechResearchInfo", null, (data) =>
         {
             _info = data.u_tech;
             if (callback != null)
                 callback();
         });
    }

    public List<P_Tech> GetList()
    {
        return _info;
    }

    public bool HasFinished(int tid)
    {
        // A tech counts only when a record with that tid has finished == 1; no record means not
        // finished.
        for (int i = 0, count = _info.Count; i < count; i++)
        {
            P_Tech p = _info[i];
            if (p.tid == tid && p.finished == 1)
                return true;
        }
        return false;
    }

    public bool HasFinishedTechs(string tidString)
    {
        // Prerequisites are separated by '|' and all must be finished, so "101|205" needs both.
        // Because of int.Parse, no part may be empty.
        string[] strArr = tidString.Split('|');
        foreach (var str in strArr)
        {
            var tid = int.Parse(str);
            if (!HasFinished(tid))
                return false;
        }

        return true;
    }

    public List<cfg_tech> GetAllUnlockTech()
    {
        _unlockTech.Clear();
        // With the lab locked, the cleared buffer is returned empty.
        if (!Uinfo.Instance.Building.IsBuildingUnlock((int)BuildType.TechLab))
        {
            return _unlockTech;
        }
        int _currentTechLabLv = Uinfo.Instance.Building.GetBuildingLv((int)BuildType.TechLab);
        var dicCfg = Cfg.Tech.GetAllData();
        foreach (var cfg in dicCfg.Values)
        {
            if (cfg.blvneed2 <= _currentTechLabLv)
                _unlockTech.Add(cfg);
        }
        int i = _unlockTech.Count;
        // Walks backwards so RemoveAt does not shift entries not yet visited. It removes techs
        // already finished and those whose prerequisites are not all finished.
        while (--i >= 0)
        {
            cfg_tech techCfg = _unlockTech[i];
            bool hasFinished = HasFinished(techCfg.tid);
            if (hasFinished)
            {
                _unlockTech.RemoveAt(i);
                continue;
            }
            bool unlocked = true;
            if (!string.IsNullOrEmpty(techCfg.tidneed))
            {
                unlocked = HasFinishedTechs(techCfg.tidneed);
            }
            if (!unlocked)
            {
                _unlockTech.RemoveAt(i);
            }
        }
        return _unlockTech;
    }

    public List<cfg_tech> SetPriorOrder(List<cfg_tech> techList)
    {
        foreach (cfg_tech p in techList)
        {
            // Writes order onto the config objects themselves and returns the same list. A tech
            // being researched (step > 0) gets 1, an unstarted level-1 tech gets 2, and any other
            // unstarted tech gets 3.
            if (GetCurrentStep(p.tid) == 0 && p.tlv == 1)
                p.order = 2; // 首冲状态，2的优先级排在前面
            else if (GetCurrentStep(p.tid) > 0)
                p.order = 1; //正在研究且目前可研究的优先级最高
            else if (GetCurrentStep(p.tid) == 0)
                p.order = 3;  //等级最低顺序
        }
        return techList;
    }

    public int GetSecondKey(int tid, int order)
    {
        if (order == 1)
        {
            // Negating the timestamp gives more recent research a smaller key; other orders use
            // tid as the key.
            int key = (-GetCurrentTs(tid));
            return key;
        }
        else
        {
            return tid;
        }
    }
    public int GetCurrentStep(int tid)
    {
        for (int i = 0; i < _info.Count; i++)
        {
            P_Tech obj = _info[i];
            if (obj.tid == tid)
                return obj.tstep;
        }
        return 0;
    }
    public int GetCurrentTs(int tid)
    {
        for (int i = 0; i < _info.Count; i++)
        {
            P_Tech obj = _info[i];
            if (obj.tid == tid)
                return (int)obj.ts;
        }
        return 0;
    }
    public P_Tech Find(int tid)
    {
        for (int i = _info.Count, j = 0; j < i; j++)
        {
            P_Tech p = _info[j];
            if (p.tid == tid)
                return p;
        }
        return null;
    }
    public void AddTech(P_Tech tech)
    {
        // Appends without checking for an existing record with the same tid.
        _info.Add(tech);
    }
    public P_Tech GetCurrentTech(int ttype)
    {
        P_Tech _unchecked = null;
        int max = 0;
        for (int i = 0; i < _info.Count; i++)
        {
            P_Tech p = _info[i];
            // Picks the finished record of that type with the highest tid. Because max starts at
            // 0, tids of 0 or less are never picked; null means none of that type is finished.
            if (ttype == Cfg.Tech.GetTechType(p.tid) && p.tid > max && p.finished == 1)
            {
                max = p.tid;
                _unchecked = p;
                
            }
        }
        return _unchecked;
    }
    public P_Tech GetNextLvTech(int ttype)
    {
        P_Tech _unchecked = null;
        int max = 0;
        for (int i = 0; i < _info.Count; i++)
        {
            P_Tech p = _info[i];
            if (ttype == Cfg.Tech.GetTechType(p.tid) && p.tid > max)
            {
                max = p.tid;
                _unchecked = p;
            }
        }
        if (_unchecked != null)
        {
            // A finished highest record means the next tid is offered if config has it. If 305 is
            // finished and 306 is configured, the result has tid 306 with finished and tstep 0;
            // otherwise it keeps tid 305 and stays finished.
            if (_unchecked.finished == 1)
            {
                _unchecked = _unchecked.Clone();
                _unchecked.tid++;
                if (!Cfg.Tech.IsTechExist(_unchecked.tid))
                    _unchecked.tid--;
                else
                {
                    _unchecked.finished = 0;
                    _unchecked.tstep = 0;
                }
            }
        }
        // With no record of that type, a fresh unstarted record for the type's base tech is
        // returned.
        return _unchecked ?? (new P_Tech() { finished = 0, tstep = 0, tid = Cfg.Tech.GetBaseTech(ttype) });
    }

    public bool IsUnlock(int tid)
    {
        var currentTehcLabLv = Uinfo.Instance.Building.GetBuildingLv((int)BuildType.TechLab);
        var unlocked = true;

        var cfg = Cfg.Tech.GetTechData(tid);
        if (!string.IsNullOrEmpty(cfg.tidneed))
        {
            unlocked = HasFinishedTechs(cfg.tidneed);
        }

        // Both checks must pass: all prerequisites finished and lab level at least blvneed2.
        if (currentTehcLabLv >= cfg.blvneed2)
            return unlocked;

        return false;
    }

    public int GetCurrentTechLv(int ttype)
    {
        P_Tech tech = GetCurrentTech(ttype);
        // Returns 0 when no tech of that type is finished.
        if (tech != null)
            return Cfg.Tech.GetTechLv(tech.tid);
        return 0;
    }
}
