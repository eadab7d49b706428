/*
 * Indexes rebel dungeon config by mid and derives the map layout from each stage's grid position.
 * That layout covers which rows hold constellation stages, the columns in each row, the first and
 * highest mid per row, and the last row. Init must run before any query, because it builds these
 * tables and the per-chapter reward map. Reward helpers split ship_reward into entries of
 * '|'-separated fields and choose the first or second entry from the player's rebel state.
 * GetChpStages, GetStages and GetMaxChpStages all refill and return one shared list, so each call
 * overwrites the previous result.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataRebel {

    private Vector2 _pos;
    public int MaxMid;
    private Dictionary<int, string> _chapterReward;

    /// <summary>
    /// Packs a world position and a mid into one code: world_pos 3 with mid 25 gives 3025. A mid of
    /// 1000 or more would overlap the next position.
    /// </summary>
    public static int GetDefineCode(int world_pos, int mid) {
        int code = world_pos * 1000 + mid;
        return code;
    }

    public Dictionary<int, cfg_rebel_dungeon> rebel_dungeon {
        get;
        private set;
    }

    public List<int> ConstellationRow {
        get;
        private set;
    }

    public Dictionary<int, int> StartRowRebel {
        get;
        private set;
    }
    public Dictionary<int, int> EndRowRebel {
        get;
        private set;
    }

    public Dictionary<int, List<int>> RebelRows {
        get;
        private set;
    }

    public int LastRow {
        get;
        private set;
    }

    /// <summary>
    /// Largest mid key, or 0 for an empty table; the result is stored in MaxMid.
    /// </summary>
    int GetMaxKey() {
        int max = 0;
        foreach (var item in rebel_dungeon) {
            if (max < item.Key) {
                max = item.Key;
            }
        }
        return max;
    }

    public void Init(Dictionary<int, cfg_rebel_dungeon> blist) {
        rebel_dungeon = blist;
        MaxMid = GetMaxKey();
        SetChapterReward();

        ConstellationRow = new List<int>();

        StartRowRebel = new Dictionary<int, int>();
        EndRowRebel = new Dictionary<int, int>();

        RebelRows = new Dictionary<int, List<int>>();

        foreach (var item in blist.Values) {
            // A row is added once for each stage that has a sign, so the same row can appear more
            // than once; GetConstellationLineCount counts those entries.
            if (!string.IsNullOrEmpty(item.sign)) {
                ConstellationRow.Add(item.GetPos().y);
            }

            int row = item.GetPos().y;
            if (!RebelRows.ContainsKey(row)) {
                RebelRows.Add(row, new List<int>() { item.GetPos().x });
            } else {
                RebelRows[row].Add(item.GetPos().x);
            }

            // StartRowRebel records the mid of the first stage met in enumeration order for each
            // row, which is not necessarily the smallest; LastRow tracks the highest row seen.
            if (!StartRowRebel.ContainsKey(row)) {
                StartRowRebel.Add(row, item.mid);
                if (LastRow < row) {
                    LastRow = row;
                }
            }

            // EndRowRebel keeps the largest mid in each row.
            if (!EndRowRebel.ContainsKey(row)) {
                EndRowRebel.Add(row, item.mid);
            } else {
                if (EndRowRebel[row] < item.mid) {
                    EndRowRebel[row] = item.mid;
                }
            }
        }
    }

    void SetChapterReward() {
        _chapterReward = new Dictionary<int, string>();
        foreach (var item in rebel_dungeon.Values) {
            if (!string.IsNullOrEmpty(item.ship_reward)) {
                // Dictionary.Add throws if two stages in the same chapter both have a ship_reward.
                _chapterReward.Add(item.chapter, item.ship_reward);
            }
        }
    }

    // 根据mid查找dungeon
    public cfg_rebel_dungeon FindDungeon(int mid) {
        if (rebel_dungeon.ContainsKey(mid)) {
            return rebel_dungeon[mid];
        } else {
            throw new Exception(string.Format("Can't find the rebel_dungeon data,   mid={0}", mid));
        }
    }

    /// <summary>
    /// Unlike FindDungeon, this uses the indexer directly, so a missing mid raises
    /// KeyNotFoundException.
    /// </summary>
    public cfg_rebel_dungeon GetRebelDugeonData(int mid) {
        return rebel_dungeon[mid];
    }

    public string GetRebelDugeonName(int mid) {
        var data = GetRebelDugeonData(mid);
        return data.mname;
    }

    /// <summary>
    /// Returns (0, 0) for an unknown mid instead of throwing.
    /// </summary>
    public StagePos GetRebelDugeonPos(int mid) {
        if (rebel_dungeon.ContainsKey(mid)) {
            return GetRebelDugeonData(mid).GetPos();
        }
        return new StagePos(0, 0);
    }

    public bool CheckRebelExist(int mid) {
        return rebel_dungeon.ContainsKey(mid);
    }

    List<cfg_rebel_dungeon> _list = new List<cfg_rebel_dungeon>();

    public List<cfg_rebel_dungeon> GetChpStages(int index) {
        _list.Clear();
        foreach (var item in rebel_dungeon.Values) {
            if (item.chapter == index) {
                _list.Add(item);
            }
        }
        return _list;
    }

    /// <summary>
    /// Adds stages whose mid is at or above startIndex and whose row is below the start row plus
    /// rowlen. The first such stage found at or beyond that row is also added and ends the loop. An
    /// unknown startIndex takes row 0 as the start row.
    /// </summary>
    public List<cfg_rebel_dungeon> GetStages(int startIndex, int rowlen) {
        _list.Clear();
        var pos = GetRebelDugeonPos(startIndex);
        var rebelStartRow = pos.y;
        foreach (var item in rebel_dungeon.Values) {
            var dungeonPos = item.GetPos();
            var dungeonRow = dungeonPos.y;
            if (item.mid >= startIndex && dungeonRow < rebelStartRow + rowlen) {
                _list.Add(item);
            } else if (item.mid >= startIndex && dungeonRow >= rebelStartRow + rowlen) {
                _list.Add(item);
                break;
            }           
        }
        return _list;
    }

    ////<value>通过当前战斗的章节</value>
    public List<cfg_rebel_dungeon> GetMaxChpStages(int index) {
        _list.Clear();
        foreach (var item in rebel_dungeon.Values) {
            if (item.chapter <= index) {
                _list.Add(item);
            }
        }

        return _list;
    }

    // return null, if type is not boss
    public string[][] GetRewardShipsFromBoss(int mid) {
        var rebel = FindDungeon(mid);
        var type = rebel.type;
        // Type 2 counts as a boss here and type 1 as normal in GetRewardShipsFromNormal; any other
        // type returns null, and so does an empty ship_reward.
        if (type != 2) {
            return null;
        }
        return GetRebelReward(rebel);
    }

    public string[][] GetRewardShipsFromNormal(int mid) {
        var rebel = FindDungeon(mid);
        var type = rebel.type;
        if (type != 1) {
            return null;
        }
        return GetRebelReward(rebel);
    }

    string[][] GetRebelReward(cfg_rebel_dungeon rebel) {
        if (string.IsNullOrEmpty(rebel.ship_reward)) {
            return null;
        }
        // 'a|b|c|d,e|f|g|h' becomes two arrays of four fields; callers read field 0 as the reward
        // id and field 3 as the price.
        var rewards = rebel.ship_reward.Split(',');
        var arr = new List<string[]>();
        foreach (var item in rewards) {
            arr.Add(item.Split('|'));
        }

        return arr.ToArray();
    }

    public bool CheckBossRebel(int mid) {
        // A mid counts as a boss when it is at or past the stage count, or when mid + 1 opens a
        // row in StartRowRebel.
        return (mid >= rebel_dungeon.Count || StartRowRebel.ContainsValue(mid + 1));
    }

    public Sprite GetSearchingRewardIcon(P_Rebel_state state) {
        int rewardId = GetRewardId(state);
        return GetSearchingRewardIcon(rewardId);
    }

    public Sprite GetSearchingRewardIcon(int rewardId) {
        if (rewardId == 0) { // 无奖励
            return null;
        }

        // Player ship ids use the ship's icon at its star level; all other ids are treated as
        // items.
        if (Cfg.Ship.IsPlayerShip(rewardId)) {
            var pstype = Cfg.Ship.GetPlayerShipData(rewardId);
            return Cfg.Ship.GetShipIcon(pstype.ship_id, pstype.star_lv);
        } else {
            return Cfg.Item.GetItemIcon(rewardId);
        }
    } 

    public int GetRewardQua(P_Rebel_state state) {
        int rewardId = GetRewardId(state);
        return GetRewardQua(rewardId);
    }

    public int GetRewardQua(int rewardId) {
        if (rewardId == 0) { // 无奖励
            return 0;
        }

        if (Cfg.Ship.IsPlayerShip(rewardId)) {
            return Cfg.Ship.GetShipQua(rewardId);
        } else {
            return Cfg.Item.GetItemQua(rewardId);
        }
    }

    public int GetRewardId(P_Rebel_state state) {
        var rebel = GetRebelDugeonData(state.mid);
        var rewardArr = GetRebelReward(rebel);
        if (rewardArr == null) {
            return 0;
        }

        // The first entry applies once get_second is nonzero or when it is the only entry;
        // otherwise the second entry is used. GetRewardPrice makes the same choice.
        if (state.get_second != 0 || rewardArr.Length == 1) {
            int id = int.Parse(rewardArr[0][0]);
            return id;
        } else {
            int id = int.Parse(rewardArr[1][0]);
            return id;
        }
    }

    public int GetRewardPrice(P_Rebel_state state) {
        var rebel = GetRebelDugeonData(state.mid);
        var rewardArr = GetRebelReward(rebel);
        if (rewardArr == null) {
            return 0;
        }

        if (state.get_second != 0 || rewardArr.Length == 1) {
            int price = int.Parse(rewardArr[0][3]);
            return price;
        } else {
            int price = int.Parse(rewardArr[1][3]);
            return price;
        }
    }

    //the 行星数据
    public int GetConstellationLineCount(int row) {
        // Counts constellation row entries at or before row: with constellation rows 2 and 5, row
        // 3 gives 1 and row 5 gives 2.
        int step = 0;
        for (int i = 0; i < ConstellationRow.Count; i++) {
            if (row >= ConstellationRow[i]) {
                step += 1;
            }
        }
        return step;
    }

}
