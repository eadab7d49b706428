// Stand-in for the game's server: warships (fleets, soldiers, level, equipment, reform, tech-clone, unlock), harbour guards, radars and the radar shop.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class Ships
    {
        static readonly Random Rng = new Random();
        static readonly string[] Stats = { "cannon", "laser", "missile", "plane", "shield", "anti_aircraft", "hp" };
        const int Yard = 8;

        public static bool IsShip(PlayerState p, int id) => id >= 100000 && id < 1000000 && Jobs.Row(p, "ship_base", id) != null;
        public static JsonData Ship(PlayerState p, int id) => J.Find(p["ships"], "ship_id", id);

        /// <summary>A new ship from cfg_battle_ship (rules ship_base); a ship already owned turns into turn_to_item_num of its parts.</summary>
        public static void AddShip(PlayerState p, int id)
        {
            var b = Jobs.Row(p, "ship_base", id);
            if (Ship(p, id) != null) { p.AddItem(J.I(b, "itemid"), J.I(b, "turn_to_item_num", 1)); return; }
            var s = J.Obj("ship_id", id, "uid", p.Uid, "ship_lv", 1, "ship_exp", 0, "status", 0, "in_attack", -1, "team_id", 0, "seq", 100,
                "type", J.I(b, "type", 1), "qua", J.I(b, "qua", 1), "star_lv", J.I(b, "star_lv", 1), "max_star_lv", J.I(b, "max_star_lv", 4),
                "disable_update_star", 0, "atk_interval", 1.0, "hit", 0, "miss", 0, "tech_clone", "", "hp", 0);
            p["ships"].Add(s);
            Recalc(p, s);
        }

        /// <summary>Stats = base × (1 + (lv-1)/10) × (1 + (star-1)/5) + fitted equipment; hp (soldiers aboard) is clamped to hp_max.</summary>
        static void Recalc(PlayerState p, JsonData s)
        {
            var b = Jobs.Row(p, "ship_base", J.I(s, "ship_id"));
            double k = (1 + (J.I(s, "ship_lv", 1) - 1) / 10.0) * (1 + (J.I(s, "star_lv", 1) - 1) / 5.0);
            var equips = J.Items(p["ship_equips"]).Where(e => J.I(e, "uship_id") == J.I(s, "ship_id")).Select(e => Jobs.Row(p, "equips", J.I(e, "id"))).ToList();
            foreach (var st in Stats)
            {
                int v = (int)(J.I(b, st) * k) + equips.Sum(e => J.I(e, st));
                s[st == "hp" ? "hp_max" : st] = v;
            }
            s["hp"] = Math.Min(J.I(s, "hp"), J.I(s, "hp_max"));
            s["firePower"] = 0;
        }

        public static void Register(RpcTable t)
        {
            t.Add("battleShipEnableAtk", EnableAtk);
            t.Add("addSoldierForShip", (p, a) => FillShip(p, J.I(J.Arg(a, 0))));
            t.Add("autoGiveSoldierForTeam", (p, a) =>
            {
                int team = J.I(J.Arg(a, 0));
                JsonData last = RpcTable.Err(2, "舰队中没有战舰");
                foreach (var s in J.Items(p["ships"]).Where(s => J.I(s, "team_id") == team && J.I(s, "status") == 1).ToList())
                    last = FillShip(p, J.I(s, "ship_id"));
                return last;
            });
            t.Add("openAutoGiveSoldier", (p, a) => { p.Info["auto_give_soldier"] = J.I(J.Arg(a, 0)) != 0 ? 1 : 0; return RpcTable.Ack(); });
            t.Add("getAutoGiveSoldier", (p, a) => RpcTable.Ok(J.I(p.Info, "auto_give_soldier")));
            t.Add("changeShipTeamSeq", (p, a) =>
            {
                var seq = J.S(J.Arg(a, 0));
                p["shipyard"]["team_seq"] = seq;
                return RpcTable.Ack();
            });
            t.Add("upgradeShipLv", UpgradeLv);
            t.Add("putOnEquip", PutOn);
            t.Add("takeOffEquip", (p, a) =>
            {
                var e = J.Find(p["ship_equips"], "ue_id", J.I(J.Arg(a, 0)));
                if (e == null || J.I(e, "uship_id") == 0) return RpcTable.Err(2, "装备未穿戴");
                var s = Ship(p, J.I(e, "uship_id"));
                e["uship_id"] = 0; e["uship_slot"] = 0;
                Recalc(p, s);
                return RpcTable.Ok(s);
            });
            t.Add("upgradeEquip", UpgradeEquip);
            t.Add("upgradeShip", Reform);
            t.Add("openShipTechClone", TechClone);
            t.Add("unlockShipByItem", (p, a) =>
            {
                int item = J.I(J.Arg(a, 0));
                var id = J.F(p.World.Rules, "ship_base")?.Keys.Select(int.Parse).FirstOrDefault(k => J.I(Jobs.Row(p, "ship_base", k), "itemid") == item) ?? 0;
                if (id == 0) return RpcTable.Err(2, "不是战舰图纸");
                if (Ship(p, id) != null) return RpcTable.Err(3, "已拥有该战舰");
                var err = Jobs.Pay(p, new List<(int, long)> { (item, J.I(Jobs.Row(p, "ship_base", id), "itemno", 1)) });
                if (err != null) return err;
                AddShip(p, id);
                return RpcTable.Ack();
            });
            // harbour guards
            t.Add("getShipYardMonstsInfo", (p, a) => RpcTable.Ok(J.Obj("countdown", Countdown(p), "all_monsts", Guards(p)["all"])));
            t.Add("getReflushCountdown", (p, a) => RpcTable.Ok(Countdown(p)));
            t.Add("getNewShipMonst", NewGuard);
            t.Add("makeShipMonstAcced", (p, a) =>
            {
                int left = Countdown(p);
                if (left <= 0) return RpcTable.Err(2, "无需加速");
                int gold = left / 60 / 2 + 1;
                var err = Jobs.PayGold(p, gold);
                if (err != null) return err;
                Guards(p)["next_ts"] = J.Now;
                return RpcTable.Ok(gold);
            });
            t.Add("repairShipMonsts", (p, a) =>
            {
                var g = J.Find(Guards(p)["all"], "id", J.I(J.Arg(a, 0)));
                if (g == null) return RpcTable.Err(2, "没有这个守卫");
                int max = J.I(Jobs.Row(p, "monst_yard", J.I(g, "ship_id")), "hp_max");
                if (J.I(g, "soldier") >= max) return RpcTable.Err(3, "守卫无需修复");
                var cost = Jobs.Parse(J.S(Jobs.Row(p, "lv_yard", Jobs.BuildingLv(p, Yard)), "repair_cost"));
                var err = Jobs.Pay(p, cost);
                if (err != null) return err;
                g["soldier"] = max;
                Jobs.PushRes(p);
                return RpcTable.Ok(Jobs.Str(Jobs.Times(cost, -1)));
            });
            t.Add("upgradeShipMonst", (p, a) =>
            {
                var g = J.Find(Guards(p)["all"], "id", J.I(J.Arg(a, 0)));
                if (g == null) return RpcTable.Err(2, "没有这个守卫");
                var row = Jobs.Row(p, "monst_yard", J.I(g, "ship_id"));
                var next = Jobs.Row(p, "monst_yard", J.I(row, "next"));
                var yard = Jobs.Row(p, "lv_yard", Jobs.BuildingLv(p, Yard));
                if (next == null || J.I(next, "ship_lv") > J.I(yard, "monst_lv_max") || J.I(next, "qua") > J.I(yard, "monst_qua_max"))
                    return RpcTable.Err(3, "守卫已达到上限");
                var err = Jobs.PayGold(p, J.I(yard, "lvup_cost"));
                if (err != null) return err;
                g["ship_id"] = J.I(row, "next");
                g["soldier"] = J.I(next, "hp_max");
                return RpcTable.Ok(g);
            });
            // radars
            t.Add("putRadarOnShip", (p, a) =>
            {
                var r = Radar(p, J.I(J.Arg(a, 0)));
                var s = Ship(p, J.I(J.Arg(a, 1)));
                if (r == null || s == null) return RpcTable.Err(2, "雷达或战舰不存在");
                foreach (var o in J.Items(p["radars"]))
                    if (J.I(o, "ship_id") == J.I(s, "ship_id")) o["ship_id"] = 0;
                r["ship_id"] = J.I(s, "ship_id");
                return RpcTable.Ok(J.Obj("ship_info", s, "radar_info", r));
            });
            t.Add("takeRadarFromShip", (p, a) =>
            {
                var r = Radar(p, J.I(J.Arg(a, 0)));
                if (r == null || J.I(r, "ship_id") == 0) return RpcTable.Err(2, "雷达未装备");
                var s = Ship(p, J.I(r, "ship_id"));
                r["ship_id"] = 0;
                return RpcTable.Ok(J.Obj("ship_info", s, "radar_info", r));
            });
            t.Add("upgradeRadar", (p, a) =>
            {
                var r = Radar(p, J.I(J.Arg(a, 0)));
                if (r == null) return RpcTable.Err(2, "雷达不存在");
                int lv = J.I(r, "upgrade_lv");
                if (lv >= J.I(Jobs.Row(p, "radars", J.I(r, "radar_id")), "upgrade_max_level", 5)) return RpcTable.Err(3, "雷达已满级");
                var up = Jobs.Row(p, "radar_upgrade", lv + 1);
                var err = Jobs.Pay(p, new List<(int, long)> { (Jobs.Rule(p, "radar_wire_item", 50002), J.I(up, "need_wire")) });
                if (err != null) return err;
                r["upgrade_lv"] = lv + 1;
                if (J.I(up, "extra_upgrade") == 1) AddExtraAttr(p, r);
                return RpcTable.Ok(J.Obj("ship_info", Ship(p, J.I(r, "ship_id")), "radar_info", r));
            });
            t.Add("resolveRadar", (p, a) =>
            {
                var ids = J.S(J.Arg(a, 0)).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).Distinct().ToList();
                if (ids.Count == 0) return RpcTable.Err(2, "您需要至少放置一个雷达");
                if (ids.Count > 6) return RpcTable.Err(3, "您一次最多拆解6个雷达");
                var radars = ids.Select(i => Radar(p, i)).ToList();
                if (radars.Any(r => r == null || J.I(r, "ship_id") != 0)) return RpcTable.Err(4, "雷达不存在或已装备");
                long wire = 0;
                foreach (var r in radars)
                {
                    wire += J.I(Jobs.Row(p, "radars", J.I(r, "radar_id")), "resolve_wire", 1) + J.I(Jobs.Row(p, "radar_upgrade", J.I(r, "upgrade_lv")), "return_wire");
                    J.Remove(p["radars"], r);
                }
                int item = Jobs.Rule(p, "radar_wire_item", 50002);
                p.AddItem(item, (int)wire);
                return RpcTable.Ok(J.Obj("get_items", RpcTable.ItemStr((item, wire)), "get_radars", J.Arr()));
            });
            t.Add("getRadarShopInfo", (p, a) =>
            {
                var shop = RadarShop(p);
                return RpcTable.Ok(J.Obj("shop_info", shop["shop_info"], "sell_info", shop["sell_info"]));
            });
            t.Add("refreshForce", (p, a) =>
            {
                var info = RadarShop(p)["shop_info"];
                if (J.I(info, "refresh_times") <= 0) return RpcTable.Err(2, "今日刷新次数已用完");
                var err = Jobs.PayGold(p, Jobs.Rule(p, "radar_refresh_gold", 10));
                if (err != null) return err;
                info["refresh_times"] = J.I(info, "refresh_times") - 1;
                Restock(p);
                return RpcTable.Ok(p["radar_shop"]["sell_info"]);
            });
            t.Add("buyRadarShopItem", BuyRadar);
        }

        // ---- fleets
        /// <summary>args: ship going in, ship it replaces (0 = none), team, strip the replaced ship's equipment (1).</summary>
        static JsonData EnableAtk(PlayerState p, JsonData a)
        {
            int id = J.I(J.Arg(a, 0)), rid = J.I(J.Arg(a, 1)), team = J.I(J.Arg(a, 2)), strip = J.I(J.Arg(a, 3));
            var s = Ship(p, id);
            var r = rid != 0 ? Ship(p, rid) : null;
            if (s == null || (rid != 0 && r == null)) return RpcTable.Err(2, "战舰不存在");
            int maxTeams = J.I(p["shipyard"], "max_fleetCount", 2);
            if (team < 1 || team > Math.Max(maxTeams, 1)) return RpcTable.Err(3, "舰队未解锁");
            if (r == null)
            {
                var members = J.Items(p["ships"]).Where(o => J.I(o, "team_id") == team && o != s).ToList();
                if (members.Count >= Jobs.Rule(p, "fleet_max_ships", 5)) return RpcTable.Err(4, "舰队已满");
                int oldTeam = J.I(s, "team_id"), oldSeq = J.I(s, "seq");
                foreach (var o in J.Items(p["ships"])) if (oldTeam != 0 && J.I(o, "team_id") == oldTeam && J.I(o, "seq") > oldSeq) o["seq"] = J.I(o, "seq") - 1;
                s["team_id"] = team; s["seq"] = members.Count + 1; s["status"] = 1; s["in_attack"] = team;
            }
            else
            {
                foreach (var k in new[] { "seq", "status", "team_id", "in_attack" }) { var v = J.I(s, k); s[k] = J.I(r, k); r[k] = v; }
                s["team_id"] = team; s["status"] = 1; s["in_attack"] = team;
                if (J.I(r, "status") == 0) { r["team_id"] = 0; r["seq"] = 100; r["in_attack"] = -1; }
                if (strip == 1)
                {
                    foreach (var e in J.Items(p["ship_equips"])) if (J.I(e, "uship_id") == rid) { e["uship_id"] = 0; e["uship_slot"] = 0; }
                    Recalc(p, r);
                }
            }
            return RpcTable.Ack();
        }

        /// <summary>Fills a ship's soldiers (hp) up to hp_max from the barracks (21, 22, 23 in turn). Reply [1, {soldier}] | [2, text].</summary>
        static JsonData FillShip(PlayerState p, int id)
        {
            var s = Ship(p, id);
            if (s == null) return RpcTable.Err(2, "战舰不存在");
            int need = J.I(s, "hp_max") - J.I(s, "hp");
            if (need <= 0) return RpcTable.Ok(J.Obj("soldier", J.I(s, "hp")));
            if (Jobs.SoldierTotal(p) <= 0) return RpcTable.Err(100, "士兵数量不足，快来补充吧！");
            foreach (var b in J.Items(p["soldiers"]))
            {
                int take = Math.Min(need, J.I(b, "soldier_count"));
                b["soldier_count"] = J.I(b, "soldier_count") - take;
                need -= take;
                s["hp"] = J.I(s, "hp") + take;
            }
            return RpcTable.Ok(J.Obj("soldier", J.I(s, "hp")));
        }

        // ---- level, equipment, reform, clone
        /// <summary>args: ship, exp item (14007/8/9: ship_exp_items), 1 = owned / 2 = buy at cfg_item_price, count. Level ≤ commander level.</summary>
        static JsonData UpgradeLv(PlayerState p, JsonData a)
        {
            var s = Ship(p, J.I(J.Arg(a, 0)));
            int item = J.I(J.Arg(a, 1)), type = J.I(J.Arg(a, 2)), n = Math.Max(1, J.I(J.Arg(a, 3), 1));
            int exp = J.I(J.F(p.World.Rules, "ship_exp_items"), item.ToString());
            if (s == null || exp <= 0) return RpcTable.Err(2, "道具不正确");
            if (J.I(s, "ship_lv") >= J.I(p.Info, "ulevel")) return RpcTable.Err(3, "战舰等级不能超过指挥官等级");
            int gold = 0;
            if (type == 1) { var err = Jobs.Pay(p, new List<(int, long)> { (item, n) }); if (err != null) return RpcTable.Err(100, "道具不足"); }
            else { gold = Kit.ItemPrice(item) * n; var err = Jobs.PayGold(p, gold); if (err != null) return err; }
            s["ship_exp"] = J.I(s, "ship_exp") + exp * n;
            var curve = J.F(p.World.Rules, "ship_lv_exp");   // cfg_lv_ship: cumulative exp of level index+1
            while (J.I(s, "ship_lv") < J.I(p.Info, "ulevel") && J.I(s, "ship_lv") < curve.Count && J.I(s, "ship_exp") >= J.I(curve[J.I(s, "ship_lv")]))
                s["ship_lv"] = J.I(s, "ship_lv") + 1;
            Recalc(p, s);
            return RpcTable.Ok(J.Obj("ship_info", s, "gold", gold));
        }

        static JsonData PutOn(PlayerState p, JsonData a)
        {
            int slot = J.I(J.Arg(a, 0)), shipId = J.I(J.Arg(a, 1)), ue = J.I(J.Arg(a, 2)), old = J.I(J.Arg(a, 3));
            var s = Ship(p, shipId);
            var e = J.Find(p["ship_equips"], "ue_id", ue);
            if (s == null || e == null) return RpcTable.Err(2, "装备或战舰不存在");
            var slots = J.F(p.World.Rules, "equip_slot_lv");   // cfg_equip_slot lv by equip_index (slot - 1)
            if (slot < 1 || slot > 9 || J.I(s, "ship_lv") < J.I(J.Arg(slots, slot - 1), 999)) return RpcTable.Err(3, "装备槽位未解锁");
            foreach (var o in J.Items(p["ship_equips"]))
                if (J.I(o, "uship_id") == shipId && J.I(o, "uship_slot") == slot || (old != 0 && J.I(o, "ue_id") == old)) { o["uship_id"] = 0; o["uship_slot"] = 0; }
            var from = Ship(p, J.I(e, "uship_id"));
            e["uship_id"] = shipId; e["uship_slot"] = slot;
            if (from != null && from != s) Recalc(p, from);
            Recalc(p, s);
            return RpcTable.Ok(s);
        }

        /// <summary>Equipment model + 1: row "next" of rules.equips, paid with that next row's needitem (as _TabEquipModify shows it). Reply {need_items (signed), ship_detail}.</summary>
        static JsonData UpgradeEquip(PlayerState p, JsonData a)
        {
            var e = J.Find(p["ship_equips"], "ue_id", J.I(J.Arg(a, 0)));
            if (e == null) return RpcTable.Err(2, "装备不存在");
            var row = Jobs.Row(p, "equips", J.I(e, "id"));
            var next = Jobs.Row(p, "equips", J.I(row, "next"));
            if (next == null) return RpcTable.Err(3, "装备已满级");
            var cost = Jobs.Parse(J.S(next, "needitem"));
            var err = Jobs.Pay(p, cost);
            if (err != null) return err;
            e["id"] = J.I(row, "next"); e["model"] = J.I(next, "model"); e["star"] = J.I(next, "star");
            var s = Ship(p, J.I(e, "uship_id"));
            if (s != null) Recalc(p, s);
            Jobs.PushAfter(p, 2050, e.ToJson());   // UNLOCK_NEW_EQUIP (no listener in this client; harmless)
            return RpcTable.Ok(J.Obj("need_items", Jobs.Str(Jobs.Times(cost, -1)), "ship_detail", s ?? J.Obj("ship_id", 0)));
        }

        /// <summary>Reform (star + 1): commander Lv 20, parts = step_item_num_set[star-1] of the ship's itemid.</summary>
        static JsonData Reform(PlayerState p, JsonData a)
        {
            var s = Ship(p, J.I(J.Arg(a, 0)));
            if (s == null) return RpcTable.Err(2, "战舰不存在");
            if (J.I(p.Info, "ulevel") < Jobs.Rule(p, "reform_level", 20)) return RpcTable.Err(3, "指挥官等级不足");
            var b = Jobs.Row(p, "ship_base", J.I(s, "ship_id"));
            int star = J.I(s, "star_lv"), need = J.I(J.Arg(J.F(b, "steps"), star - 1));
            if (star >= J.I(s, "max_star_lv", 4) || need <= 0) return RpcTable.Err(4, "已达到最高阶级");
            var err = Jobs.Pay(p, new List<(int, long)> { (J.I(b, "itemid"), need) });
            if (err != null) return err;
            s["star_lv"] = star + 1;
            Recalc(p, s);
            return RpcTable.Ok(s);
        }

        /// <summary>Tech-clone stage (rules tech_clones: ship_id, type, pro_id from 0, need_upstar, cost). Reply [1, ship] | [0, text].</summary>
        static JsonData TechClone(PlayerState p, JsonData a)
        {
            var s = Ship(p, J.I(J.Arg(a, 0)));
            string cid = J.S(J.Arg(a, 1));
            var row = J.F(J.F(p.World.Rules, "tech_clones"), cid);
            if (s == null || row == null || J.I(row, "ship_id") != J.I(s, "ship_id")) return J.Arr(0, "科技克隆不存在");
            if (J.I(s, "star_lv") < J.I(row, "need_upstar")) return J.Arr(0, "战舰阶级不足");
            string tc = J.S(s, "tech_clone"), cur = J.I(row, "type") + "|" + J.I(row, "pro_id"), prev = J.I(row, "type") + "|" + (J.I(row, "pro_id") - 1);
            var parts = tc.Split(',', StringSplitOptions.RemoveEmptyEntries).ToList();
            if (parts.Contains(cur)) return J.Arr(0, "已激活");
            if (J.I(row, "pro_id") > 0 && !parts.Contains(prev)) return J.Arr(0, "需要先激活上一阶段");
            var err = Jobs.Pay(p, Jobs.Parse(J.S(row, "cost")));
            if (err != null) return J.Arr(0, J.S(err[1]));
            parts.Remove(prev); parts.Add(cur);
            s["tech_clone"] = string.Join(",", parts);
            return RpcTable.Ok(s);
        }

        // ---- harbour guards: one new guard per monst_interval while below cfg_lv_yard monst_max
        static JsonData Guards(PlayerState p) => Jobs.Sec(p, "shipyard_monsts", () => J.Obj("all", J.Arr(), "next_ts", 0L));
        static int Countdown(PlayerState p) => (int)Math.Max(0, J.L(Guards(p), "next_ts") - J.Now);

        static JsonData NewGuard(PlayerState p, JsonData a)
        {
            var g = Guards(p);
            if (Countdown(p) > 0) return RpcTable.Err(2, "搜索冷却中");
            if (g["all"].Count >= J.I(Jobs.Row(p, "lv_yard", Jobs.BuildingLv(p, Yard)), "monst_max")) return RpcTable.Err(3, "守卫数量已达上限");
            var first = J.F(p.World.Rules, "monst_first");
            int shipId = J.I(first[Rng.Next(first.Count)]);
            var m = J.Obj("id", Jobs.NextId(p, "monst"), "ship_id", shipId, "soldier", J.I(Jobs.Row(p, "monst_yard", shipId), "hp_max"), "image", "", "create_ts", (int)J.Now);
            g["all"].Add(m);
            g["next_ts"] = J.Now + Jobs.Rule(p, "monst_interval", 3600);
            return RpcTable.Ok(m);
        }

        // ---- radars
        static JsonData Radar(PlayerState p, int id) => J.Find(p["radars"], "id", id);

        public static JsonData NewRadar(PlayerState p, int radarId)
        {
            var row = Jobs.Row(p, "radars", radarId);
            var r = J.Obj("uid", p.Uid, "radar_id", radarId, "main_attr", J.I(row, "main_attr"), "extra_attr", "{}", "ship_id", 0, "upgrade_lv", 0, "id", Jobs.NextId(p, "radar"));
            for (int i = 0; i < J.I(row, "extra_num"); i++) AddExtraAttr(p, r);
            p["radars"].Add(r);
            return r;
        }

        /// <summary>extra_attr is a JSON object {attrId: value}; one more attribute of the radar's extra group.</summary>
        static void AddExtraAttr(PlayerState p, JsonData r)
        {
            var group = J.S(Jobs.Row(p, "radars", J.I(r, "radar_id")), "extra_attr_group").Split(',', StringSplitOptions.RemoveEmptyEntries);
            if (group.Length == 0) return;
            var extra = J.Parse(J.S(r, "extra_attr") is var s && s.Length > 0 ? s : "{}");
            string id = group[Rng.Next(group.Length)];
            extra[id] = J.I(extra, id) + 1;
            r["extra_attr"] = extra.ToJson();
        }

        /// <summary>Stock: every cfg_radar_shop row (rules radar_shop) the shop level allows, restocked every radar_shop_refresh s and by refreshForce.</summary>
        static JsonData RadarShop(PlayerState p)
        {
            var shop = p["radar_shop"];
            var info = shop["shop_info"];
            info["uid"] = p.Uid;
            if (J.L(info, "next_refresh_ts") <= J.Now)
            {
                info["next_refresh_ts"] = (int)(J.Now + Jobs.Rule(p, "radar_shop_refresh", 21600));
                if (J.I(info, "refresh_times") <= 0) info["refresh_times"] = Jobs.Rule(p, "radar_refresh_times", 5);
                Restock(p);
            }
            return shop;
        }

        static void Restock(PlayerState p)
        {
            var list = J.Arr();
            int lv = J.I(p["radar_shop"]["shop_info"], "shop_level", 1);
            foreach (var key in (J.F(p.World.Rules, "radar_shop")?.Keys ?? new List<string>()).ToList())
            {
                var row = Jobs.Row(p, "radar_shop", key);
                if (J.I(row, "shop_level_limit") <= lv) list.Add(J.Obj("id", int.Parse(key), "type", J.I(row, "tab", 1)));
            }
            p["radar_shop"]["sell_info"] = list;
        }

        /// <summary>sell_item "300|radarId" gives a radar, else "itemId|count"; cost_item "itemId|count"; shop exp + radar_shop_exp per buy (cfg_lv_radar_shop).</summary>
        static JsonData BuyRadar(PlayerState p, JsonData a)
        {
            int id = J.I(J.Arg(a, 0));
            var shop = RadarShop(p);
            var entry = J.Find(shop["sell_info"], "id", id);
            var row = Jobs.Row(p, "radar_shop", id);
            if (entry == null || row == null) return RpcTable.Err(2, "商品已售出");
            var cost = Jobs.Parse(J.S(row, "cost_item"));
            var err = Jobs.Pay(p, cost);
            if (err != null) return err;
            J.Remove(shop["sell_info"], entry);
            var info = shop["shop_info"];
            info["shop_exp"] = J.I(info, "shop_exp") + Jobs.Rule(p, "radar_shop_exp", 10);
            var lvExp = J.F(p.World.Rules, "radar_shop_lv_exp");
            while (lvExp != null && J.I(info, "shop_level") <= lvExp.Count && J.I(info, "shop_exp") >= J.I(lvExp[J.I(info, "shop_level") - 1]))
            { info["shop_exp"] = J.I(info, "shop_exp") - J.I(lvExp[J.I(info, "shop_level") - 1]); info["shop_level"] = J.I(info, "shop_level") + 1; }
            var sell = J.S(row, "sell_item").Split('|');
            string costStr = J.S(row, "cost_item");
            if (sell[0] == "300") return RpcTable.Ok(J.Obj("sold_out", true, "get_item", "", "cost_item", costStr, "radar", NewRadar(p, int.Parse(sell[1]))));
            var got = Jobs.Parse(J.S(row, "sell_item"));
            Jobs.Give(p, got);
            return RpcTable.Ok(J.Obj("sold_out", true, "get_item", Jobs.Str(got), "cost_item", costStr));
        }
    }
}
