// Stand-in for the game's server: production queues (robot factories 21-23 → soldiers, tech centre 6 → research, workshop 28 → materials) and their speed-ups.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class Jobs_Produce
    {
        const int Busy = CityRpc.Busy, Wait = CityRpc.Wait, Finish = CityRpc.Finish, TechLab = 6, Workshop = 28;

        public static void Register(RpcTable t)
        {
            foreach (var name in new[] { "getSoldierFactoryInfo", "getTechFactoryInfo", "getMatFactoryInfo" })
            {
                int def = name.Contains("Tech") ? TechLab : name.Contains("Mat") ? Workshop : 21;
                t.Add(name, (p, a) => RpcTable.Ok(TeamInfo(p, J.I(J.Arg(a, 0), def))));
            }
            t.Add("getAllSoldiers", (p, a) => RpcTable.Ok(J.Obj("all_soldiers", p["soldiers"])));
            t.Add("getTechResearchInfo", (p, a) => RpcTable.Ok(J.Obj("u_tech", p["techs"])));
            t.Add("produceSoldier", ProduceSoldier);
            t.Add("gainSoldiers", (p, a) => Harvest(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1), 21)));
            t.Add("gainMaterials", (p, a) => Harvest(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1), Workshop)));
            t.Add("soliderProduceCancel", CancelSoldier);
            foreach (var name in new[] { "soldierProFinishNow", "techProFinishNow", "matProFinishNow" })
                t.Add(name, FinishNow);
            t.Add("soliderTeamFree", (p, a) => FreeAcc(p, J.I(J.Arg(a, 0)), false));
            t.Add("techFreeTimeAcc", (p, a) => FreeAcc(p, J.I(J.Arg(a, 0)), true));
            t.Add("techTalentAcc", TalentAcc);
            t.Add("useAccTimeItem", UseAccItem);
            t.Add("promoteBarrByGold", BuyQueue);
            t.Add("promoteWorkShopByGold", BuyQueue);
            t.Add("upgradeBarrBuyTime", UpgradeBarrTime);
            t.Add("produceTech", ProduceTech);
            t.Add("gainTech", GainTech);
            t.Add("produceMaterial", (p, a) => ProduceMat(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1)), J.I(J.Arg(a, 2), Workshop)));
            t.Add("preProduceMaterial", (p, a) => ProduceMat(p, J.I(J.Arg(a, 0)), J.I(J.Arg(a, 1)), J.I(J.Arg(a, 3), Workshop)));
        }

        // ---- queue state: p.produce_teams[pos] = entries in order; running ones Busy, recruits behind a running one Wait, done ones Finish. End times in "end_ts".
        public static JsonData Team(PlayerState p, int pos)
        {
            var teams = p["produce_teams"];
            string key = pos.ToString();
            if (!teams.ContainsKey(key)) teams[key] = J.Arr();
            long now = J.Now, lastEnd = 0;
            bool running = false;
            foreach (var it in J.Items(teams[key]))
            {
                int used = J.I(it, "used");
                if (used == Wait && !running)
                {
                    it["end_ts"] = (lastEnd > 0 ? lastEnd : now) + J.I(it, "total_time");
                    used = Busy;
                }
                if (used == Busy)
                {
                    if (J.L(it, "end_ts") <= now) { used = Finish; lastEnd = J.L(it, "end_ts"); }
                    else running = true;
                }
                it["used"] = used;
                it["left_time"] = used == Busy ? (int)(J.L(it, "end_ts") - now) : used == Wait ? J.I(it, "total_time") : 0;
            }
            return teams[key];
        }

        static int Added(PlayerState p, int pos) => J.I(Jobs.Sec(p, "produce_extra", () => J.Obj()), pos.ToString());
        static int BarrTimeLv(PlayerState p) => J.I(p.Info, "barr_time_lv", 1);

        static JsonData TeamInfo(PlayerState p, int pos) =>
            J.Obj("produce_team", Team(p, pos), "added_team", Added(p, pos), "barr_time_lv", BarrTimeLv(p));

        /// <summary>Queues: soldiers free_queue of cfg_lv_barr at the factory level; tech 1; workshop 1; plus bought ones.</summary>
        static int TotalQueues(PlayerState p, int pos) =>
            (pos == TechLab || pos == Workshop ? 1 : J.I(Jobs.Row(p, "barr", Jobs.BuildingLv(p, pos)), "free_queue", 1)) + (pos == TechLab ? 0 : Added(p, pos));

        static JsonData Find(PlayerState p, int id, out int pos)
        {
            foreach (var key in p["produce_teams"].Keys.ToList())
            {
                var it = J.Find(Team(p, int.Parse(key)), "id", id);
                if (it != null) { pos = int.Parse(key); return it; }
            }
            pos = 0;
            return null;
        }

        /// <summary>Adds an entry (Busy; a recruit waits (Wait) while another runs: the client shows only recruits waiting); null when every queue holds an entry.</summary>
        static JsonData Enqueue(PlayerState p, int pos, int pid, int count, int time, string output, int otherFree)
        {
            var team = Team(p, pos);
            if (team.Count >= TotalQueues(p, pos)) return null;
            bool running = pid == Jobs.Soldier && J.Items(team).Any(i => J.I(i, "used") == Busy || J.I(i, "used") == Wait);
            var it = J.Obj("id", Jobs.NextId(p, "produce"), "building_pos", pos, "pid", pid, "count", count, "used", running ? Wait : Busy,
                "left_time", time, "total_time", time, "other_free", otherFree, "talent_id", 0, "out_put_rewards", output, "pre_json_data", "",
                "end_ts", J.Now + time);
            team.Add(it);
            Team(p, pos);
            return it;
        }

        static JsonData Started(PlayerState p, JsonData it, List<(int, long)> cost)
        {
            Jobs.PushRes(p);
            return RpcTable.Ok(J.Obj("produce", it, "cost_items", Jobs.Str(cost)));
        }

        // ---- soldiers. args: steps of 60 s, building pos. count = steps × barr_speed(lv); energy = count × soldier_energy
        static JsonData ProduceSoldier(PlayerState p, JsonData a)
        {
            int steps = J.I(J.Arg(a, 0)), pos = J.I(J.Arg(a, 1), 21), lv = Jobs.BuildingLv(p, pos);
            var barr = Jobs.Row(p, "barr", lv);
            if (lv <= 0 || barr == null) return RpcTable.Err(3, "机器人工厂未建成");
            int maxTime = J.I(Jobs.Row(p, "barr_upgrade", BarrTimeLv(p)), "total_ts", 300);
            if (steps < 1 || steps * 60 > maxTime) return RpcTable.Err(4, "招募时间不正确");
            int count = steps * Math.Max(1, J.I(barr, "speed", 1));
            int cap = J.I(barr, "max") + Enumerable.Range(1, Added(p, pos)).Sum(i => J.I(Jobs.Row(p, "gold_barr", i), "add_max"));
            int held = J.I(J.Find(p["soldiers"], "building_pos", pos), "soldier_count") + J.Items(Team(p, pos)).Sum(i => J.I(i, "count"));
            if (held + count > cap) return RpcTable.Err(5, "兵营容量不足");
            if (Team(p, pos).Count >= TotalQueues(p, pos)) return RpcTable.Err(2, "当前没有空闲队列");
            var cost = new List<(int, long)> { (Jobs.Energy, count * Jobs.Rule(p, "soldier_energy", 1)) };
            var err = Jobs.Pay(p, cost);
            if (err != null) return err;
            var it = Enqueue(p, pos, Jobs.Soldier, count, steps * 60, Jobs.Soldier + "|" + count, Jobs.Rule(p, "free_time", 300));
            return Started(p, it, cost);
        }

        static JsonData CancelSoldier(PlayerState p, JsonData a)
        {
            var it = Find(p, J.I(J.Arg(a, 0)), out int pos);
            if (it == null || J.I(it, "used") != Wait) return RpcTable.Err(2, "只能取消排队中的征兵");
            J.Remove(Team(p, pos), it);
            long energy = J.I(it, "count") * (long)Jobs.Rule(p, "soldier_energy", 1);
            p.AddRes(0, 0, energy);
            Jobs.PushRes(p);
            return RpcTable.Ok(J.Obj("get_items", RpcTable.ItemStr((Jobs.Energy, energy))));
        }

        /// <summary>Collects one finished entry (id) or all finished ones (id 0): soldiers into the factory's barracks, materials into the bag.</summary>
        static JsonData Harvest(PlayerState p, int id, int pos)
        {
            var team = Team(p, pos);
            var done = J.Items(team).Where(i => J.I(i, "used") == Finish && (id == 0 || J.I(i, "id") == id)).ToList();
            if (done.Count == 0) return RpcTable.Err(2, "没有可领取的产出");
            var got = new Dictionary<int, long>();
            foreach (var it in done)
            {
                J.Remove(team, it);
                foreach (var (iid, n) in Jobs.Parse(J.S(it, "out_put_rewards")))
                {
                    if (iid == Jobs.Soldier) Jobs.AddSoldiers(p, pos, (int)n); else Jobs.Give(p, iid, n);
                    got[iid] = got.GetValueOrDefault(iid) + n;
                }
            }
            return RpcTable.Ok(J.Obj("get_items", Jobs.Str(got.Select(kv => (kv.Key, kv.Value)))));
        }

        // ---- speed-ups
        static void Cut(PlayerState p, JsonData it, int pos, int seconds)
        {
            it["end_ts"] = J.L(it, "end_ts") - seconds;
            Team(p, pos);
        }

        static int TypeOf(int pos) => pos == TechLab ? 3 : pos == Workshop ? 2 : 1;

        /// <summary>args: id, pos. Finishes a running entry for crystals (ceil(min) × 1 soldiers, × 2 tech/materials). Reply {soldier_team}.</summary>
        static JsonData FinishNow(PlayerState p, JsonData a)
        {
            var it = Find(p, J.I(J.Arg(a, 0)), out int pos);
            if (it == null || J.I(it, "used") != Busy) return RpcTable.Err(2, "队列不在生产中");
            int gold = Jobs.SpeedGold(J.I(it, "left_time"), TypeOf(pos));
            var err = Jobs.PayGold(p, gold);
            if (err != null) return err;
            Cut(p, it, pos, J.I(it, "left_time"));
            return RpcTable.Ok(J.Obj("new_id", 0, "gold", gold, "soldier_team", Team(p, pos)));
        }

        /// <summary>The entry's free speed-up seconds (other_free ≥ 300) are spent; tech replies the entry, others the team.</summary>
        static JsonData FreeAcc(PlayerState p, int id, bool tech)
        {
            var it = Find(p, id, out int pos);
            if (it == null || J.I(it, "used") != Busy) return RpcTable.Err(2, "队列不在生产中");
            int s = J.I(it, "other_free");
            if (s < 300) return RpcTable.Err(3, "没有可用的免费加速");
            it["other_free"] = 0;
            Cut(p, it, pos, s);
            return tech ? RpcTable.Ok(it) : RpcTable.Ok(J.Obj("new_id", 0, "soldier_team", Team(p, pos)));
        }

        /// <summary>Research robot (talent type 2) running: once per entry, cuts the left time by its buff seconds (cfg_talent buff; CommandCenterTab3 shows buff/3600 h).</summary>
        static JsonData TalentAcc(PlayerState p, JsonData a)
        {
            var arg = J.Arg(a, 0);
            var it = Find(p, arg != null && arg.IsObject ? J.I(arg, "id") : J.I(arg), out int pos);
            if (it == null || J.I(it, "used") != Busy) return RpcTable.Err(2, "队列不在生产中");
            var robot = J.Find(p["talents"], "talent", 2);
            if (robot == null || J.L(robot, "end_ts") <= J.Now) return RpcTable.Err(3, "智能机器人未工作");
            if (J.I(it, "talent_id") != 0) return RpcTable.Err(4, "已使用过机器人加速");
            it["talent_id"] = J.I(robot, "id");
            Cut(p, it, pos, J.I(Jobs.Row(p, "talents", J.I(robot, "id")), "buff"));
            return RpcTable.Ok(it);
        }

        /// <summary>args: itemId, type (1 owned, 2 buy at cfg_item_price), building pos (100 = build team), team / entry id.</summary>
        static JsonData UseAccItem(PlayerState p, JsonData a)
        {
            int itemId = J.I(J.Arg(a, 0)), type = J.I(J.Arg(a, 1)), pos = J.I(J.Arg(a, 2)), id = J.I(J.Arg(a, 3));
            int seconds = J.I(J.F(p.World.Rules, "speed_items"), itemId.ToString());
            if (seconds <= 0) return RpcTable.Err(3, "不是加速道具");
            JsonData team = null, it = null;
            if (pos == 100)
            {
                team = J.Find(CityRpc.Teams(p), "team_id", id);
                if (team == null || J.I(team, "used") != Busy) return RpcTable.Err(2, "该建筑未在建造中");
            }
            else if ((it = Find(p, id, out pos)) == null || J.I(it, "used") != Busy) return RpcTable.Err(2, "队列不在生产中");
            int gold = 0;
            if (type == 1)
            {
                if (p.ItemCount(itemId) <= 0) return RpcTable.Err(100, "道具不足");
                p.AddItem(itemId, -1);
            }
            else
            {
                gold = Kit.ItemPrice(itemId);
                var err = Jobs.PayGold(p, gold);
                if (err != null) return err;
            }
            if (team != null) { CityRpc.CutTeam(p, team, seconds); return RpcTable.Ok(J.Obj("gold", gold, "building_team", CityRpc.Teams(p))); }
            Cut(p, it, pos, seconds);
            return RpcTable.Ok(J.Obj("gold", gold, "new_id", 0, "soldier_team", Team(p, pos)));
        }

        /// <summary>Buys one more queue: price and count from cfg_lv_gold_barr (rules gold_barr, rows 1..n).</summary>
        static JsonData BuyQueue(PlayerState p, JsonData a)
        {
            int pos = J.I(J.Arg(a, 0), 21), n = Added(p, pos) + 1;
            var row = Jobs.Row(p, "gold_barr", n);
            if (row == null) return RpcTable.Err(2, "已经扩展到最大数目了！");
            var err = Jobs.PayGold(p, J.I(row, "gold"));
            if (err != null) return err;
            p["produce_extra"][pos.ToString()] = n;
            return RpcTable.Ack();
        }

        /// <summary>Longer recruit time for all robot factories: next cfg_lv_barr_upgrade row (commander level ulv, need_item).</summary>
        static JsonData UpgradeBarrTime(PlayerState p, JsonData a)
        {
            int lv = BarrTimeLv(p);
            var next = Jobs.Row(p, "barr_upgrade", lv + 1);
            if (next == null) return RpcTable.Err(2, "已达到最高等级");
            if (J.I(p.Info, "ulevel") < J.I(next, "ulv")) return RpcTable.Err(3, "指挥官等级不足");
            var err = Jobs.Pay(p, Jobs.Parse(J.S(next, "need_item")));
            if (err != null) return err;
            p.Info["barr_time_lv"] = lv + 1;
            Jobs.PushRes(p);
            return RpcTable.Ack();
        }

        // ---- research (cfg_tech rows in rules.techs: ttype, totalstep, needtime s/step, needitem, tidneed, blvneed2, tvalue)
        static JsonData ProduceTech(PlayerState p, JsonData a)
        {
            int tid = J.I(J.Arg(a, 0));
            var row = Jobs.Row(p, "techs", tid);
            if (row == null) return RpcTable.Err(3, "没有这项科技");
            if (Jobs.BuildingLv(p, TechLab) < J.I(row, "blvneed2")) return RpcTable.Err(4, "科研中心等级不足");
            foreach (var need in J.S(row, "tidneed").Split(',', StringSplitOptions.RemoveEmptyEntries))
                if (J.I(J.Find(p["techs"], "tid", int.Parse(need)), "finished") != 1) return RpcTable.Err(5, "前置科技未完成");
            if (J.I(J.Find(p["techs"], "tid", tid), "finished") == 1) return RpcTable.Err(6, "科技已研究完成");
            if (Team(p, TechLab).Count >= TotalQueues(p, TechLab)) return RpcTable.Err(2, "当前没有空闲队列");
            var cost = Jobs.Parse(J.S(row, "needitem"));
            var err = Jobs.Pay(p, cost);
            if (err != null) return err;
            var it = Enqueue(p, TechLab, tid, 1, (int)Math.Ceiling(J.F(row, "needtime") == null ? 60 : (double)J.L(row, "needtime")), "", Jobs.Rule(p, "free_time", 300));
            return Started(p, it, cost);
        }

        /// <summary>One research step done: tstep + 1; finished once tstep reaches totalstep.</summary>
        static JsonData GainTech(PlayerState p, JsonData a)
        {
            var it = Find(p, J.I(J.Arg(a, 0)), out int pos);
            if (it == null || pos != TechLab || J.I(it, "used") != Finish) return RpcTable.Err(2, "研究尚未完成");
            J.Remove(Team(p, pos), it);
            int tid = J.I(it, "pid");
            var tech = J.Find(p["techs"], "tid", tid);
            if (tech == null) p["techs"].Add(tech = J.Obj("tid", tid, "tstep", 0, "finished", 0, "ts", 0L));
            tech["tstep"] = J.I(tech, "tstep") + 1;
            tech["finished"] = J.I(tech, "tstep") >= J.I(Jobs.Row(p, "techs", tid), "totalstep", 1) ? 1 : 0;
            tech["ts"] = J.Now;
            return RpcTable.Ok(tech);
        }

        // ---- workshop (cfg_work_shop rows in rules.work_shop by team_type: blv_need, graph_qua, produce_time, product_need, output)
        static JsonData ProduceMat(PlayerState p, int graph, int teamType, int pos)
        {
            var row = Jobs.Row(p, "work_shop", teamType);
            if (row == null) return RpcTable.Err(3, "没有这种生产");
            if (Jobs.BuildingLv(p, pos) < J.I(row, "blv_need")) return RpcTable.Err(4, "工坊等级不足");
            if (Team(p, pos).Count >= TotalQueues(p, pos)) return RpcTable.Err(2, "当前没有空闲队列");
            var cost = Jobs.Parse(J.S(row, "product_need"));
            cost.Add((graph, 1));
            var err = Jobs.Pay(p, cost);
            if (err != null) return err;
            var output = Jobs.Parse(J.S(row, "output"));
            int pid = output.Count > 0 ? output[0].id : 0;
            var it = Enqueue(p, pos, pid, 1, J.I(row, "produce_time", 60), J.S(row, "output"), Jobs.Rule(p, "free_time", 300));
            return Started(p, it, cost);
        }
    }
}
