/*
 * Tracks the group battles the server reports as joinable, and whether the central map area is
 * unlocked. Each search reply replaces the battle list and schedules one expiry event per battle.
 * When a battle expires, every battle on that planet is dropped and the quick-button view, if
 * present, is redrawn. GetPid walks the list round-robin.
 */
using System;
using System.Collections.Generic;

public class QuickButtonsInfo : UniqueModule
{
    #region data
    public List<P_WorldUnitInfo_sim> EnableGroupBattle = new List<P_WorldUnitInfo_sim>();
    /// <summary>
    /// Index of the next battle that GetPid returns.
    /// </summary>
    private int battlePt;
    public bool IsCenterUniverseOpen;
    #endregion
    #region func
    public void SearchEnableGroupBattle(Action callback)
    {
        Action<List<P_WorldUnitInfo_sim>> r = info =>
        {
            EnableGroupBattle.Clear();
            EnableGroupBattle.AddRange(info);
            for (int i = 0, iLen = EnableGroupBattle.Count; i < iLen; i++)
            {
                P_WorldUnitInfo_sim battle = EnableGroupBattle[i];
                // Expiry is scheduled at absolute server time: left_ts 30 at server timestamp 5000
                // expires at 5030. Events from earlier searches are not cancelled; they act only
                // if their battle is still listed.
                UpdateManager.Instance.AddEvent(battle.left_ts + TimeManager.ServerTimestamp, () =>
                {
                    if (EnableGroupBattle.Contains(battle))
                    {//必须检查，否则在QuickButtonsWorld刷新页面而由SearchEnableGroupBattle触发回调时，
                        //这段回调移除了敌人，又会触发RefreshNub，这时候页面又是OK的，但是后续执行
                        //的RefreshTotal函数就会因为空指针异常而终止执行。
                        //必须考虑同一星球的双团战斗的情况下，这样才可以无重复地，边界正确地刷新资源闪烁区域
                        for (int j = EnableGroupBattle.Count - 1; j >= 0; j--)
                        {
                            // Iterating backward keeps each removal from shifting entries that
                            // have not been visited yet.
                            P_WorldUnitInfo_sim eachBattle = EnableGroupBattle[j];
                            if (eachBattle.planet_id == battle.planet_id)
                                EnableGroupBattle.Remove(eachBattle);
                        }
                        if (_QuickButtonsWorld.Instance != null)
                        {
                            _QuickButtonsWorld.Instance.FreshNubBattle();
                            _QuickButtonsWorld.Instance.FreshNubTotal();
                        }
                    }
                });
            }
            if (callback != null)
                callback();
        };
        Rpc.SendWithTouchBlocking("searchEnableGroupBattle", null, r);
    }

    public void CheckCenterUniverse(Action callback)
    {
        // Once the area is known to be open, the callback runs immediately without a request. The
        // callback must not be null, either here or in the reply.
        if (IsCenterUniverseOpen)
        {

            callback();
            return;
        }
        Rpc.SendWithTouchBlocking("getUnlockMapPosStr", Json.ToJsonString(), (string str) =>
        {
            // The reply is a comma-separated list of unlocked area indices, such as "3,7,12".
            // int.Parse throws on any non-numeric entry.
            string[] tags = str.Split(',');
            foreach (string tag in tags)
            {
                int index = int.Parse(tag);
                if (index == WorldConfig.CENTER_AREA_INDEX)
                {
                    IsCenterUniverseOpen = true;
                    break;
                }
            }
            callback();
        });

    }
    public void OnBattlePush(int opcode, string msg, Action callback)
    {
        switch (opcode)
        {
            case 2026:
                SearchEnableGroupBattle(callback);
                break;
        }
    }

    /// <summary>
    /// 一次调用只获取一个战斗id
    /// </summary>
    /// <returns></returns>
    public int GetPid()
    {
        if (EnableGroupBattle.Count == 0)
            return 0;
        // Wraps the cursor, including when the list has shrunk since the last call. With 3
        // battles, successive calls return entries 0, 1, 2, 0.
        if (battlePt >= EnableGroupBattle.Count)
            battlePt = 0;
        P_WorldUnitInfo_sim battleInfo = EnableGroupBattle[battlePt++];
        if (battleInfo != null)
            return battleInfo.planet_id;
        throw new System.Exception("cannot find the battle!");
    }
    #endregion

}
