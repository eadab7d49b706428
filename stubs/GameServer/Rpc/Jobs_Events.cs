// Stand-in for the game's server: galaxy map, world rankings, events, daily sign-in, rebuild compensation, settings and gift codes (G58-G64).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class Jobs_Events
    {
        static readonly Random Rng = new Random();

        public static void Register(RpcTable t)
        {
            // ---- G58 galaxy
            t.Add("getAreaMap", (p, a) =>
            {
                var g = Globe.Of(p);
                int area = J.I(J.Arg(a, 0)), type = J.I(J.Arg(a, 1));
                var list = J.Arr();
                if (type == 10001)
                    foreach (var o in p.World.Players.Where(o => Globe.Area(J.I(o.Info, "castle_id")) == area))
                    {
                        int pid = J.I(o.Info, "castle_id");
                        list.Add(J.Obj("pos_x", Globe.X(pid), "pos_y", Globe.Y(pid), "uname", J.S(o.Info, "uname"), "world_pos", pid, "ulevel", J.I(o.Info, "ulevel"),
                            "cqr_uid", o.Uid, "land_type", 10001, "land_lv", Globe.BaseLv(o), "planet_name", J.S(o.Info, "uname"), "ustate", J.I(o.Info, "ustate"),
                            "open", 1, "in_protect", J.L(o.Info, "protect_ts") > J.Now ? 1 : 0, "atk_states", "", "produce_left_ts", 0));
                    }
                else
                    foreach (var pl in g.Planets.Values.Where(v => J.I(v, "land_type") > 1000 && J.I(v, "land_type") < 10000 && Globe.Area(J.I(v, "planet_id")) == area))
                    {
                        var lord = p.World.ByUid(J.I(pl, "cqr_uid"));
                        list.Add(J.Obj("pos_x", J.I(pl, "pos_x"), "pos_y", J.I(pl, "pos_y"), "uname", lord == null ? "" : J.S(lord.Info, "uname"), "world_pos", J.I(pl, "planet_id"),
                            "ulevel", 0, "cqr_uid", J.I(pl, "cqr_uid"), "land_type", J.I(pl, "land_type"), "land_lv", J.I(pl, "land_lv"), "planet_name", J.S(pl, "planet_name"),
                            "ustate", J.I(pl, "state"), "open", 1, "in_protect", 0,
                            "atk_states", string.Join(",", g.Wars.Where(w => J.I(w, "planet_id") == J.I(pl, "planet_id")).Select(w => J.I(w, "atk_state"))),
                            "produce_left_ts", (int)Math.Max(0, J.L(pl, "prod_ts") - J.Now)));
                    }
                return RpcTable.Ok(list);
            });
            // every outer sector is open; the centre (12) opens once the player's faction holds a centre grid cell
            t.Add("getUnlockMapPosStr", (p, a) =>
            {
                bool centre = Globe.Of(p).Grids.Values.Any(s => s == J.I(p.Info, "ustate"));
                return RpcTable.Ok(string.Join(",", Enumerable.Range(0, 25).Where(i => i != 12 || centre)));
            });
            // ---- G59 rankings by power (paged: start, count)
            t.Add("getUniverseRank", (p, a) => Rank(p, a, p.World.Players));
            t.Add("getGalaxyRank", (p, a) => Rank(p, a, p.World.Players.Where(o => Globe.Area(J.I(o.Info, "castle_id")) == Globe.Area(J.I(p.Info, "castle_id")))));
            // ---- G60 events
            t.Add("getActivityList", (p, a) => RpcTable.Ok(Activities(p)));
            t.Add("drawReward", (p, a) =>
            {
                if (p.ItemCount(30008) < 1) return RpcTable.Err(100, "您已经没有抽奖券了哦~");
                var slots = Lottery(p);
                var pick = slots[Rng.Next(slots.Count)];
                p.AddItem(30008, -1);
                Kit.Add(p, J.I(pick, "itemid"), J.I(pick, "count"));
                return RpcTable.Ok(J.Arr(J.Obj("itemid", J.I(pick, "itemid"), "count", J.I(pick, "count"), "place", J.I(pick, "place"))));
            });
            t.Add("buyActShopGift", (p, a) =>   // real-money gift: an order is made and stays unpaid until the platform reports payment
            {
                int gift = J.I(J.Arg(a, 2));
                var row = Kit.Row("cfg_act_xksr_shop", "id", gift);
                if (row == null) return RpcTable.Err(2, "礼包不存在");
                if (J.Items(J.F(p.D, "orders")).Count(o => (bool)o["paid"] && J.I(o, "act_gift") == gift) >= Kit.N(row, "count")) return RpcTable.Err(3, "礼包已售罄");
                return Jobs_Shop.Order(p, J.S(J.Arg(a, 0)), (int)Kit.N(row, "itemid"), J.I(J.Arg(a, 1)), gift);
            });
            t.Add("getAct2019Reward", (p, a) =>
            {
                var m = Act2019(p).FirstOrDefault(x => J.I(x, "tid") == J.I(J.Arg(a, 0)));
                if (m == null) return RpcTable.Err(2, "任务不存在");
                if (J.I(m, "finished") == 0) return RpcTable.Err(3, "任务尚未完成");
                if (J.I(m, "get_reward") == 1) return RpcTable.Err(3, "奖励已领取");
                Kit.Sec(p, "act2019_got", () => J.Arr()).Add(J.I(m, "tid"));
                return RpcTable.Ok(J.Obj("get_items", Kit.Item3(Kit.Grant(p, J.S(m, "reward")))));
            });
            t.Add("getAct2029RankInfo", (p, a) =>
            {
                var ranked = PowerRank(p.World.Players);
                var list = J.Arr();
                var got = Kit.Sec(p, "act2029_got", () => J.Arr());
                foreach (var o in ranked.Take(20)) list.Add(Item2029(o, ranked, null));
                return RpcTable.Ok(J.Obj("my_rank", Item2029(p, ranked, got), "rank_list", list));
            });
            t.Add("getAct2029Reward", (p, a) =>
            {
                int level = J.I(J.Arg(a, 0));
                var act = J.Items(Activities(p)).First(x => J.I(x, "aid") == 2029);
                if (J.Now < long.Parse(J.S(act["avalue"], "reward_ts"))) return RpcTable.Err(3, "排名尚未结算");
                int rank = PowerRank(p.World.Players).IndexOf(p) + 1, tier = Tier(rank);
                if (tier == 0 || level != tier) return RpcTable.Err(3, "未达到该档奖励");
                var got = Kit.Sec(p, "act2029_got", () => J.Arr());
                if (J.Items(got).Any(x => J.I(x) == level)) return RpcTable.Err(3, "奖励已领取");
                got.Add(level);
                return RpcTable.Ok(J.Obj("get_items", Kit.Item3(Kit.Grant(p, Tiers[level - 1].reward))));
            });
            // ---- G61 sign-in: one reward a day (left_times back to 1 at the server-zone midnight)
            t.Add("getSignInfo", (p, a) => { Kit.Daily(p); return RpcTable.Ok(p["sign"]); });
            t.Add("getSignReward", (p, a) =>
            {
                Kit.Daily(p);
                var sign = p["sign"];
                if (J.I(sign, "left_times") <= 0) return RpcTable.Err(2, "今日已签到");
                sign["left_times"] = J.I(sign, "left_times") - 1;
                var items = J.Items(J.F(p.World.Rules, "sign_reward")).Select(i => (J.I(i, "itemid"), J.L(i, "count"))).ToList();
                return RpcTable.Ok(Kit.Item3(Kit.Grant(p, Jobs.Str(items))));
            });
            // ---- G62 rebuild compensation (filled when the base loses a fight, see Globe.AttackBase)
            t.Add("getBaseBattleRobBackInfo", (p, a) => RpcTable.Ok(p["base_rebuild"]));
            t.Add("getBaseBattleRobBackReward", (p, a) =>
            {
                var rb = p["base_rebuild"];
                string reward = J.S(rb, "reward");
                if (reward == "") return RpcTable.Err(2, "没有可领取的补偿");
                rb["reward"] = "";
                rb["type"] = 0;
                return RpcTable.Ok(Kit.Item3(Kit.Grant(p, reward)));
            });
            // ---- G63 settings: customer service gets the total paid (paid orders only)
            t.Add("getUserPayfeeSum", (p, a) =>
                RpcTable.Ok((J.Items(J.F(p.D, "orders")).Where(o => (bool)o["paid"]).Sum(o => J.L(o, "cents")) / 100.0).ToString("0.##")));
            // ---- G64 gift codes (rules "cdkeys": code -> items), each once per player
            t.Add("getCdkeyGift", (p, a) =>
            {
                string code = J.S(J.Arg(a, 0)).Trim().ToUpperInvariant();
                var items = J.F(J.F(p.World.Rules, "cdkeys"), code);
                if (code == "" || items == null) return RpcTable.Err(2, "兑换码无效");
                var used = Kit.Sec(p, "cdkeys_used", () => J.Arr());
                if (J.Items(used).Any(u => J.S(u) == code)) return RpcTable.Err(3, "该兑换码已使用");
                used.Add(code);
                return RpcTable.Ok(Kit.Grant(p, J.S(items)));
            });
        }

        static List<PlayerState> PowerRank(IEnumerable<PlayerState> players) =>
            players.OrderByDescending(o => J.I(o.Info, "upower")).ThenBy(o => o.Uid).ToList();

        static JsonData RankRow(PlayerState o, int rank) =>
            J.Obj("uname", J.S(o.Info, "uname"), "upower", J.I(o.Info, "upower"), "ustate", J.I(o.Info, "ustate"), "ulevel", J.I(o.Info, "ulevel"),
                "uoffice_lv", J.I(o.Info, "uoffice_lv"), "rank", rank, "uid", o.Uid);

        static JsonData Rank(PlayerState p, JsonData a, IEnumerable<PlayerState> players)
        {
            var ranked = PowerRank(players);
            int start = Math.Max(0, J.I(J.Arg(a, 0))), count = Math.Max(1, Math.Min(50, J.I(J.Arg(a, 1), 20)));
            var list = J.Arr();
            for (int i = start; i < Math.Min(ranked.Count, start + count); i++) list.Add(RankRow(ranked[i], i + 1));
            return RpcTable.Ok(J.Obj("total_count", list.Count, "my_rank", RankRow(p, ranked.IndexOf(p) + 1), "rank_list", list));
        }

        // ---- activities: a weekly window; 2007 lucky roll, 2019 task rewards (cfg_act_2019), 2029 power rank, 2033 lottery + gift shop
        static readonly (int upTo, string reward)[] Tiers = { (1, "10|500"), (3, "10|200"), (10, "10|100") };
        static int Tier(int rank) { for (int i = 0; i < Tiers.Length; i++) if (rank > 0 && rank <= Tiers[i].upTo) return i + 1; return 0; }

        static JsonData Activities(PlayerState p)
        {
            long start = J.L(Jobs_Faction.Week(p), "week_ts"), end = start + 7 * 86400;
            var aids = Kit.Rows("cfg_act").Select(r => (int)Kit.N(r, "aid")).ToList();
            if (aids.Count == 0) aids = new List<int> { 2007, 2019, 2029, 2033 };
            var list = J.Arr();
            foreach (int aid in aids)
            {
                var av = J.Obj();
                var rewards = J.Arr();
                bool can = false;
                if (aid == 2019)
                {
                    var data = Act2019(p);
                    av["act_data"] = J.Arr(data.ToArray()).ToJson();
                    can = data.Any(d => J.I(d, "finished") == 1 && J.I(d, "get_reward") == 0);
                }
                else if (aid == 2029)
                {
                    av["rank_lv"] = string.Join(",", Tiers.Select(x => x.upTo));
                    av["reward_ts"] = (start + Jobs.Rule(p, "act2029_settle", 86400)).ToString();   // rules "act2029_settle": seconds after the week start
                    foreach (var tr in Tiers) rewards.Add(J.Obj("reward", tr.reward));
                }
                else if (aid == 2033)
                {
                    var shop = J.Arr();
                    var sold = J.Items(J.F(p.D, "orders")).Where(o => (bool)o["paid"]).Select(o => J.I(o, "act_gift")).ToList();
                    foreach (var r in Kit.Rows("cfg_act_xksr_shop"))
                        shop.Add(J.Obj("reward", Kit.T(r, "reward"), "itemid", (int)Kit.N(r, "itemid"), "sell_count", sold.Count(x => x == Kit.N(r, "id")),
                            "max_gold", (int)Kit.N(r, "max_gold"), "reduce_buy_gold", (int)Kit.N(r, "reduce_buy_gold"), "id", (int)Kit.N(r, "id"), "count", (int)Kit.N(r, "count")));
                    av["cfg_shop"] = shop.ToJson();
                    av["cfg_reward"] = J.Arr(Lottery(p).ToArray()).ToJson();
                    can = p.ItemCount(30008) > 0;
                }
                list.Add(J.Obj("aid", aid, "startts", start, "endts", end, "status", true, "can_get_reward", can, "get_all_reward", false, "avalue", av, "rewards", rewards));
            }
            return list;
        }

        static List<JsonData> Act2019(PlayerState p)
        {
            var got = Kit.Sec(p, "act2019_got", () => J.Arr());
            var list = new List<JsonData>();
            foreach (var r in Kit.Rows("cfg_act_2019"))
            {
                int tid = (int)Kit.N(r, "tid"), need = (int)Kit.N(r, "need_count", 1), done = Jobs_Faction.Progress(p, Kit.T(r, "desc") + Kit.T(r, "name"), true);
                list.Add(J.Obj("reward", Kit.T(r, "reward"), "mission_finish", Kit.T(r, "desc"), "finished", done >= need ? 1 : 0, "do_number", Math.Min(done, need),
                    "get_reward", J.Items(got).Any(g => J.I(g) == tid) ? 1 : 0, "tid", tid, "needNum", need, "rewards", Kit.Item3(Kit.T(r, "reward"))));
            }
            return list;
        }

        /// <summary>The ten lottery slots (rules "lottery": [[itemid, count], ...]), place = slot index + 1.</summary>
        static List<JsonData> Lottery(PlayerState p)
        {
            var list = new List<JsonData>();
            int i = 0;
            foreach (var s in J.Items(J.F(p.World.Rules, "lottery")))
            {
                i++;
                list.Add(J.Obj("itemid", J.I(s[0]), "count", J.I(s[1]), "id", i, "place", i, "is_get", false));
            }
            if (list.Count == 0) list.Add(J.Obj("itemid", 1, "count", 1000, "id", 1, "place", 1, "is_get", false));
            return list;
        }

        static JsonData Item2029(PlayerState o, List<PlayerState> ranked, JsonData got)
        {
            var item = J.Obj("uid", o.Uid, "uname", J.S(o.Info, "uname"), "rank", ranked.IndexOf(o) + 1, "upower_history", J.I(o.Info, "upower"),
                "get_reward", got == null ? "" : string.Join(",", J.Items(got).Select(g => J.I(g))));
            return item;
        }
    }
}
