/*
 * Holds one page of universe rankings and merges later pages into it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

[Serializable]
public class P_UniverseRankList  {
	public int total_count; //  总的排名数
	public P_WorldRank my_rank;
	public List<P_WorldRank> rank_list;

    public void Add(P_UniverseRankList nextList)
    {
        // Sums the totals and keeps the newest my_rank. Both rank_list fields must be non-null.
        total_count += nextList.total_count;
        my_rank = nextList.my_rank;
        rank_list.AddRange(nextList.rank_list);
    }
}
