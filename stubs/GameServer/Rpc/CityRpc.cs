// Stand-in for the game's server: base (city) RPCs: resources, tax, buildings, unlocks, build teams and their speed-ups, talents (robots).
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class CityRpc
    {
        /// <summary>ProduceState as the client's build numbers it (the enum in ProduceListItem.cs): Free 0, Busy 2, Finish 3, Wait 5.</summary>
        public const int Free = 0, Busy = 2, Finish = 3, Wait = 5;
        const int Hq = 10, TechLab = 6;

        public static void Register(RpcTable t)
        {
            t.Add("getUserResource", (p, a) => RpcTable.Ok(p.Res));
            t.Add("getGovTaxInfo", (p, a) => { SettleTax(p); return RpcTable.Ok(p["tax"]); });
            t.Add("gainTax", GainTax);
            t.Add("getBuildingInfo", (p, a) => { SettleTeams(p); return RpcTable.Ok(p["buildings"]); });
            t.Add("getBuildingTeamInfo", (p, a) => { SettleTeams(p); AutoBuild(p); return RpcTable.Ok(Teams(p)); });
            t.Add("doBuildingLvUp", LvUp);
            t.Add("BuildingLvUpNowFree", FreeSpeedUp);
            t.Add("BuildingLvUpNowCharge", (p, a) =>
            {
                var team = BusyTeam(p, J.I(J.Arg(a, 0)));
                if (team == null) return RpcTable.Err(2, "该建筑未在建造中");
                int gold = Jobs.SpeedGold(J.I(team, "left_time"), 1);
                var err = Jobs.PayGold(p, gold);
                if (err != null) return err;
                FinishTeam(p, team);
                return RpcTable.Ok(J.Obj("gold", gold, "building_team", Teams(p)));
            });
            t.Add("unlockBuilding", UnlockBuilding);
            t.Add("missionUnlockSomeLand", UnlockLand);
            t.Add("addBuildingTeam", (p, a) =>
            {
                if (J.I(p.Info, "ulevel") < Jobs.Rule(p, "second_team_level", 15)) return RpcTable.Err(3, "指挥官等级不足");
                int itemId = J.I(J.Arg(a, 0)) is int i && Jobs.Row(p, "team_item_days", i) != null ? i : 15001;
                int gold = Kit.ItemPrice(itemId);
                var err = Jobs.PayGold(p, gold);
                if (err != null) return err;
                ExtendTeam(p, itemId, 1);
                return RpcTable.Ok(J.Obj("gold", gold, "building_team", Teams(p)));
            });
            t.Add("addBuildingTeamTsByGold", (p, a) => BuyTeamTime(p, J.I(J.Arg(a, 0)), Math.Max(1, J.I(J.Arg(a, 1), 1)), false));
            t.Add("useBuildingTeamItem", (p, a) => BuyTeamTime(p, J.I(J.Arg(a, 0)), Math.Max(1, J.I(J.Arg(a, 1), 1)), true));
            // switches the HUD and pay screens read (P_ServerInfoOpen): rank_open, review_server, …
            t.Add("getServerInfoOpen", (p, a) => RpcTable.Ok(J.F(p.World.Rules, "server_open") ?? J.Obj("rank_open", 1, "review_server", 0)));
            t.Add("getUserTalentInfo", (p, a) => RpcTable.Ok(Talents(p)));
            t.Add("employTalent", EmployTalent);
        }

        // ---- land blocks (G03): the gating main missions of _BlockUnlock.UnlockMids (Res, Factory, WareHouse, Port, GalaxyCenter)
        static readonly int[] LandMissions = { 30, 320, 420, 678, 10091 };

        /// <summary>Unlocks the blocks whose mission's show_seq is reached by the current main mission (the first gtype-0 cfg_mission
        /// row not yet rewarded; none left = all). Reply: the unlocked missions' ids; [2] when no new block is unlockable.</summary>
        public static JsonData UnlockLand(PlayerState p, JsonData a)
        {
            var got = J.Items(Jobs.Sec(p, "mission_got", () => J.Arr())).Select(g => (long)J.I(g)).ToHashSet();
            var main = Kit.Rows("cfg_mission").Where(r => Kit.N(r, "gtype") == 0 && !got.Contains(Kit.N(r, "tid"))).OrderBy(r => Kit.N(r, "tid")).FirstOrDefault();
            long seq = main == null ? long.MaxValue : Kit.N(main, "show_seq");
            var lands = Jobs.Sec(p, "lands", () => J.Arr());
            var open = LandMissions.Where(m => Kit.Row("cfg_mission", "tid", m) is var r && r != null && Kit.N(r, "show_seq") <= seq
                && !J.Items(lands).Any(l => J.I(l) == m)).ToList();
            if (open.Count == 0) return RpcTable.Err(2, "没有可解锁的地块");
            foreach (var m in open) lands.Add(m);
            return RpcTable.Ok(lands);
        }

        // ---- tax: one collection per tax_interval seconds since last_ts, at most tax_max (12, ResInfo.MaxTaxCount) stored
        static void SettleTax(PlayerState p)
        {
            var tax = p["tax"];
            int max = Jobs.Rule(p, "tax_max", 12), interval = Jobs.Rule(p, "tax_interval", 3600), count = J.I(tax, "free_count");
            long last = J.L(tax, "last_ts"), now = J.Now;
            if (count >= max) { tax["last_ts"] = 0; return; }
            if (last == 0) last = now;
            while (count < max && now >= last + interval) { count++; last += interval; }
            tax["free_count"] = count;
            tax["last_ts"] = count >= max ? 0 : (int)last;
        }

        static JsonData GainTax(PlayerState p, JsonData a)
        {
            SettleTax(p);
            var tax = p["tax"];
            if (J.I(tax, "free_count") <= 0) return RpcTable.Err(2, "没有可征收的税");
            tax["free_count"] = J.I(tax, "free_count") - 1;
            if (J.L(tax, "last_ts") == 0) tax["last_ts"] = (int)J.Now;
            // tax per collection grows with the command centre level: tax_res × HQ level
            var res = J.F(p.World.Rules, "tax_res");
            int lv = Math.Max(1, Jobs.BuildingLv(p, Hq));
            long m = J.L(J.Arg(res, 0), 1000) * lv, c = J.L(J.Arg(res, 1), 1000) * lv, e = J.L(J.Arg(res, 2), 500) * lv;
            p.AddRes(m, c, e);
            return RpcTable.Ok(J.Obj("get_res", RpcTable.ItemStr((Jobs.Metal, m), (Jobs.Crystal, c), (Jobs.Energy, e)), "u_tax", tax));
        }

        // ---- building teams: team 1 always; team 2 (commercial builder) usable while team_endts > now.
        // The build's own end time is kept in "build_end" (team_endts is the client's commercial-builder expiry).
        public static JsonData Teams(PlayerState p)
        {
            SettleTeams(p);
            long now = J.Now;
            foreach (var t in J.Items(p["building_teams"]))
            {
                t["left_time"] = J.I(t, "used") == Busy ? (int)Math.Max(0, J.L(t, "build_end") - now) : 0;
                t["do_free"] = J.I(t, "used") == Busy && J.I(t, "free_tech_used") == 0 && FreeTechSeconds(p) > 0;
            }
            return p["building_teams"];
        }

        static void SettleTeams(PlayerState p)
        {
            long now = J.Now;
            foreach (var t in J.Items(p["building_teams"]).ToList())
                if (J.I(t, "used") == Busy && J.L(t, "build_end") <= now) FinishTeam(p, t);
        }

        /// <summary>Auto-build (is_open with left_count): each free team starts the lowest-level upgradable building (then auto_seq), one count each.</summary>
        public static void AutoBuild(PlayerState p)
        {
            var auto = p["auto_build"];
            if (auto == null || J.F(auto, "is_open") == null || !(bool)auto["is_open"]) return;
            var tried = new HashSet<int>();
            while (J.I(auto, "left_count") > 0)
            {
                var next = J.Items(p["buildings"]).Where(b => J.I(b, "is_unlock") == 1 && J.I(b, "building_level") > 0 && !tried.Contains(J.I(b, "building_pos"))
                        && J.I(b, "building_level") < MaxLevel(p, J.I(b, "building_type")))
                    .OrderBy(b => J.I(b, "building_level")).ThenBy(b => J.I(b, "auto_seq")).FirstOrDefault();
                if (next == null) return;
                tried.Add(J.I(next, "building_pos"));
                var r = LvUp(p, J.Arr(J.I(next, "building_pos"), 0));
                if (J.I(r[0]) == 2) return;               // no free team
                if (J.I(r[0]) == 1) auto["left_count"] = J.I(auto, "left_count") - 1;
            }
        }

        static JsonData BusyTeam(PlayerState p, int teamId)
        {
            var team = J.Find(Teams(p), "team_id", teamId);
            return team != null && J.I(team, "used") == Busy ? team : null;
        }

        /// <summary>Seconds of the free build speed-up granted by the highest finished tech of type 5000 (cfg_tech tvalue), 0 without it.</summary>
        static int FreeTechSeconds(PlayerState p)
        {
            int best = 0;
            foreach (var tech in J.Items(p["techs"]))
            {
                var row = Jobs.Row(p, "techs", J.I(tech, "tid"));
                if (row != null && J.I(row, "ttype") == Jobs.Rule(p, "build_free_tech_type", 5000) && J.I(tech, "finished") == 1)
                    best = Math.Max(best, J.I(row, "tvalue"));
            }
            return best;
        }

        /// <summary>Moves a busy team's end earlier; finishes it when the time is used up.</summary>
        public static void CutTeam(PlayerState p, JsonData team, int seconds)
        {
            team["build_end"] = J.L(team, "build_end") - seconds;
            if (J.L(team, "build_end") <= J.Now) FinishTeam(p, team);
        }

        static JsonData FreeSpeedUp(PlayerState p, JsonData a)
        {
            var team = BusyTeam(p, J.I(J.Arg(a, 0)));
            if (team == null) return RpcTable.Err(2, "该建筑未在建造中");
            int tech = FreeTechSeconds(p);
            if (J.I(team, "free_tech_used") == 0 && tech > 0) { team["free_tech_used"] = 1; CutTeam(p, team, tech); }
            else if (J.I(team, "other_free") >= 300) { int s = J.I(team, "other_free"); team["other_free"] = 0; CutTeam(p, team, s); }
            else return RpcTable.Err(3, "没有可用的免费加速");
            return RpcTable.Ok(Teams(p));
        }

        static void FinishTeam(PlayerState p, JsonData team)
        {
            int pos = J.I(team, "building_pos"), lv = J.I(team, "building_level");
            var b = J.Find(p["buildings"], "building_pos", pos);
            if (b != null) b["building_level"] = lv;
            team["used"] = Free;
            team["left_time"] = 0;
            team["build_end"] = 0L;
            team["free_tech_used"] = 0;
            p.Info["upower"] = J.I(p.Info, "upower") + Jobs.Rule(p, "power_per_build_level", 10);
            Jobs.PushAfter(p, 2036, () => J.I(p.Info, "upower").ToString());   // BATTLE_POWER_PUSH
            if (pos == Hq) UnlockByHq(p);
        }

        /// <summary>Locked buildings whose cfg_building_unlock main_lv / user_lv are met become unlockable; 2027 tells the client.</summary>
        static void UnlockByHq(PlayerState p)
        {
            int hq = Jobs.BuildingLv(p, Hq), ulv = J.I(p.Info, "ulevel");
            var opened = new List<int>();
            foreach (var b in J.Items(p["buildings"]))
            {
                var row = Jobs.Row(p, "building_unlock", J.I(b, "building_pos"));
                if (J.I(b, "is_unlock") == 1 || row == null) continue;
                if (J.I(row, "main_lv") <= hq && J.I(row, "user_lv") <= ulv) { b["is_unlock"] = 1; opened.Add(J.I(b, "building_pos")); }
            }
            if (opened.Count > 0) Jobs.PushAfter(p, 2027, string.Join(",", opened));   // UNLOCK_BUILDING
        }

        /// <summary>First construction of an unlocked level-0 building: takes cfg_building_unlock unlock_item, sets level 1.</summary>
        static JsonData UnlockBuilding(PlayerState p, JsonData a)
        {
            int pos = J.I(J.Arg(a, 0));
            var b = J.Find(p["buildings"], "building_pos", pos);
            if (b == null || J.I(b, "is_unlock") != 1) return RpcTable.Err(3, "建筑尚未解锁");
            if (J.I(b, "building_level") > 0) return RpcTable.Err(4, "建筑已建成");
            var err = Jobs.Pay(p, Jobs.Parse(J.S(Jobs.Row(p, "building_unlock", pos), "unlock_item")));
            if (err != null) return err;
            b["building_level"] = 1;
            return RpcTable.Ack();
        }

        /// <summary>args: building_pos, building_type. [1, [metal,crystal,energy], teams] | [2] queue busy | [100] not enough resources.
        /// Cost and time of level L (the target level) from its cfg_lv_building row; without rows building_cost × L², time building_time × L.</summary>
        static JsonData LvUp(PlayerState p, JsonData a)
        {
            int pos = J.I(J.Arg(a, 0)), type = J.I(J.Arg(a, 1));
            var teams = p["building_teams"];
            foreach (var t in J.Items(teams).ToList()) if (J.I(t, "used") == Busy && J.L(t, "build_end") <= J.Now) FinishTeam(p, t);
            var b = J.Find(p["buildings"], "building_pos", pos);
            if (b == null || J.I(b, "is_unlock") == 0 || J.I(b, "building_level") == 0) return RpcTable.Err(3, "建筑尚未解锁");
            int level = J.I(b, "building_level"), btype = J.I(b, "building_type");
            if (level >= MaxLevel(p, btype)) return RpcTable.Err(4, "建筑已达到最高等级");
            if (J.Items(teams).Any(t => J.I(t, "used") == Busy && J.I(t, "building_pos") == pos)) return RpcTable.Err(5, "建筑正在升级中");
            long now = J.Now;
            var free = J.Items(teams).FirstOrDefault(t => J.I(t, "used") == Free && (J.I(t, "team_id") == 1 || J.L(t, "team_endts") > now));
            if (free == null) return RpcTable.Err(2, "建筑队列繁忙！");
            var cb = J.F(p.World.Rules, "building_cost");
            int L = level + 1;
            var row = LevelRow(btype, L);
            long m = Kit.N(row, "need_metal", J.L(J.Arg(cb, 0), 100) * L * L), c = Kit.N(row, "need_crystal", J.L(J.Arg(cb, 1), 100) * L * L),
                e = Kit.N(row, "need_energy", J.L(J.Arg(cb, 2), 50) * L * L);
            if (J.L(p.Res, "num_metal") < m || J.L(p.Res, "num_crystal") < c || J.L(p.Res, "num_energy") < e)
                return RpcTable.Err(100, "资源不足！");
            p.AddRes(-m, -c, -e);
            int time = (int)Kit.N(row, "need_time", Jobs.Rule(p, "building_time", 30) * L);
            free["building_pos"] = pos;
            free["building_type"] = type != 0 ? type : btype;
            free["building_level"] = L;
            free["used"] = Busy;
            free["total_time"] = time;
            free["build_end"] = now + time;
            free["free_tech_used"] = 0;
            free["other_free"] = Jobs.Rule(p, "free_time", 300);
            Jobs.PushRes(p);
            return RpcTable.Ok(J.Arr((int)m, (int)c, (int)e), Teams(p));
        }

        /// <summary>cfg_lv_building row of a type at a level (cost need_metal/need_crystal/need_energy, need_time); null without rows.</summary>
        static Dictionary<string, string> LevelRow(int type, int lv) =>
            Kit.Rows("cfg_lv_building").FirstOrDefault(r => Kit.N(r, "building_type") == type && Kit.N(r, "building_level") == lv);

        static int MaxLevel(PlayerState p, int type)
        {
            var rows = Kit.Rows("cfg_lv_building").Where(r => Kit.N(r, "building_type") == type).ToList();
            if (rows.Count > 0) return (int)rows.Max(r => Kit.N(r, "building_level"));
            var max = J.F(p.World.Rules, "building_max_level");
            return max != null && max.IsObject ? J.I(max, type.ToString(), J.I(max, "default", 5)) : J.I(max, 5);
        }

        // ---- commercial builder (team 2): items 15001/15002 add team_item_days days; price cfg_item_price

        static long ExtendTeam(PlayerState p, int itemId, int n)
        {
            var teams = p["building_teams"];
            var t2 = J.Find(teams, "team_id", 2);
            if (t2 == null)
                teams.Add(t2 = J.Obj("team_id", 2, "building_pos", 0, "building_type", 0, "building_level", 0, "used", Free, "do_free", false,
                    "other_free", 0, "team_endts", 0L, "total_time", 0, "left_time", 0));
            long days = J.I(Jobs.Row(p, "team_item_days", itemId), 1) * (long)n;
            long end = Math.Max(J.L(t2, "team_endts"), J.Now) + days * 86400;
            t2["team_endts"] = end;
            return end;
        }

        static JsonData BuyTeamTime(PlayerState p, int itemId, int n, bool useItem)
        {
            if (Jobs.Row(p, "team_item_days", itemId) == null) return RpcTable.Err(3, "不是建造队列道具");
            string cost;
            if (useItem)
            {
                if (p.ItemCount(itemId) < n) return RpcTable.Err(100, "道具不足");
                p.AddItem(itemId, -n);
                cost = RpcTable.ItemStr((itemId, n));
            }
            else
            {
                int gold = Kit.ItemPrice(itemId) * n;
                var err = Jobs.PayGold(p, gold);
                if (err != null) return err;
                cost = RpcTable.ItemStr((Jobs.Gold, gold));
            }
            long end = ExtendTeam(p, itemId, n);
            return RpcTable.Ok(J.Obj("cost_items", cost, "team_end_ts", end, "building_team", Teams(p)));
        }

        // ---- talents (command-centre robots): type 1 resource robot (HQ), 2 research robot (tech lab)
        static JsonData Talents(PlayerState p)
        {
            var list = p["talents"];
            foreach (int type in new[] { 1, 2 })
                if (J.Find(list, "talent", type) == null) list.Add(J.Obj("id", 0, "talent", type, "end_ts", 0L, "history_ids", ""));
            return list;
        }

        /// <summary>Hire robot tier id (cfg_talent): free once per tier (history_ids), else need_gold; needs the building level; runs `time` seconds.
        /// Reply [1, gold spent, P_TalentInfo].</summary>
        static JsonData EmployTalent(PlayerState p, JsonData a)
        {
            int id = J.I(J.Arg(a, 0));
            var row = Jobs.Row(p, "talents", id);
            if (row == null) return RpcTable.Err(3, "没有这个机器人");
            int type = J.I(row, "type");
            if (Jobs.BuildingLv(p, type == 1 ? Hq : TechLab) < J.I(row, "building_level")) return RpcTable.Err(4, "建筑等级不足");
            var info = J.Find(Talents(p), "talent", type);
            if (J.L(info, "end_ts") > J.Now && J.I(Jobs.Row(p, "talents", J.I(info, "id")), "level") >= J.I(row, "level"))
                return RpcTable.Err(5, "机器人工作中");
            var history = J.S(info, "history_ids").Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
            int gold = 0;
            if (history.Contains(id.ToString()))
            {
                gold = J.I(row, "need_gold");
                var err = Jobs.PayGold(p, gold);
                if (err != null) return err;
            }
            else history.Add(id.ToString());
            info["id"] = id;
            info["end_ts"] = J.Now + J.I(row, "time", 3600);
            info["history_ids"] = string.Join(",", history);
            return RpcTable.Ok(gold, info);
        }
    }
}
