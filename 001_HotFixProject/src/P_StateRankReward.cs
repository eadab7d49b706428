using System;

/// <summary>
/// One band of the country rank rewards: ranks rank_min..rank_max get reward ("id|count").
/// </summary>
[Serializable]
public class P_StateRankReward
{
    public int id;
    public int type;
    public int rank_min;
    public int rank_max;
    public string reward;

    P_Item _reward;

    public bool InThisRank(int rank)
    {
        return rank >= rank_min && rank <= rank_max;
    }

    /// <summary>
    /// The first item of the reward string (parsed once).
    /// </summary>
    public P_Item GetReward()
    {
        if (_reward == null)
        {
            P_Item[] items = GlobalUtils.ParseItem(reward);
            _reward = items.Length > 0 ? items[0] : new P_Item();
        }
        return _reward;
    }
}
