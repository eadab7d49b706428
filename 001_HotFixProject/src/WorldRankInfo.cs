/*
 * Keeps the universe and galaxy rankings, each a list of entries plus the player's own entry.
 * Refresh replaces both with their first page. GetUniverseRank and GetGalaxyRank ask for the page
 * that starts at the current list length and add it to the list already held. Fix turns a null
 * reply or null fields into empty ones, so readers never meet null.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 宇宙/星系排行: the universe and galaxy rankings, fetched a page at a time.
/// </summary>
[Serializable]
public class WorldRankInfo : UniqueModule
{
    public const int PageSize = 20;

    public P_UniverseRankList UniverseRankList { get; private set; }
    public P_UniverseRankList GalaxyRankList { get; private set; }

    private static P_UniverseRankList Empty()
    {
        return new P_UniverseRankList { my_rank = new P_WorldRank(), rank_list = new List<P_WorldRank>() };
    }

    public WorldRankInfo()
    {
        UniverseRankList = Empty();
        GalaxyRankList = Empty();
    }

    /// <summary>
    /// Fills null parts in place and returns the same object; only a null reply gets a new empty
    /// one.
    /// </summary>
    private static P_UniverseRankList Fix(P_UniverseRankList data)
    {
        if (data == null)
            return Empty();
        if (data.rank_list == null)
            data.rank_list = new List<P_WorldRank>();
        if (data.my_rank == null)
            data.my_rank = new P_WorldRank();
        return data;
    }

    /// <summary>
    /// Reads the first page of both rankings.
    /// </summary>
    public void Refresh(Action callback)
    {
        // Counts the two outstanding replies; the callback runs once, after whichever reply
        // arrives second.
        int pending = 2;
        Action done = () =>
        {
            if (--pending == 0 && callback != null)
                callback();
        };
        Rpc.SendWithTouchBlocking<P_UniverseRankList>("getUniverseRank", Json.ToJsonString(0, PageSize), data =>
        {
            UniverseRankList = Fix(data);
            done();
        });
        Rpc.SendWithTouchBlocking<P_UniverseRankList>("getGalaxyRank", Json.ToJsonString(0, PageSize), data =>
        {
            GalaxyRankList = Fix(data);
            done();
        });
    }

    /// <summary>
    /// Appends the next page of the universe ranking; callback gets false when no more entries came.
    /// </summary>
    public void GetUniverseRank(Action<bool> callback)
    {
        GetNextPage("getUniverseRank", () => UniverseRankList, callback);
    }

    public void GetGalaxyRank(Action<bool> callback)
    {
        GetNextPage("getGalaxyRank", () => GalaxyRankList, callback);
    }

    private static void GetNextPage(string rpc, Func<P_UniverseRankList> list, Action<bool> callback)
    {
        // The offset is the number of entries already held: after a first page of 20, the next
        // request asks from 20 for 20 more.
        Rpc.SendWithTouchBlocking<P_UniverseRankList>(rpc, Json.ToJsonString(list().rank_list.Count, PageSize), data =>
        {
            data = Fix(data);
            // got is read before Add, so the callback learns whether this page came back empty,
            // which marks the end of the ranking.
            bool got = data.rank_list.Count > 0;
            list().Add(data);
            if (callback != null)
                callback(got);
        });
    }
}
