/*
 * Holds the country ranking snapshot returned by the "getStateRankInfo" request: three ranking
 * lists, the player's own entry in each, the reward table and the rewards already claimed.
 * GetStateRank and GetStateRankOnLoad fill every property the same way and differ only in what
 * their callback receives. A CountryDaily push triggers the same refetch and then a
 * RefreshStateReward broadcast. GetRankCountReward records each claim locally, and the Has*Reward
 * checks compare each own count against three config thresholds per ranking, so a fetch must
 * complete before any check or claim runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 城邦排行榜数据管理.
/// </summary>
public class CountryRankInfo : UniqueModule
{
    /// <summary>
    /// 玩家领取过的奖励.
    /// </summary>
    public List<P_GotReward> GotRewards;

    /// <summary>
    /// 国家排行榜信息.
    /// </summary>
    public P_RankList RankData { get; private set; }
    
    /// <summary>
    /// 攻城排行榜.
    /// </summary>
    public List<P_RankItem> AttackRank { get; private set; }
    
    /// <summary>
    /// 战力排行榜.
    /// </summary>
    public List<P_RankItem> BattleRank { get; private set; }
    
    /// <summary>
    /// 建设排行榜.
    /// </summary>
    public List<P_RankItem> BuildRank { get; private set; }

    /// <summary>
    /// 自己的建设排名.
    /// </summary>
    public P_RankItemMe BuildRankMe { get; private set; }

    /// <summary>
    /// 自己的攻城排名.
    /// </summary>
    public P_RankItemMe AttackRankMe { get; private set; }
    
    /// <summary>
    /// 自己的战力排名.
    /// </summary>
    public P_RankItemMe BattleRankMe { get; private set; }
    
    /// <summary>
    /// 国家排行榜奖励.
    /// </summary>
    public List<P_StateRankReward> StateRankRewards { get; private set; }

    public override void Begin()
    {
        // The listener receives every push, and anything other than CountryDaily returns at once.
        // The refetch goes through Uinfo.Instance.CountryRank, and the broadcast is raised only
        // after the new data is stored, so listeners read fresh values.
        EventCenter.Instance.Push.AddListener((opcade, data) =>
        {
            if (opcade != (int)EMessage.CountryDaily)
            {
                return;
            }
            Uinfo.Instance.CountryRank.GetStateRank(delegate
            {
                EventCenter.Instance.RefreshStateReward.Broadcast();                                                      
            });
        });
    }

    /// <summary>
    /// 获取国家排名奖励.
    /// </summary>
    /// <param name="callback">Callback.</param>
    public void GetStateRank(Action<P_RankList> callback)
    {
        Rpc.SendWithTouchBlocking<P_RankList>("getStateRankInfo", null, delegate(P_RankList data)
        {
            // All properties come from the same response, so the lists and own ranks always
            // describe one snapshot. got_reward and cfg_state_rank_reward are read only after
            // ParseReward has run on the data.
            RankData = data;
            AttackRank = data.city_battle;
            BattleRank = data.state_battle;
            BuildRank = data.build;
            AttackRankMe = data.me_city_battle_rank;
            BattleRankMe = data.me_state_battle_rank;
            BuildRankMe = data.me_build_rank;                                                              
            data.ParseReward();
            GotRewards = data.got_reward;
            StateRankRewards = data.cfg_state_rank_reward;

            // callback may be null; when given, it receives the same object now stored in
            // RankData.
            if (callback != null)
            {
                callback(RankData);
            }
        });
    }

    /// <summary>
    /// 加载建设界面时调用.
    /// </summary>
    /// <param name="callback"></param>
    public void GetStateRankOnLoad(Action callback)
    {
        // Same request and same assignments as GetStateRank; only the callback shape differs,
        // taking no argument.
        Rpc.SendWithTouchBlocking<P_RankList>("getStateRankInfo", null, delegate(P_RankList data)
        {
            RankData = data;
            AttackRank = data.city_battle;
            BattleRank = data.state_battle;
            BuildRank = data.build;
            AttackRankMe = data.me_city_battle_rank;
            BattleRankMe = data.me_state_battle_rank;
            BuildRankMe = data.me_build_rank;
            data.ParseReward();
            GotRewards = data.got_reward;
            StateRankRewards = data.cfg_state_rank_reward;

            if (callback != null)
            {
                callback();
            }
        });
    }

    /// <summary>
    /// 领取排行榜奖励.
    /// </summary>
    /// <param name="type">Type.</param>
    /// <param name="id">Identifier.</param>
    /// <param name="callback">Callback.</param>
    public void GetRankCountReward(int type, int id, Action<P_Item> callback)
    {
        Rpc.SendWithTouchBlocking<string>("getStateRankReward", Json.ToJsonString(type, id), delegate(string data)
        {
            // Only the first item parsed from the response is granted and passed to callback, so
            // index 0 must exist; ShowRewards still receives the full response string.
            P_Item item = GlobalUtils.ParseItem(data)[0];
            // Recording the claim locally lets IsGotReward and the Has*Reward checks see it
            // without another fetch; GotRewards must already have been set by a rank fetch.
            GotRewards.Add(new P_GotReward { id = id, type = type });
            Uinfo.Instance.AddItem(item.id, item.count, false);
            MessageManager.ShowRewards(data);

            if (callback != null)
            {
                callback(item);
            }
        });
    }

    /// <summary>
    /// 是否已领取某排名的奖励.
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public bool IsGotReward(int id)
    {
        // Matches on id alone and ignores type; HasReward keeps ids distinct by building them as
        // 101-103, 201-203 and 301-303. Returns false when nothing matches.
        return GotRewards.Any(t => t.id == id);
    }

    /// <summary>
    /// 获取某排名奖励.
    /// </summary>
    /// <param name="rank"></param>
    /// <returns></returns>
    public P_Item GetRankReward(int rank)
    {
        // Returns the reward of the first entry, in list order, whose InThisRank accepts rank, so
        // overlapping entries resolve to the earlier one.
        for (int i = 0; i < StateRankRewards.Count; i++)
        {
            P_StateRankReward stateReward = StateRankRewards[i];
            if (stateReward.InThisRank(rank))
            {
                return stateReward.GetReward();
            }
        }
        // Reached only when no entry covers rank, so callers must pass ranks the table covers or
        // handle ArgumentException.
        throw new ArgumentException("can't find reward of rank " + rank);
    }

    /// <summary>
    /// 判断是否有奖励可以领取.
    /// </summary>
    /// <returns></returns>
    public bool HasReward()
    {
        // Checks the three rankings in turn with config types 1, 2 and 3, and returns true at the
        // first reached threshold whose id is unclaimed. Each GetCountSteps list must hold at
        // least three entries. Example: an own attack count of 12 with steps 5, 10, 20 passes
        // indexes 0 and 1, so ids 101 and 102 are checked; if 101 is claimed and 102 is not, the
        // result is true.
        for (int i = 0; i < 3; i++)
        {
            // 攻城排名.
            if (AttackRankMe.count >= Cfg.StateReward.GetCountSteps(1)[i])
            {
                // The reward id is the ranking's hundreds base plus i+1, so threshold index 0 maps
                // to 101.
                int id = 101 + i;
                bool b = !IsGotReward(id);
                if (b)
                {
                    return true;
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // 战力排名.
            if (BattleRankMe.count >= Cfg.StateReward.GetCountSteps(2)[i])
            {
                int id = 201 + i;
                bool b = !IsGotReward(id);
                if (b)
                {
                    return true;
                }
            }
        }
        for (int i = 0; i < 3; i++)
        {
            // 建设排名.
            if (BuildRankMe.count >= Cfg.StateReward.GetCountSteps(3)[i])
            {
                int id = 301 + i;
                bool b = !IsGotReward(id);
                if (b)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same check as the first loop of HasReward, for the attack ranking alone.
    /// </summary>
    public bool HasAtkReward()
    {
        for (int i = 0; i < 3; i++)
        {
            // 攻城排名.
            if (AttackRankMe.count >= Cfg.StateReward.GetCountSteps(1)[i])
            {
                int id = 101 + i;
                bool b = !IsGotReward(id);
                if (b)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same as the second loop of HasReward: config type 2 with ids 201 to 203.
    /// </summary>
    public bool HasBattleReward()
    {
        for (int i = 0; i < 3; i++)
        {
            // 战力排名.
            if (BattleRankMe.count >= Cfg.StateReward.GetCountSteps(2)[i])
            {
                int id = 201 + i;
                bool b = !IsGotReward(id);
                if (b)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Same as the third loop of HasReward: config type 3 with ids 301 to 303.
    /// </summary>
    public bool HasBuildReward()
    {
        for (int i = 0; i < 3; i++)
        {
            // 建设排名.
            if (BuildRankMe.count >= Cfg.StateReward.GetCountSteps(3)[i])
            {
                int id = 301 + i;
                bool b = !IsGotReward(id);
                if (b)
                {
                    return true;
                }
            }
        }
        return false;
    }
}
