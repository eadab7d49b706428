/*
 * Holds the server's per-day action counters, such as stamina purchases, pirate counts with their
 * cap, and share counts.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Counters of today's actions.
/// </summary>
[Serializable]
public class P_DailyAction
{
    public int tili_buy;
    public int daily_pirate_count;
    public int daily_priates_max;
    public int day_rebulid_castle_free;
    public int share_battle_log_count;
    public int share_ship_count;
    public int share_spy_count;
    public int state_build;
}
