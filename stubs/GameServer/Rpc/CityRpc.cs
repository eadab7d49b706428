// Stand-in for the game's server: base (city) RPCs: resources, tax, buildings and their build teams, soldiers, production, tech, talents.
using System;
using LitJson;

namespace GameServer
{
    public static class CityRpc
    {
        /// <summary>ProduceState values as the client reads them (Free 0, Busy 2, Finish 3, Wait 5).</summary>
        public const int Free = 0, Busy = 2, Finish = 3, Wait = 5;

        public static void Register(RpcTable t)
        {
            t.Add("getUserResource", (p, a) => RpcTable.Ok(p.Res));
            t.Add("getGovTaxInfo", (p, a) => { SettleTax(p); return RpcTable.Ok(p["tax"]); });
            t.Add("gainTax", GainTax);
            t.Add("getBuildingInfo", (p, a) => { SettleTeams(p); return RpcTable.Ok(p["buildings"]); });
            t.Add("getBuildingTeamInfo", (p, a) => RpcTable.Ok(Teams(p)));
            t.Add("doBuildingLvUp", LvUp);
            t.Add("BuildingLvUpNowFree", (p, a) =>
            {
                var team = J.Find(Teams(p), "team_id", J.I(J.Arg(a, 0)));
                if (team == null || J.I(team, "used") != Busy) return RpcTable.Err(2, "team is not building");
                if (J.I(team, "left_time") > J.I(team, "other_free")) return RpcTable.Err(3, "too much time left for a free speed-up");
                FinishTeam(p, team);
                return RpcTable.Ok(Teams(p));
            });
            t.Add("BuildingLvUpNowCharge", (p, a) =>
            {
                var team = J.Find(Teams(p), "team_id", J.I(J.Arg(a, 0)));
                if (team == null || J.I(team, "used") != Busy) return RpcTable.Err(2, "team is not building");
                int gold = SpeedUpGold(p, J.I(team, "left_time"));
                if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "not enough crystals");
                p.AddGold(-gold);
                FinishTeam(p, team);
                return RpcTable.Ok(J.Obj("gold", gold, "building_team", Teams(p)));
            });
            t.Add("unlockBuilding", (p, a) =>
            {
                int pos = J.I(J.Arg(a, 0));
                var b = J.Find(p["buildings"], "building_pos", pos);
                if (b == null) p["buildings"].Add(b = J.Obj("building_pos", pos, "building_type", pos, "building_level", 0, "auto_seq", p["buildings"].Count));
                b["is_unlock"] = 1;
                return RpcTable.Ack();
            });
            t.Add("getAllSoldiers", (p, a) => RpcTable.Ok(J.Obj("all_soldiers", p["soldiers"])));
            // production teams, one list of P_ProduceItem per building position (21-23 robot factories, 6 tech centre, 28 workshop)
            t.Add("getSoldierFactoryInfo", (p, a) => RpcTable.Ok(ProduceTeam(p, J.I(J.Arg(a, 0), 21))));
            t.Add("getTechFactoryInfo", (p, a) => RpcTable.Ok(ProduceTeam(p, J.I(J.Arg(a, 0), 6))));
            t.Add("getMatFactoryInfo", (p, a) => RpcTable.Ok(ProduceTeam(p, J.I(J.Arg(a, 0), 28))));
            t.Add("getTechResearchInfo", (p, a) => RpcTable.Ok(J.Obj("u_tech", p["techs"])));
            t.Add("getUserTalentInfo", (p, a) => RpcTable.Ok(p["talents"]));
        }

        public static JsonData ProduceTeam(PlayerState p, int pos)
        {
            var teams = p["produce_teams"];
            string key = pos.ToString();
            if (!teams.ContainsKey(key)) teams[key] = J.Arr();
            long now = J.Now;
            foreach (var it in J.Items(teams[key]))
                if (J.I(it, "used") == Busy)
                {
                    long left = J.L(it, "end_ts") - now;
                    it["left_time"] = (int)Math.Max(0, left);
                    if (left <= 0) it["used"] = Finish;
                }
            return teams[key];
        }

        // ---- tax: one collection per tax_interval seconds, up to tax_max stored
        static void SettleTax(PlayerState p)
        {
            var tax = p["tax"];
            var r = p.World.Rules;
            int max = J.I(r, "tax_max", 8), interval = J.I(r, "tax_interval", 3600), count = J.I(tax, "free_count");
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
            if (J.I(tax, "free_count") <= 0) return RpcTable.Err(2, "no tax to collect");
            tax["free_count"] = J.I(tax, "free_count") - 1;
            if (J.L(tax, "last_ts") == 0) tax["last_ts"] = (int)J.Now;
            var res = J.F(p.World.Rules, "tax_res");
            long m = J.L(J.Arg(res, 0), 1000), c = J.L(J.Arg(res, 1), 1000), e = J.L(J.Arg(res, 2), 500);
            p.AddRes(m, c, e);
            return RpcTable.Ok(J.Obj("get_res", RpcTable.ItemStr((1, m), (2, c), (3, e)), "u_tax", tax));
        }

        // ---- building teams
        /// <summary>The team list with finished builds applied and left_time brought up to now.</summary>
        public static JsonData Teams(PlayerState p)
        {
            SettleTeams(p);
            long now = J.Now;
            foreach (var t in J.Items(p["building_teams"]))
                t["left_time"] = J.I(t, "used") == Busy ? (int)Math.Max(0, J.L(t, "team_endts") - now) : 0;
            return p["building_teams"];
        }

        static void SettleTeams(PlayerState p)
        {
            long now = J.Now;
            foreach (var t in J.Items(p["building_teams"]))
                if (J.I(t, "used") == Busy && J.L(t, "team_endts") <= now) FinishTeam(p, t);
        }

        static void FinishTeam(PlayerState p, JsonData team)
        {
            var b = J.Find(p["buildings"], "building_pos", J.I(team, "building_pos"));
            if (b != null) b["building_level"] = J.I(team, "building_level");
            team["used"] = Free;
            team["left_time"] = 0;
            team["team_endts"] = 0L;
            p.Info["upower"] = J.I(p.Info, "upower") + J.I(p.World.Rules, "power_per_build_level", 10);
            p.Push(2036, J.I(p.Info, "upower").ToString());   // BATTLE_POWER_PUSH
        }

        static int SpeedUpGold(PlayerState p, int leftSeconds) =>
            (int)Math.Ceiling(leftSeconds / 60.0) * J.I(p.World.Rules, "gold_per_minute", 1);

        /// <summary>args: building_pos, building_type. [1, [metal,crystal,energy], teams] | [2] queue busy | [100] not enough resources.</summary>
        static JsonData LvUp(PlayerState p, JsonData a)
        {
            int pos = J.I(J.Arg(a, 0)), type = J.I(J.Arg(a, 1));
            var teams = Teams(p);
            var b = J.Find(p["buildings"], "building_pos", pos);
            if (b == null || J.I(b, "is_unlock") == 0) return RpcTable.Err(3, "building is locked");
            int level = J.I(b, "building_level");
            if (level >= J.I(p.World.Rules, "building_max_level", 30)) return RpcTable.Err(4, "building is at max level");
            foreach (var t in J.Items(teams))
                if (J.I(t, "used") == Busy && J.I(t, "building_pos") == pos) return RpcTable.Err(5, "building is already upgrading");
            JsonData free = null;
            foreach (var t in J.Items(teams)) if (J.I(t, "used") == Free) { free = t; break; }
            if (free == null) return J.Arr(2, "building queue busy");
            var r = p.World.Rules;
            var costBase = J.F(r, "building_cost");
            long m = J.L(J.Arg(costBase, 0), 100) * (level + 1), c = J.L(J.Arg(costBase, 1), 100) * (level + 1), e = J.L(J.Arg(costBase, 2), 50) * (level + 1);
            if (J.L(p.Res, "num_metal") < m || J.L(p.Res, "num_crystal") < c || J.L(p.Res, "num_energy") < e)
                return J.Arr(100, "not enough resources");
            p.AddRes(-m, -c, -e);
            int time = J.I(r, "building_time", 30) * (level + 1);
            free["building_pos"] = pos;
            free["building_type"] = type != 0 ? type : J.I(b, "building_type");
            free["building_level"] = level + 1;
            free["used"] = Busy;
            free["total_time"] = time;
            free["left_time"] = time;
            free["team_endts"] = J.Now + time;
            free["do_free"] = false;
            free["other_free"] = J.I(r, "free_time", 300);
            return RpcTable.Ok(J.Arr((int)m, (int)c, (int)e), teams);
        }
    }
}
