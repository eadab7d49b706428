/*
 * Caches soldier counts per building position from the server and derives totals, a hiring check
 * and hourly growth from them. Refresh stores the response and runs the caller's callback. It then
 * pads the list so positions 21, 22 and 23 each have an entry, and broadcasts UpdateSoldierNum.
 * GetInfo is a linear search by position that the other methods rely on, so Refresh must have
 * completed first.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SoldierInfo : UniqueModule
{
    P_AllSoldiers _info;

    #region network
    public void Refresh(Action onFinish)
    {
        Rpc.Send<P_AllSoldiers>("getAllSoldiers", null, (data) =>
        {
            _info = data;
            // onFinish runs before Fill, so it sees the list exactly as received.
            if(onFinish != null)
                onFinish();
            //全图唯一建筑 填充缺失数据
            Fill();
            EventCenter.Instance.UpdateSoldierNum.Broadcast();
        }, true, false);
    }

    void Fill()
    {
        // With three or more entries no padding is done. Otherwise each of 21–23 that lacks an
        // entry gets one with a zero count, e.g. entries for 21 and 23 gain one for 22.
        if (_info.all_soldiers.Count >= 3) return;
        int buildingPos = 21;
        for (int i = 0; i < 3; i++)
        {
            if (GetInfo(buildingPos) == null)
            {
                _info.all_soldiers.Add(
                    new P_Soldier
                        {
                            building_pos = buildingPos,
                            soldier_count = 0
                        });
            }
            ++buildingPos;
        }
    }
    #endregion

    public P_Soldier GetInfo(int buildingPos)
    {
        P_Soldier ret = null;
        List<P_Soldier> list = _info.all_soldiers;
        for (int i = 0; i < list.Count; ++i)
        {
            P_Soldier solider = list[i];
            if (solider.building_pos == buildingPos)
            {
                ret = solider;
                break;
            }
        }
        return ret;
    }

    public int GetAllSoldierNum()
    {
        int num = 0;
        for (int i = 0; i < _info.all_soldiers.Count; i++)
        {
            // Reads one position per list entry, counting up from 21; after Fill that is 21, 22
            // and 23.
            num += GetInfo(21 + i).soldier_count;
        }
        return num;
    }

    public bool CanEmploySoilder(int buildingPos)
    {
        int curNum = Uinfo.Instance.Soldier.GetInfo(buildingPos).soldier_count;
        int curLV = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
        int cap = Cfg.RobotFactory.GetRobotCap(curLV);
        ProduceTeamInfo teamInfo = Uinfo.Instance.Produce.GetProduceTeam(buildingPos);
        cap += Cfg.RobotFactory.GetRobotCapByTeamNum(teamInfo.AddedProduceListNum);
        // Only a count above the cap blocks hiring; a count equal to the cap still returns true.
        if (curNum > cap) return false;
        return true;
    }

    /// <summary>
    /// 人口1小时增长
    /// </summary>
    /// <returns></returns>
    public long Get1hourCount()
    {
        int maxLV = 0;
        BuildingInfo module = Uinfo.Instance.Building;
        if (module.IsBuildingUnlock(21) && module.GetBuildingLv(21) > maxLV)
        {
            maxLV = module.GetBuildingLv(21);
        }
        if (module.IsBuildingUnlock(22) && module.GetBuildingLv(22) > maxLV)
        {
            maxLV = module.GetBuildingLv(22);
        }
        if (module.IsBuildingUnlock(23) && module.GetBuildingLv(23) > maxLV)
        {
            maxLV = module.GetBuildingLv(23);
        }
        var nMultiple = MainContext.Instance.GetModule<BuffInfo>().GetSoldierProduceSpeedBuff();
        // Uses the highest level among unlocked buildings 21–23, or 0 if none is unlocked. For
        // example, barr_speed 2.5 with a buff multiple of 1.2 gives ceil(2.5 × 1.2 × 60) = 180.
        int ret = Mathf.CeilToInt(Cfg.RobotFactory.GetData(maxLV).barr_speed * nMultiple * 60f);
        return ret;
    }
}
