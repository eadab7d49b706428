// Stand-in for the game's server: the faction (G33-G43) — status and notice, construction, missions and warehouse, rankings, election, rank promotion, planets, pioneer missions, throne hall, defense center, mine bureau.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class Jobs_Faction
    {
        const int MaxBuilds = 11;   // the client's DailyActionInfo.MaxDailyStateBuildCount

        public static void Register(RpcTable t)
        {
            // ---- G33 hub and notice
            t.Add("getStateInfo", (p, a) => RpcTable.Ok(State(p)));
            t.Add("changeStateDesc", (p, a) =>
            {
                string text = J.S(J.Arg(a, 0)).Trim();
                if (text.Length == 0) return RpcTable.Err(2, "公告不能为空");
                if (J.I(p.Info, "uchief") != 1) return RpcTable.Err(3, "只有势力指挥官可以修改公告");
                Faction(p)["state_desc"] = text.Length > 200 ? text.Substring(0, 200) : text;
                foreach (var o in Members(p).Where(o => o.Session != null)) o.Push(2064, "0");   // PUSH_STATE_BROADCAST: action code 0 (not the daily report): the hub refetches the state
                return RpcTable.Ok("ok");
            });
            // ---- G34 construction
            t.Add("doStateBuild", (p, a) =>
            {
                var d = Kit.Daily(p);
                int times = J.I(d, "state_build") + 1;
                if (times > MaxBuilds) return RpcTable.Err(3, "今日建设次数已满");
                var f = Faction(p);
                int lv = J.I(f, "state_lv", 1);
                var row = BuildRow(lv, times);
                var cost = new[] { (1, Kit.N(row, "metal", 1000L * times)), (2, Kit.N(row, "crystal", 1000L * times)), (3, Kit.N(row, "energy", 0)) };
                var lack = Kit.Lack(p, cost);
                if (lack != null) return lack;
                string paid = Jobs.Str(cost);
                Kit.Pay(p, cost);
                int face = (int)Kit.N(row, "face", 10);
                AddExp(f, (int)Kit.N(row, "exp", 100));
                Kit.Add(p, 18, face);
                d["state_build"] = times;
                Week(p)["build"] = J.I(Week(p), "build") + 1;
                Jobs.PushAfter(p, 2060, "");   // faction missions and pioneer missions count constructions
                Jobs.PushAfter(p, 2062, "");
                Jobs.PushAfter(p, 2043, "2019");   // and the task activity: the client refetches it
                return RpcTable.Ok(J.Obj("face", face, "need_items", paid, "state_lv", J.I(f, "state_lv", 1), "state_exp", J.I(f, "state_exp")));
            });
            // ---- G35 missions and warehouse
            t.Add("getUserStateMission", (p, a) => RpcTable.Ok(StateMissions(p)));
            t.Add("getStateMissionReward", (p, a) =>
            {
                var sm = StateMissions(p);
                var m = J.Find(sm["state_mission"], "tid", J.I(J.Arg(a, 0)));
                if (m == null) return RpcTable.Err(2, "任务不存在");
                if (J.I(m, "finished") == 0) return RpcTable.Err(3, "任务尚未完成");
                if (J.I(m, "get_reward") == 1) return RpcTable.Err(3, "奖励已领取");
                var row = Kit.Row("cfg_state_mission", "tid", J.I(m, "tid"));
                var res = Jobs.Parse(row == null ? "1|5000,2|5000" : Kit.T(row, "reward_res"));
                var store = Store(p);
                var lvRow = Kit.Row("cfg_lv_state", "lv", J.I(Faction(p), "state_lv", 1));
                long capM = Kit.N(lvRow, "store_metal", 100000), capC = Kit.N(lvRow, "store_crystal", 100000);
                long addM = res.Where(r => r.id == Jobs.Metal).Sum(r => r.n), addC = res.Where(r => r.id == Jobs.Crystal).Sum(r => r.n);
                if ((addM > 0 && J.L(store, "store_metal") >= capM) || (addC > 0 && J.L(store, "store_crystal") >= capC))
                    return RpcTable.Err(3, "势力仓库已满，无法领取势力任务奖励");
                store["store_metal"] = Math.Min(capM, J.L(store, "store_metal") + addM);
                store["store_crystal"] = Math.Min(capC, J.L(store, "store_crystal") + addC);
                store["store_energy"] = J.L(store, "store_energy") + res.Where(r => r.id == Jobs.Energy).Sum(r => r.n);
                string other = row == null ? "" : Kit.T(row, "reward_other");
                Kit.Grant(p, other);
                m["get_reward"] = 1;
                return RpcTable.Ok(J.Obj("get_items", Kit.Item3(Jobs.Str(res.Concat(Jobs.Parse(other))))));
            });
            t.Add("getStateStoreInfo", (p, a) =>
            {
                var s = Store(p);
                return RpcTable.Ok(J.Obj("store_info", s, "exchange_res", "", "exchanger_count", 0));
            });
            t.Add("drawResourceFromStateStore", (p, a) =>
            {
                var s = Store(p);
                long m = J.L(s, "store_metal"), c = J.L(s, "store_crystal");
                if (m + c <= 0) return RpcTable.Err(3, "势力仓库是空的");
                s["store_metal"] = 0L; s["store_crystal"] = 0L;
                p.AddRes(m, c, 0);
                Jobs.PushRes(p);
                return RpcTable.Ok(J.Obj("add_metal", m, "add_crystal", c));
            });
            // ---- G36 rankings and weekly steps (type 1 base attacks, 2 wars, 3 construction; id = type*100 + 1 + step)
            t.Add("getStateRankInfo", (p, a) =>
            {
                // rules.state_rank_reward: the weekly rank bands [rank_min, rank_max, reward] every rank row shows its reward from
                var bands = J.Arr();
                int bid = 0;
                foreach (var band in J.Items(J.F(p.World.Rules, "state_rank_reward")))
                    bands.Add(J.Obj("id", ++bid, "type", 0, "rank_min", J.I(band[0]), "rank_max", J.I(band[1]), "reward", J.S(band[2])));
                var r = J.Obj("got_reward", Kit.Sec(p, "rank_got", () => J.Arr()), "cfg_state_rank_reward", bands);
                foreach (var (key, list, me) in new[] { ("city", "city_battle", "me_city_battle_rank"), ("state", "state_battle", "me_state_battle_rank"), ("build", "build", "me_build_rank") })
                {
                    var sorted = Members(p).OrderByDescending(o => J.I(Week(o), key)).ThenBy(o => o.Uid).ToList();
                    var arr = J.Arr();
                    foreach (var o in sorted.Take(20))
                        arr.Add(J.Obj("uid", o.Uid, "uname", J.S(o.Info, "uname"), "ulevel", J.I(o.Info, "ulevel"), "uphoto", J.I(o.Info, "uphoto"), "ustate", J.I(o.Info, "ustate"), "count", J.I(Week(o), key)));
                    r[list] = arr;
                    r[me] = J.Obj("rank", sorted.IndexOf(p) + 1, "count", J.I(Week(p), key));
                }
                return RpcTable.Ok(r);
            });
            t.Add("getStateRankReward", (p, a) =>
            {
                int type = J.I(J.Arg(a, 0)), id = J.I(J.Arg(a, 1)), step = id - type * 100 - 1;
                var steps = RewardSteps(type);
                if (step < 0 || step >= steps.Count) return RpcTable.Err(2, "奖励不存在");
                var got = Kit.Sec(p, "rank_got", () => J.Arr());
                if (J.Find(got, "id", id) != null) return RpcTable.Err(3, "奖励已领取");
                int count = J.I(Week(p), type == 1 ? "city" : type == 2 ? "state" : "build");
                if (count < steps[step].count) return RpcTable.Err(3, "未达到领取条件");
                got.Add(J.Obj("id", id, "type", type));
                return RpcTable.Ok(Kit.Grant(p, steps[step].reward));
            });
            // ---- G37 election: sign-up Mon-Thu, vote Fri-Sat, cool Sunday (honour decides); the top of each faction becomes its commander
            t.Add("getElectionInfo", (p, a) =>
            {
                int step = J.I(p.World.Rules, "election_step", 0);
                if (step == 0) { var dow = DateTimeOffset.FromUnixTimeSeconds(J.Now).DayOfWeek; step = dow == DayOfWeek.Sunday ? 3 : dow >= DayOfWeek.Friday ? 2 : 1; }
                var list = J.Arr();
                var ranked = Members(p).OrderByDescending(o => J.I(o.Info, "uface")).ThenBy(o => o.Uid).ToList();
                if (step == 3)
                    foreach (var o in ranked) o.Info["uchief"] = o == ranked[0] ? 1 : 0;
                int i = 0;
                foreach (var o in ranked)
                    list.Add(J.Obj("uid", o.Uid, "uname", J.S(o.Info, "uname"), "ulevel", J.I(o.Info, "ulevel"), "uphoto", J.I(o.Info, "uphoto"),
                        "ustate", J.I(o.Info, "ustate"), "count", J.I(o.Info, "uface"), "rank", ++i));
                if (step == 3) Faction(p)["auth_name"] = J.S(ranked[0].Info, "uname");
                return RpcTable.Ok(J.Obj("step", step, "elec_list", list));
            });
            // ---- G38 military rank: the next cfg_lv_office row's honour and items
            t.Add("officeLvUp", (p, a) =>
            {
                int lv = J.I(p.Info, "uoffice_lv");
                var next = Kit.Row("cfg_lv_office", "office_lv", lv + 1);
                if (next == null) return RpcTable.Err(3, "已达到最高军衔");
                var cost = new List<(int, long)> { (18, Kit.N(next, "need_face")) };
                cost.AddRange(Jobs.Parse(Kit.T(next, "need_item")));
                var lack = Kit.Lack(p, cost);
                if (lack != null) return lack;
                Kit.Pay(p, cost);
                p.Info["uoffice_lv"] = lv + 1;
                return RpcTable.Ack();
            });
            // ---- G39 faction planets
            t.Add("getStatePlanetInfo", (p, a) =>
            {
                var list = J.Arr();
                foreach (var pl in Globe.Of(p).Planets.Values.Where(v => J.I(v, "land_type") > 1000 && J.I(v, "state") == J.I(p.Info, "ustate")))
                {
                    var lord = p.World.ByUid(J.I(pl, "cqr_uid"));
                    list.Add(J.Obj("land_type", J.I(pl, "land_type"), "castle_id", J.I(pl, "planet_id"), "land_lv", J.I(pl, "land_lv"),
                        "rebuild", J.L(pl, "hp") < J.L(pl, "hp_max") ? 1 : 0, "rebuild_uid", J.I(pl, "cqr_uid"), "uname", lord == null ? "" : J.S(lord.Info, "uname"),
                        "hp", J.L(pl, "hp"), "hp_max", J.L(pl, "hp_max")));
                }
                return RpcTable.Ok(list);
            });
            // ---- G40 pioneer missions (cfg_slxf) for the current week
            t.Add("getStateSlxfInfo", (p, a) => RpcTable.Ok(J.Obj("slxf_mission", Slxf(p))));
            t.Add("getStateSlxfReward", (p, a) =>
            {
                var m = J.Find(Slxf(p), "tid", J.I(J.Arg(a, 0)));
                if (m == null) return RpcTable.Err(2, "任务不存在");
                if (J.I(m, "finished") == 0) return RpcTable.Err(3, "任务尚未完成");
                if (J.I(m, "get_reward") == 1) return RpcTable.Err(3, "奖励已领取");
                m["get_reward"] = 1;
                string reward = Kit.T(Kit.Row("cfg_slxf", "tid", J.I(m, "tid")), "reward");
                return RpcTable.Ok(J.Obj("get_items", Kit.Item3(Kit.Grant(p, reward))));
            });
            // ---- G41 throne hall: step 0 open -> 1 the faction kills monster_num monsters -> 2 commander level -> next seat
            t.Add("getThroneHallMissionInfo", (p, a) => RpcTable.Ok(Meeting(p)));
            t.Add("openThroneHallMission", (p, a) => MeetingStep(p, a, 0, m => { m["step"] = 1; m["do_number"] = 0; }));
            t.Add("doThroneHallMission", (p, a) => MeetingStep(p, a, 1, m => { m["step"] = 2; }));
            t.Add("finishThroneHallMission", (p, a) => MeetingStep(p, a, 2, m => { m["tid"] = J.I(m, "tid") + 1; m["step"] = 0; m["do_number"] = 0; }));
            // ---- G42 defense center
            t.Add("getAllShipsForShied", (p, a) => RpcTable.Ok(J.Obj("shieldships", Shield(p))));
            t.Add("pickShipUpForShied", (p, a) => ShieldSet(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1)), false));
            t.Add("replaceShipForShied", (p, a) => ShieldSet(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1)), true));
            t.Add("takeShipDownForShied", (p, a) => ShieldSet(p, J.I(J.Arg(a, 0)), 0, true));
            t.Add("goldRepairShipInShied", (p, a) =>
            {
                var slot = J.Find(Shield(p), "index_pos", J.I(J.Arg(a, 0)));
                var ship = slot == null ? null : J.Find(p["ships"], "ship_id", J.I(slot, "ship_id"));
                if (ship == null) return RpcTable.Err(2, "该舰位没有战舰");
                int max = Math.Max(1, J.I(ship, "hp_max")), lost = max - J.I(slot, "soldier");
                if (lost <= 0) return RpcTable.Err(3, "战舰不需要修理");
                int gold = (int)Math.Ceiling(lost * 100.0 / max);
                if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "氪晶不足");
                p.AddGold(-gold);
                slot["soldier"] = max;
                slot["last_repair_ts"] = (int)J.Now;
                return RpcTable.Ok(J.Obj("cost_gold", gold, "indexInfo", slot));
            });
            // ---- G43 mine bureau seats (seat n opens with throne mission cfg_thronehall type 1, param n)
            t.Add("getAllShipsForMine", (p, a) => RpcTable.Ok(J.Obj("all_gatherships", Bureau(p))));
            t.Add("pickShipUpForMine", (p, a) => BureauSet(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1))));
            t.Add("replaceShipForMine", (p, a) => BureauSet(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1))));
            t.Add("takeShipDownForMine", (p, a) => BureauSet(p, J.I(J.Arg(a, 0)), 0));
        }

        // ---- faction data shared by its members (Globe.Factions), the player's own part in "state"
        public static List<PlayerState> Members(PlayerState p) => p.World.Players.Where(o => J.I(o.Info, "ustate") == J.I(p.Info, "ustate")).ToList();

        public static JsonData Faction(PlayerState p)
        {
            var g = Globe.Of(p);
            int s = J.I(p.Info, "ustate");
            if (!g.Factions.TryGetValue(s, out var f)) g.Factions[s] = f = J.Obj("state", s, "auth_name", "", "state_desc", "", "state_lv", 1, "state_exp", 0);
            return f;
        }

        static JsonData State(PlayerState p)
        {
            var f = Faction(p);
            var own = p["state"];
            var g = Globe.Of(p);
            int rank = 1 + g.Factions.Values.Count(o => J.I(o, "state_lv") * 1000000L + J.I(o, "state_exp") > J.I(f, "state_lv") * 1000000L + J.I(f, "state_exp"));
            return J.Obj("auth_name", J.S(f, "auth_name"), "state_desc", J.S(f, "state_desc"), "state_lv", J.I(f, "state_lv", 1), "state_rank", rank,
                "state", J.I(p.Info, "ustate"), "state_exp", J.I(f, "state_exp"), "exchange_res", "", "throne_lv", J.I(own, "throne_lv"), "throne_exp", J.I(own, "throne_exp"));
        }

        static Dictionary<string, string> BuildRow(int lv, int times)
        {
            Dictionary<string, string> best = null;
            foreach (var r in Kit.Rows("cfg_state_build").Where(r => Kit.N(r, "lv") == lv))
            {
                if (Kit.N(r, "times") == times) return r;
                if (Kit.N(r, "times") < times && (best == null || Kit.N(r, "times") > Kit.N(best, "times"))) best = r;
            }
            return best;
        }

        static void AddExp(JsonData f, int exp)
        {
            int lv = J.I(f, "state_lv", 1), e = J.I(f, "state_exp") + exp;
            for (var row = Kit.Row("cfg_lv_state", "lv", lv); row != null && Kit.Row("cfg_lv_state", "lv", lv + 1) != null && e >= Kit.N(row, "exp"); row = Kit.Row("cfg_lv_state", "lv", lv))
            { e -= (int)Kit.N(row, "exp"); lv++; }
            f["state_lv"] = lv; f["state_exp"] = e;
        }

        /// <summary>Weekly counters (base attacks won, wars joined, constructions), reset on Monday.</summary>
        public static JsonData Week(PlayerState p)
        {
            var w = Kit.Sec(p, "week", () => J.Obj("week_ts", 0L));
            long day = Kit.DayStart(J.Now, p.World), monday = day - ((int)DateTimeOffset.FromUnixTimeSeconds(day + 43200).DayOfWeek + 6) % 7 * 86400L;
            if (J.L(w, "week_ts") != monday) { w["week_ts"] = monday; w["city"] = 0; w["state"] = 0; w["build"] = 0; w["pirate"] = 0; p.D["rank_got"] = J.Arr(); if (p.D.ContainsKey("slxf_week")) p.D.Remove("slxf_week"); }
            return w;
        }

        static List<(long count, string reward)> RewardSteps(int type)
        {
            var rows = Kit.Rows("cfg_state_reward").Where(r => Kit.N(r, "type") == type).OrderBy(r => Kit.N(r, "count")).Select(r => (Kit.N(r, "count"), Kit.T(r, "reward"))).ToList();
            return rows.Count > 0 ? rows : new List<(long, string)> { (5, "10|20"), (20, "10|50"), (50, "10|100") };
        }

        /// <summary>Mission progress by what the mission counts: its click/name text names the action (build, pirate, attack, stage), else construction.</summary>
        public static int Progress(PlayerState p, string what, bool weekly)
        {
            what = (what ?? "").ToLowerInvariant();
            var d = weekly ? Week(p) : Kit.Daily(p);
            if (what.Contains("pirate") || what.Contains("海盗")) return J.I(d, weekly ? "pirate" : "daily_pirate_count");
            if (what.Contains("attack") || what.Contains("进攻")) return J.I(Week(p), "city");
            if (what.Contains("stage") || what.Contains("叛军")) return J.I(Kit.Daily(p), "rebel_wins");
            return J.I(d, weekly ? "build" : "state_build");
        }

        static JsonData StateMissions(PlayerState p)
        {
            var sm = p["state_mission"];
            long next = Kit.DayStart(J.Now, p.World) + 86400;
            if (J.L(sm, "refresh_ts") != next)
            {
                sm["refresh_ts"] = next;
                var list = J.Arr();
                foreach (var r in Kit.Rows("cfg_state_mission"))
                    list.Add(J.Obj("start_ts", next - 86400, "finished", 0, "get_reward", 0, "do_number", 0, "tid", (int)Kit.N(r, "tid")));
                sm["state_mission"] = list;
            }
            Tally(p, sm["state_mission"], "cfg_state_mission", "click", false);
            return sm;
        }

        /// <summary>Each task's do_number and finished from the player's progress on its row's condition (column col + mission_desc).</summary>
        static void Tally(PlayerState p, JsonData tasks, string table, string col, bool weekly)
        {
            foreach (var m in J.Items(tasks))
            {
                var r = Kit.Row(table, "tid", J.I(m, "tid"));
                int n = Progress(p, Kit.T(r, col) + Kit.T(r, "mission_desc"), weekly), need = (int)Kit.N(r, "need_count", 1);
                m["do_number"] = Math.Min(n, need);
                m["finished"] = n >= need ? 1 : 0;
            }
        }

        static JsonData Store(PlayerState p)
        {
            var s = p["state_store"]["store_info"];
            s["uid"] = p.Uid;
            return s;
        }

        static JsonData Slxf(PlayerState p)
        {
            Week(p);
            var list = Kit.Sec(p, "slxf_week", () =>
            {
                long start = J.L(Week(p), "week_ts");
                var l = J.Arr();
                foreach (var r in Kit.Rows("cfg_slxf"))
                    l.Add(J.Obj("start_ts", start, "end_ts", start + 7 * 86400, "finished", 0, "get_reward", 0, "do_number", 0, "tid", (int)Kit.N(r, "tid")));
                return l;
            });
            Tally(p, list, "cfg_slxf", "mission_finish", true);
            return list;
        }

        static JsonData Meeting(PlayerState p)
        {
            var m = p["meeting"];
            m["uid"] = p.Uid;
            if (J.I(m, "tid") == 0) m["tid"] = Kit.Rows("cfg_thronehall").Select(r => (int)Kit.N(r, "id")).DefaultIfEmpty(1).Min();
            var row = Kit.Row("cfg_thronehall", "id", J.I(m, "tid"));
            if (J.I(m, "step") == 1) m["finished"] = J.I(m, "do_number") >= Kit.N(row, "monster_num", 10);
            else if (J.I(m, "step") == 2) m["finished"] = J.I(p.Info, "ulevel") >= NeedLv(p, row);
            else m["finished"] = false;
            return m;
        }

        static int NeedLv(PlayerState p, Dictionary<string, string> row)
        {
            var cmd = Kit.Row("cfg_throne_commander", "lv", J.I(p["state"], "throne_lv"));
            foreach (var e in Kit.T(cmd, "need_lv").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = e.Split('|');
                if (f.Length >= 3 && f[0] == Kit.T(row, "type") && f[1] == Kit.T(row, "param")) return int.Parse(f[2]);
            }
            return 0;
        }

        static JsonData MeetingStep(PlayerState p, JsonData a, int step, Action<JsonData> next)
        {
            var m = Meeting(p);
            if (J.I(J.Arg(a, 0)) != J.I(m, "tid")) return RpcTable.Err(2, "任务不存在");
            if (J.I(m, "step") != step) return RpcTable.Err(3, "任务阶段不符");
            if (step > 0 && !(bool)m["finished"]) return RpcTable.Err(3, "任务尚未完成");
            if (step == 2 && Kit.Row("cfg_thronehall", "id", J.I(m, "tid")) == null) return RpcTable.Err(3, "已激活全部舰位");
            next(m);
            return RpcTable.Ok(Meeting(p));
        }

        /// <summary>A monster (land type 202) beaten: counts for every member's open step-1 throne mission; push 2067 with the new state.</summary>
        public static void MonsterKilled(PlayerState p)
        {
            foreach (var o in Members(p))
            {
                var m = o["meeting"];
                if (J.I(m, "step") != 1) continue;
                m["do_number"] = J.I(m, "do_number") + 1;
                o.Push(2067, Meeting(o).ToJson());
            }
        }

        static JsonData Shield(PlayerState p)
        {
            // seats 1..n (the client's slot index + 1): the throne commander level's ship_num, or a type 2 throne seat already activated
            var list = Kit.Sec(p, "shield_ships", () => J.Arr());
            int tid = J.I(Meeting(p), "tid");
            long slots = Math.Max(Kit.N(Kit.Row("cfg_throne_commander", "lv", J.I(p["state"], "throne_lv")), "ship_num", 1),
                Kit.Rows("cfg_thronehall").Where(r => Kit.N(r, "type") == 2 && Kit.N(r, "id") < tid).Select(r => Kit.N(r, "param")).DefaultIfEmpty(0).Max());
            for (int i = list.Count + 1; i <= Math.Min(6, slots); i++) list.Add(J.Obj("ship_id", 0, "soldier", 0, "index_pos", i, "last_repair_ts", 0));
            return list;
        }

        static JsonData ShieldSet(PlayerState p, int pos, int shipId, bool mustHave)
        {
            var slot = J.Find(Shield(p), "index_pos", pos);
            if (slot == null) return RpcTable.Err(2, "该舰位尚未解锁");
            if (mustHave && J.I(slot, "ship_id") == 0 && shipId == 0) return RpcTable.Err(3, "该舰位没有战舰");
            if (!mustHave && J.I(slot, "ship_id") != 0) return RpcTable.Err(3, "该舰位已有战舰");
            if (shipId != 0)
            {
                var ship = J.Find(p["ships"], "ship_id", shipId);
                if (ship == null) return RpcTable.Err(2, "找不到该战舰");
                if (J.I(ship, "status") >= 2) return RpcTable.Err(3, "该战舰正在执行任务");
                if (J.Items(Shield(p)).Any(s => J.I(s, "ship_id") == shipId)) return RpcTable.Err(3, "该战舰已在神盾局");
                slot["soldier"] = J.I(ship, "hp");
            }
            else slot["soldier"] = 0;
            slot["ship_id"] = shipId;
            return RpcTable.Ok(Shield(p));
        }

        static JsonData Bureau(PlayerState p)
        {
            // seats 1..4 as the client's _MineShipSelectItem.InitLock tells them: 1 with the star meeting, 2 at commander level 75, 3 and 4 by throne seats (type 1, param = seat)
            var list = Kit.Sec(p, "bureau", () => J.Arr());
            int tid = J.I(Meeting(p), "tid");
            var open = new List<int> { 1 };
            if (J.I(p.Info, "ulevel") >= 75) open.Add(2);
            open.AddRange(Kit.Rows("cfg_thronehall").Where(r => Kit.N(r, "type") == 1 && Kit.N(r, "id") < tid).Select(r => (int)Kit.N(r, "param")));
            foreach (int pos in open.Where(o => o <= 4 && J.Find(list, "index_pos", o) == null)) list.Add(J.Obj("ship_id", 0, "index_pos", pos, "state", 0));
            foreach (var s in J.Items(list))
            {
                var f = J.Items(Globe.Fleets(p)).FirstOrDefault(x => Kit.Ints(J.S(x, "ship_ids")).Contains(J.I(s, "ship_id")));
                s["state"] = J.I(s, "ship_id") == 0 ? 0 : f == null ? 1 : J.I(f, "b_type") == 3 && J.I(f, "finished") == 0 ? 3 : 2;
            }
            return list;
        }

        static JsonData BureauSet(PlayerState p, int pos, int shipId)
        {
            var slot = J.Find(Bureau(p), "index_pos", pos);
            if (slot == null) return RpcTable.Err(2, "该舰位尚未解锁");
            if (J.I(slot, "state") >= 2) return RpcTable.Err(3, "战舰正在采矿，无法撤下");
            if (shipId != 0)
            {
                var ship = J.Find(p["ships"], "ship_id", shipId);
                if (ship == null) return RpcTable.Err(2, "找不到该战舰");
                if (J.I(ship, "status") >= 2) return RpcTable.Err(3, "该战舰正在执行任务");
            }
            slot["ship_id"] = shipId;
            Bureau(p);
            return RpcTable.Ok(slot);
        }
    }
}
