using System;
using System.Collections.Generic;

/// <summary>
/// Country rank lists (getStateRankInfo): city battle, state battle and build ranks, the player's own places,
/// the claimed rank rewards and the reward bands.
/// </summary>
[Serializable]
public class P_RankList
{
    public List<P_RankItem> city_battle;
    public List<P_RankItem> state_battle;
    public List<P_RankItem> build;
    public P_RankItemMe me_city_battle_rank;
    public P_RankItemMe me_state_battle_rank;
    public P_RankItemMe me_build_rank;
    public List<P_GotReward> got_reward;
    public List<P_StateRankReward> cfg_state_rank_reward;

    /// <summary>
    /// Fills missing lists/entries with empty ones and parses each band's reward, so the rank screens can read them directly.
    /// </summary>
    public void ParseReward()
    {
        if (city_battle == null) city_battle = new List<P_RankItem>();
        if (state_battle == null) state_battle = new List<P_RankItem>();
        if (build == null) build = new List<P_RankItem>();
        if (me_city_battle_rank == null) me_city_battle_rank = new P_RankItemMe();
        if (me_state_battle_rank == null) me_state_battle_rank = new P_RankItemMe();
        if (me_build_rank == null) me_build_rank = new P_RankItemMe();
        if (got_reward == null) got_reward = new List<P_GotReward>();
        if (cfg_state_rank_reward == null) cfg_state_rank_reward = new List<P_StateRankReward>();
        for (int i = 0; i < cfg_state_rank_reward.Count; i++)
        {
            cfg_state_rank_reward[i].GetReward();
        }
    }
}
