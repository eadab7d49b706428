// Stand-in for the game's server: missions (G30) and the rebel campaign stages (G31) with their battles (G32).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class Jobs_Stages
    {
        static readonly Random Rng = new Random();

        public static void Register(RpcTable t)
        {
            // ---- G30 missions from cfg_mission; progress by mission_finish ("building|<type>", "ulevel", "pirate", "rebel", "state_build"; a number on the world bar) against value
            t.Add("getMissionInfo", (p, a) => RpcTable.Ok(Missions(p)));
            t.Add("getMissionReward", (p, a) =>
            {
                int tid = J.I(J.Arg(a, 0));
                var row = Kit.Row("cfg_mission", "tid", tid);
                if (row == null) return RpcTable.Err(2, "任务不存在");
                var got = Kit.Sec(p, "mission_got", () => J.Arr());
                if (J.Items(got).Any(g => J.I(g) == tid)) return RpcTable.Err(3, "奖励已领取");
                if (Done(p, row) < Need(row)) return RpcTable.Err(3, "任务尚未完成");
                got.Add(tid);
                string reward = Jobs.Str(Jobs.Parse(Kit.T(row, "reward")));
                Kit.Grant(p, reward);
                return RpcTable.Ok(J.Obj("get_items", Kit.Item3(reward)));
            });
            // ---- G31 rebel stages
            t.Add("getUserRebelInfo", (p, a) => RpcTable.Ok(p["rebel"]));
            t.Add("getUserRebelStarInfo", (p, a) =>
            {
                var list = J.Arr();
                foreach (var mid in Kit.Ints(J.S(J.Arg(a, 0)))) list.Add(J.Find(p["rebel_stars"], "mid", mid) ?? J.Obj("mid", mid, "win_count", 0, "star", 0, "get_first", 0, "get_second", 0));
                return RpcTable.Ok(list);
            });
            t.Add("atkDungeon", (p, a) =>
            {
                int mid = J.I(J.Arg(a, 0));
                var rebel = p["rebel"];
                if (mid < 1 || mid > J.I(rebel, "next_rebel", 1) || (Kit.Rows("cfg_rebel_dungeon").Count > 0 && Kit.Row("cfg_rebel_dungeon", "mid", mid) == null))
                    return RpcTable.Err(2, "未发现叛军");
                int cost = Jobs.Rule(p, "rebel_tili", 6);
                if (J.I(p.Info, "u_tili") < cost) return RpcTable.Err(100, "行动力不足");
                var ships = J.Items(p["ships"]).Where(s => J.I(s, "team_id") > 0 && J.I(s, "status") == 1 && J.I(s, "hp") > 0).ToList();
                if (ships.Count == 0) return RpcTable.Err(3, "请先编队并补充士兵");
                Kit.Add(p, 13, -cost);
                var fight = Fight.Run(p.Uid, ships, 0, Fight.Monsters("cfg_dungeon_monst", mid, 3));
                int star = !fight.Win ? 0 : fight.AtkLoss * 3 < fight.AtkTotal ? 3 : fight.AtkLoss * 3 < fight.AtkTotal * 2 ? 2 : 1;
                string prize = "";
                if (fight.Win)
                {
                    var st = Star(p, mid);
                    st["win_count"] = J.I(st, "win_count") + 1;
                    st["star"] = Math.Max(J.I(st, "star"), star);
                    if (mid == J.I(rebel, "next_rebel", 1)) { rebel["cur_rebel"] = mid + 1; rebel["next_rebel"] = mid + 1; }
                    prize = Kit.Grant(p, Prize(mid));
                    var d = Kit.Daily(p);
                    d["rebel_wins"] = J.I(d, "rebel_wins") + 1;
                }
                // the replay is kept like a mail's (getBattleReport owner, report_id); only the last stage fight's is kept
                string reportId = p.Uid + "_rebel";
                Kit.Sec(p, "reports", () => J.Obj())[reportId] = fight.Report();
                return RpcTable.Ok(J.Obj("win", fight.Win ? 1 : 0, "battle_report", J.Obj("mid", mid, "win", fight.Win ? 1 : 0, "star", star, "owner", p.Uid, "report_id", reportId),
                    "tili_cost", cost, "prize", prize));
            });
            t.Add("sweepDungeon", (p, a) =>
            {
                int mid = J.I(J.Arg(a, 0)), count = Math.Max(1, J.I(J.Arg(a, 1), 1));
                var st = Star(p, mid);
                bool card = J.L(J.F(p.D, "month_card"), "card_end_ts") > J.Now;
                if (J.I(st, "star") < 3 && !card) return RpcTable.Err(3, "三星通关或拥有月卡后才能扫荡");
                int cost = Jobs.Rule(p, "rebel_tili", 6) * count;
                if (J.I(p.Info, "u_tili") < cost) return RpcTable.Err(100, "行动力不足");
                Kit.Add(p, 13, -cost);
                var prize = Jobs.Parse(Prize(mid)).Select(i => (i.id, i.n * count)).ToList();
                string got = Kit.Grant(p, Jobs.Str(prize));
                st["win_count"] = J.I(st, "win_count") + count;
                var d = Kit.Daily(p);
                d["rebel_wins"] = J.I(d, "rebel_wins") + count;
                return RpcTable.Ok(J.Obj("tili_cost", cost, "prize", got, "ship_info", J.Arr()));
            });
            t.Add("getRebelShip", (p, a) => Search(p, J.I(J.Arg(a, 0)), true));
            t.Add("getRebelEquip", (p, a) => Search(p, J.I(J.Arg(a, 0)), false));
            t.Add("buyComponent", (p, a) => J.I(J.Arg(a, 0)) <= 0 ? RpcTable.Err(2, "数量错误") : Kit.Buy(p, 34, J.I(J.Arg(a, 0))));
        }

        static readonly Dictionary<int, string> _sent = new Dictionary<int, string>();   // uid -> mission progress the client last read

        /// <summary>After each RPC: when the progress of the missions the client read has changed, push 2032 (the client re-reads them).</summary>
        public static void AfterRpc(PlayerState p)
        {
            if (p == null || !_sent.TryGetValue(p.Uid, out var last)) return;
            var now = Signature(Build(p));
            if (now == last) return;
            _sent[p.Uid] = now;
            Jobs.PushAfter(p, 2032, "");
        }

        static string Signature(JsonData list) =>
            string.Join(",", new[] { J.F(list, "main_mission") }.Concat(J.Items(list["branch_mission"])).Concat(J.Items(list["mission"]))
                .Where(m => m != null).Select(m => J.I(m, "tid") + ":" + J.I(m, "finished") + ":" + J.I(m, "do_number")));

        /// <summary>The target of mission_finish: value (a level, a stage), else need_count.</summary>
        static long Need(Dictionary<string, string> row) => Math.Max(1, Kit.N(row, "value") > 0 ? Kit.N(row, "value") : Kit.N(row, "need_count", 1));

        static long Done(PlayerState p, Dictionary<string, string> row)
        {
            var f = Kit.T(row, "mission_finish").Split('|');
            if (int.TryParse(f[0], out _))   // the world mission bar: a number to reach; the mission says what counts (WorldMission.DoMission)
                f = new[] { Kit.N(row, "tid") / 10 == 2001 || Kit.N(row, "tid") / 10 == 2002 ? "pirate" : "" };
            switch (f[0])
            {
                case "building": return J.Items(p["buildings"]).Where(b => J.I(b, "building_type") == (f.Length > 1 ? int.Parse(f[1]) : 10)).Select(b => J.I(b, "building_level")).DefaultIfEmpty(0).Max();
                case "ulevel": return J.I(p.Info, "ulevel");
                case "pirate": return J.I(Kit.Sec(p, "wild", () => J.Obj("win_lv", 0)), "win_lv");
                case "rebel": return J.I(p["rebel"], "cur_rebel") - 1;
                case "state_build": return J.I(Kit.Daily(p), "state_build");
                default: return 0;
            }
        }

        /// <summary>The mission list as sent to the client (its progress is remembered for AfterRpc).</summary>
        static JsonData Missions(PlayerState p) { var list = Build(p); _sent[p.Uid] = Signature(list); return list; }

        /// <summary>P_MissionList: the first main mission not yet rewarded, the rest split into world tasks (show_group 1) and branch missions.</summary>
        static JsonData Build(PlayerState p)
        {
            var got = Kit.Sec(p, "mission_got", () => J.Arr());
            var open = Kit.Rows("cfg_mission").Where(r => !J.Items(got).Any(g => J.I(g) == Kit.N(r, "tid"))).OrderBy(r => Kit.N(r, "tid")).ToList();
            Func<Dictionary<string, string>, JsonData> m = r =>
            {
                // the list shows do_number/need_count: a single goal counts 0 or 1, a counted one its progress
                long done = Done(p, r), need = Need(r), count = Math.Max(1, Kit.N(r, "need_count", 1));
                return J.Obj("tid", (int)Kit.N(r, "tid"), "gtype", (int)Kit.N(r, "gtype"), "finished", done >= need ? 1 : 0,
                    "do_number", (int)(count == 1 ? (done >= need ? 1 : 0) : Math.Min(done, count)));
            };
            var main = open.FirstOrDefault(r => Kit.N(r, "gtype") == 0);
            var branch = J.Arr();
            var world = J.Arr();
            foreach (var r in open.Where(r => Kit.N(r, "gtype") != 0))   // later main missions wait for this one
                (Kit.N(r, "show_group") == 1 ? world : branch).Add(m(r));
            return J.Obj("main_mission", main == null ? null : m(main), "branch_mission", branch, "mission", world);
        }

        static JsonData Star(PlayerState p, int mid)
        {
            var st = J.Find(p["rebel_stars"], "mid", mid);
            if (st == null) p["rebel_stars"].Add(st = J.Obj("mid", mid, "win_count", 0, "star", 0, "get_first", 0, "get_second", 0));
            return st;
        }

        static string Prize(int mid) => Jobs.Str(new[] { (1, 500L * mid), (2, 500L * mid), (34, 1L) });

        /// <summary>
        /// Searching a cleared stage's ship_reward ("id|x|x|price,..."): one ship = free, one item (a blueprint) = its price; two = the first search is free and finds one
        /// of the two by chance, the next finds the other for its price in ship parts (item 34). Blueprints (getRebelEquip) likewise.
        /// </summary>
        static JsonData Search(PlayerState p, int mid, bool ships)
        {
            var st = Star(p, mid);
            if (J.I(st, "win_count") == 0) return RpcTable.Err(3, "请先击败该叛军");
            var rewards = Kit.T(Kit.Row("cfg_rebel_dungeon", "mid", mid), "ship_reward").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(e => e.Split('|')).ToList();
            if (rewards.Count == 0) return RpcTable.Err(2, "该叛军没有可搜寻的奖励");
            int first = J.I(st, "get_first"), second = J.I(st, "get_second");
            int pick, price;
            if (rewards.Count == 1) { if (first != 0) return RpcTable.Err(3, "奖励已被找到"); pick = 0; price = ships ? 0 : int.Parse(rewards[0][3]); }
            else if (first == 0 && second == 0) { pick = Rng.Next(2); price = 0; }
            else if (first == 0) { pick = 0; price = int.Parse(rewards[0][3]); }
            else if (second == 0) { pick = 1; price = int.Parse(rewards[1][3]); }
            else return RpcTable.Err(3, "奖励已被找到");
            if (p.ItemCount(34) < price) return RpcTable.Err(100, "战舰部件不足");
            p.AddItem(34, -price);
            int id = int.Parse(rewards[pick][0]);
            var before = J.Items(p["ships"]).Select(s => J.I(s, "ship_id")).ToList();
            var given = Jobs.Give(p, new List<(int id, long n)> { (id, 1) });   // a ship already owned comes as its parts
            var newShips = J.Arr();
            var items = J.Arr();
            foreach (var s in J.Items(p["ships"]).Where(s => !before.Contains(J.I(s, "ship_id")))) newShips.Add(s);
            foreach (var g in given.Where(g => !J.Items(newShips).Any(s => J.I(s, "ship_id") == g.id))) items.Add(J.Obj("itemid", g.id, "count", g.n));
            if (pick == 0) st["get_first"] = 1; else st["get_second"] = 1;
            return RpcTable.Ok(J.Obj("get_items", items, "get_ships", ships ? newShips : J.Arr(), "get_first", J.I(st, "get_first"), "get_second", J.I(st, "get_second"), "cost_item", price));
        }
    }
}
