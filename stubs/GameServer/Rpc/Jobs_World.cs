// Stand-in for the game's server: the universe map (G44-G57) — other commanders, NPC/pirate/resource planets, centre grid cells, fleets that march, fight and return, wars, scouting, base moves, summons, farms.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using LitJson;

namespace GameServer
{
    /// <summary>The shared map of one World: seeded from rules.world, kept in memory, advanced once a second.</summary>
    public class Globe
    {
        static readonly ConditionalWeakTable<World, Globe> All = new ConditionalWeakTable<World, Globe>();
        public readonly World W;
        public readonly Dictionary<int, JsonData> Planets = new Dictionary<int, JsonData>();   // P_WorldUnitInfo-like rows + hp/prod/lord fields
        public readonly Dictionary<int, JsonData> Factions = new Dictionary<int, JsonData>();
        public readonly Dictionary<int, int> Grids = new Dictionary<int, int>();               // centre cell -> owning faction (absent = pirates)
        public readonly List<JsonData> Wars = new List<JsonData>();
        public readonly List<PlayerState> Bots = new List<PlayerState>();
        public int NextId = 1;
        readonly Random _rng = new Random(7);
        Timer _timer;

        public static Globe Of(PlayerState p) => Of(p.World);
        public static Globe Of(World w)
        {
            lock (All) { if (!All.TryGetValue(w, out var g)) { g = new Globe(w); All.Add(w, g); } return g; }
        }

        Globe(World w)
        {
            W = w;
            var seed = J.F(w.Rules, "world") ?? J.Obj();
            foreach (var f in J.Items(J.F(seed, "factions"))) Factions[J.I(f, "state")] = J.Parse(f.ToJson());
            foreach (var r in J.Items(J.F(seed, "planets")))   // [x, y, land_type, land_lv, faction]
                AddPlanet(Pid(J.I(r[0]), J.I(r[1])), J.I(r[2]), J.I(r[3]), r.Count > 4 ? J.I(r[4]) : 0);
            foreach (var g in J.Items(J.F(seed, "grids"))) Grids[Pid(J.I(g[0]), J.I(g[1]))] = J.I(g[2]);
            foreach (var c in J.Items(J.F(seed, "commanders")))
            {
                var b = w.Login("npc:" + J.S(c, "account"), Guid.NewGuid().ToString(), out _);
                b.IsNew = false;
                foreach (var k in new[] { "uname", "ulevel", "ustate", "uphoto", "uoffice_lv", "uchief", "upower", "uface", "vip" })
                    if (J.F(c, k) != null) b.Info[k] = c[k];
                b.Info["castle_id"] = Pid(J.I(c, "x"), J.I(c, "y"));
                b.D["ships"] = J.Arr();
                int n = 0;
                foreach (var s in J.Items(J.F(c, "ships")))   // [ship_id, type, fire, shield, soldiers]
                    b.D["ships"].Add(J.Obj("ship_id", J.I(s[0]), "uid", b.Uid, "type", J.I(s[1]), "cannon", J.I(s[2]), "shield", J.I(s[3]),
                        "hp", J.I(s[4]), "hp_max", J.I(s[4]), "team_id", 1 + n / 3, "status", 1, "ship_lv", 1, "star_lv", 1, "qua", 1, "in_attack", n++));
                Bots.Add(b);
            }
            var self = new WeakReference<Globe>(this);   // the timer stops once the world is gone
            Timer timer = null;
            timer = _timer = new Timer(_ => { if (self.TryGetTarget(out var g)) { lock (g.W.Lock) g.Tick(); } else timer?.Dispose(); }, null, 1000, 1000);
        }

        public static int Pid(int x, int y) => 1000000 + x * 1000 + y;
        public static int X(int pid) => pid / 1000 % 1000;
        public static int Y(int pid) => pid % 1000;
        public static int Area(int pid) => 5 * ((X(pid) - 1) / 100) + (Y(pid) - 1) / 100;
        public static int Dist(int a, int b) => Math.Abs(X(a) - X(b)) + Math.Abs(Y(a) - Y(b));
        public bool IsBot(PlayerState p) => Bots.Contains(p);
        public int Scaled(long sec) => (int)Math.Max(1, sec * J.I(W.Rules, "world_time_pct", 100) / 100);
        public int MarchTime(int from, int to) => Scaled(8L * Dist(from, to));

        public JsonData AddPlanet(int pid, int type, int lv, int state)
        {
            long hp = type > 1000 && type < 10000 ? 10000L * lv : 0;
            var p = J.Obj("planet_id", pid, "pos_x", X(pid), "pos_y", Y(pid), "land_type", type, "land_lv", lv, "state", state, "cqr_uid", 0,
                "planet_name", "", "planet_name2", "", "area_name", "", "atk_state", "", "res_count", type > 300 && type < 400 ? 20000 * lv : 0,
                "hp", hp, "hp_max", hp, "prod_ts", J.Now + Scaled(3600), "cqr_ts", 0L, "term_ts", 0L);
            Planets[pid] = p;
            return p;
        }

        public PlayerState BaseOwner(int pid) => W.Players.FirstOrDefault(o => J.I(o.Info, "castle_id") == pid);
        /// <summary>Attacks on commanders' bases still on their way (b_type 98 of no campaign), with their senders: each is a war at its aim_pos, known by the fleet's id.</summary>
        public IEnumerable<(PlayerState o, JsonData f)> BaseAttacks() => W.Players.SelectMany(o => J.Items(J.F(o.D, "fleets"))
            .Where(f => J.I(f, "b_type") == 98 && J.I(f, "gtid") == 0 && J.I(f, "finished") == 0).Select(f => (o, f)));
        public bool Occupied(int pid) => Planets.ContainsKey(pid) || BaseOwner(pid) != null || Grids.ContainsKey(pid) && Area(pid) == 12;

        /// <summary>A free cell near pid (rings outwards), inside the map.</summary>
        public int FreeNear(int pid)
        {
            for (int r = 1; r < 50; r++)
                for (int k = 0; k < 8 * r; k++)
                {
                    int x = X(pid) + _rng.Next(-r, r + 1), y = Y(pid) + _rng.Next(-r, r + 1);
                    if (x < 1 || y < 1 || x > 500 || y > 500) continue;
                    int c = Pid(x, y);
                    if (c != pid && !Occupied(c)) return c;
                }
            return pid;
        }

        /// <summary>P_WorldUnitInfo of a cell: a planet row, a commander's base, or null for empty space.</summary>
        public JsonData Unit(int pid)
        {
            if (Planets.TryGetValue(pid, out var pl))
            {
                var u = J.Parse(pl.ToJson());
                u["protect_ts"] = 0;
                u["is_battle"] = u["is_under_atk"] = Wars.Any(w => J.I(w, "planet_id") == pid) ? 1 : 0;
                u["atk_state"] = string.Join(",", Wars.Where(w => J.I(w, "planet_id") == pid).Select(w => J.I(w, "atk_state")));
                if (J.I(pl, "cqr_uid") > 0) u["in_res_uname"] = J.S(W.ByUid(J.I(pl, "cqr_uid"))?.Info, "uname");
                if (J.I(pl, "land_type") > 1000 && J.I(pl, "land_type") < 10000) u["cqr_uid"] = Holder(pl);   // an NPC planet's holder: its lord, else its faction
                return u;
            }
            var o = BaseOwner(pid);
            if (o == null) return null;
            var i = o.Info;
            var sms = Kit.Sec(o, "summons", () => J.Obj("sms_sts", 0L, "sms_ets", 0L, "sms_count", 0));
            return J.Obj("planet_id", pid, "pos_x", X(pid), "pos_y", Y(pid), "land_type", 10001, "land_lv", BaseLv(o), "cqr_uid", o.Uid,
                "planet_name", J.S(i, "uname"), "planet_name2", J.S(i, "uname"), "area_name", "", "atk_state", "", "in_res_uname", "",
                "state", J.I(i, "ustate"), "uchief", J.I(i, "uchief"), "upower", J.I(i, "upower"), "upeople", 0,
                "protect_ts", (int)Math.Max(0, J.L(i, "protect_ts") - J.Now), "sms_count", J.I(sms, "sms_count"),
                "sms_sts", J.I(sms, "sms_sts"), "sms_ets", J.I(sms, "sms_ets"), "is_battle", 0, "is_under_atk", 0, "res_count", 0);
        }

        /// <summary>Who holds an NPC planet as the client reads cqr_uid: the lord's uid (above 10), else the faction (1-3), 0 when neutral.</summary>
        public static int Holder(JsonData pl) => J.I(pl, "cqr_uid") > 0 ? J.I(pl, "cqr_uid") : J.I(pl, "state");

        public static int BaseLv(PlayerState o) => Math.Max(1, J.I(J.Find(o["buildings"], "building_type", 10), "building_level", 1));

        // ---- fleets: P_FleetAction_common rows kept in each player's "fleets" section
        public static JsonData Fleets(PlayerState p) => Kit.Sec(p, "fleets", () => J.Arr());

        /// <summary>Sends the teams' ships from the base to target; kind is b_type (1 attack, 2 help defend, 3 mine, 98 join war).</summary>
        public JsonData March(PlayerState p, int target, List<JsonData> ships, int kind, int gtid = 0, int defUid = 0, int arriveAt = 0)
        {
            int from = J.I(p.Info, "castle_id"), now = (int)J.Now;
            int arrive = arriveAt > 0 ? arriveAt : now + MarchTime(from, target);
            foreach (var s in ships) s["status"] = 2;
            bool baseWar = kind == 1 && defUid > 0;   // 98: a war on a commander's base, which ends at arrival (the warning counts down to ts_end)
            var f = J.Obj("id", NextId++, "b_type", baseWar ? 98 : kind, "ori_pos", from, "aim_pos", target, "ts_start", now, "ts_arrive", arrive,
                "ts_end", baseWar ? arrive : gtid > 0 ? J.I(Wars.First(w => J.I(w, "gtid") == gtid), "ts_end") : arrive + (arrive - now), "ship_ids", string.Join(",", ships.Select(s => J.I(s, "ship_id"))), "finished", 0,
                "atk_state", J.I(p.Info, "ustate"), "uid_atk", p.Uid, "uid_def", defUid, "gtid", gtid, "atk_uname", J.S(p.Info, "uname"));
            Fleets(p).Add(f);
            PushFleet(p, f);
            return f;
        }

        public void PushFleet(PlayerState p, JsonData f)
        {
            var text = f.ToJson();
            p.Push(2015, text);
            var def = W.ByUid(J.I(f, "uid_def"));
            if (def == null || def == p) return;
            if (J.I(f, "finished") == 0) def.Push(2015, text);
            else def.Push(2016, J.I(f, "id") + "," + J.I(f, "b_type"));   // turned home: the defender's warning ends
        }

        public static List<JsonData> FleetShips(PlayerState p, JsonData f)
        {
            var ids = Kit.Ints(J.S(f, "ship_ids"));
            return J.Items(p["ships"]).Where(s => ids.Contains(J.I(s, "ship_id"))).ToList();
        }

        /// <summary>Turns the fleet home from now: it takes as long to come back as it has been out.</summary>
        public void Recall(PlayerState p, JsonData f)
        {
            int now = (int)J.Now;
            if (J.I(f, "finished") == 0)
            {
                int gone = Math.Max(1, Math.Min(now, J.I(f, "ts_arrive")) - J.I(f, "ts_start"));
                f["ts_arrive"] = now;
                f["ts_end"] = now + gone;
            }
            else f["ts_end"] = Math.Min(J.I(f, "ts_end"), now + 1);
            f["finished"] = 1;
            PushFleet(p, f);
        }

        void Tick()
        {
            int now = (int)J.Now;
            foreach (var p in W.Players.ToList())
            {
                var list = J.F(p.D, "fleets");
                if (list == null) continue;
                foreach (var f in J.Items(list).ToList())
                {
                    int kind = J.I(f, "b_type");
                    if (J.I(f, "finished") == 1) { if (now >= J.I(f, "ts_end")) Home(p, f); }
                    else if (kind == 3) { if (now >= J.I(f, "mine_end")) MineDone(p, f); }
                    else if (J.I(f, "gtid") == 0 && kind != 2 && now >= J.I(f, "ts_arrive")) Arrive(p, f);
                }
            }
            foreach (var war in Wars.Where(w => now >= J.I(w, "ts_end")).ToList()) WarFight(war);
        }

        void Home(PlayerState p, JsonData f)
        {
            foreach (var s in FleetShips(p, f)) s["status"] = J.I(s, "team_id") > 0 ? 1 : 0;
            J.Remove(Fleets(p), f);
            var text = J.I(f, "id") + "," + J.I(f, "b_type");
            p.Push(2016, text);
            p.Push(2051, "");   // the ships are back: the client reloads its shipyard
            W.ByUid(J.I(f, "uid_def"))?.Push(2016, text);
            var c = J.F(f, "carry");
            if (c != null) { Kit.Grant(p, J.S(c)); }
        }

        /// <summary>The fleet reached its target: fight, mine or conquer by what is there, then turn home.</summary>
        void Arrive(PlayerState p, JsonData f)
        {
            int pid = J.I(f, "aim_pos"), kind = J.I(f, "b_type");
            var ships = FleetShips(p, f);
            if (kind == 3) { MineDone(p, f); return; }
            if (Area(pid) == 12 && !Planets.ContainsKey(pid) && BaseOwner(pid) == null) { GridFight(p, f, pid, ships); Recall(p, f); return; }
            Planets.TryGetValue(pid, out var pl);
            var owner = BaseOwner(pid);
            int type = pl == null ? 0 : J.I(pl, "land_type");
            if (pl != null && type > 300 && type < 400) { MineStart(p, f, pl); return; }
            if (owner != null && J.L(owner.Info, "protect_ts") > J.Now) { }   // the base raised its shield meanwhile: the fleet turns back
            else if (owner != null) AttackBase(p, f, owner, ships);
            else if (pl != null) AttackPlanet(p, f, pl, ships);
            Recall(p, f);
        }

        void AttackPlanet(PlayerState p, JsonData f, JsonData pl, List<JsonData> ships)
        {
            int type = J.I(pl, "land_type"), lv = J.I(pl, "land_lv"), pid = J.I(pl, "planet_id");
            var def = Fight.Monsters(type == 201 ? "cfg_monst" : "cfg_special_monst", lv, type == 201 ? 3 : 5);
            var fight = Fight.Run(p.Uid, ships, 0, def);
            string loot = "";
            if (fight.Win && type == 201)
            {
                loot = Jobs.Str(new[] { (1, 2000L * lv), (2, 2000L * lv), (3, 1000L * lv) });
                var d = Kit.Daily(p);
                d["daily_pirate_count"] = J.I(d, "daily_pirate_count") + 1;
                var wk = Jobs_Faction.Week(p);
                wk["pirate"] = J.I(wk, "pirate") + 1;
                p.Push(2043, "2019");   // the task activity counts pirates: the client refetches it
                var wl = Kit.Sec(p, "wild", () => J.Obj("win_lv", 0));
                wl["win_lv"] = Math.Max(J.I(wl, "win_lv"), lv);
                Planets.Remove(pid);
                AddPlanet(FreeNear(pid), 201, lv, 0);
                p.Push(2049, pid.ToString());
                PushPos(pid);
                ItemDrop(p, lv);
            }
            if (fight.Win && type == 202) Jobs_Faction.MonsterKilled(p);
            if (fight.Win && type > 1000 && type < 10000)
            {
                pl["hp"] = Math.Max(0, J.L(pl, "hp") - fight.AtkPower);
                if (J.L(pl, "hp") == 0) Conquer(pl, J.I(p.Info, "ustate"));
            }
            f["carry"] = loot;
            Jobs_Mail.BattleMail(p, fight, fight.Win ? 350 : 360, p, null, pid, J.S(pl, "planet_name2") is var n && n != "" ? n : "Lv" + lv, loot, "");
        }

        void AttackBase(PlayerState p, JsonData f, PlayerState owner, List<JsonData> ships)
        {
            var def = J.Items(owner["ships"]).Where(s => J.I(s, "status") == 1 && J.I(s, "hp") > 0).ToList();
            foreach (var h in W.Players.Where(o => o != owner))   // allies' fleets stationed at the base defend with it
                foreach (var hf in J.Items(J.F(h.D, "fleets")).Where(x => J.I(x, "b_type") == 2 && J.I(x, "aim_pos") == J.I(owner.Info, "castle_id") && J.I(x, "finished") == 0 && J.Now >= J.I(x, "ts_arrive")))
                    def.AddRange(FleetShips(h, hf));
            var fight = Fight.Run(p.Uid, ships, owner.Uid, def);
            string loot = "", lost = "";
            if (fight.Win)
            {
                var rob = new[] { (1, J.L(owner.Res, "num_metal") / 10), (2, J.L(owner.Res, "num_crystal") / 10), (3, J.L(owner.Res, "num_energy") / 10) };
                lost = Kit.Pay(owner, rob);
                var wk = Jobs_Faction.Week(p);
                wk["city"] = J.I(wk, "city") + 1;
                loot = Jobs.Str(rob);
                var rb = owner["base_rebuild"];
                rb["reward"] = Jobs.Str(rob.Select(r => (r.Item1, r.Item2 / 2)));
                rb["type"] = 1;
                owner.Push(2045, "");
            }
            f["carry"] = loot;
            string pos = $"[{X(J.I(owner.Info, "castle_id"))},{Y(J.I(owner.Info, "castle_id"))}]";
            Jobs_Mail.BattleMail(p, fight, fight.Win ? 200 : 210, p, owner, J.I(owner.Info, "castle_id"), J.S(owner.Info, "uname") + pos, loot, "");
            Jobs_Mail.BattleMail(owner, fight, fight.Win ? 230 : 220, p, owner, J.I(owner.Info, "castle_id"), J.S(p.Info, "uname"), "", lost);
            owner.Info["protect_ts"] = 0L;
            p.Info["protect_ts"] = 0L;
        }

        public void Conquer(JsonData pl, int state)
        {
            pl["state"] = state;
            pl["cqr_uid"] = 0;
            pl["cqr_ts"] = J.Now;
            pl["hp"] = pl["hp_max"];
            PushPos(J.I(pl, "planet_id"));
        }

        void MineStart(PlayerState p, JsonData f, JsonData pl)
        {
            if (J.I(pl, "cqr_uid") != 0 && J.I(pl, "cqr_uid") != p.Uid) { Recall(p, f); return; }
            int lv = J.I(pl, "land_lv");
            long time = Scaled(600L * lv);
            pl["cqr_uid"] = p.Uid;
            f["b_type"] = 3;
            f["ts_arrive"] = (int)J.Now;
            f["mine_end"] = (int)(J.Now + time);
            f["ts_end"] = (int)(J.Now + time);
            f["finished"] = 0;
            PushPos(J.I(pl, "planet_id"));
            p.Push(2068, "");
            PushFleet(p, f);
        }

        /// <summary>Mining ended (time up or given up): the amount mined so far goes home with the fleet.</summary>
        public void MineDone(PlayerState p, JsonData f)
        {
            int pid = J.I(f, "aim_pos");
            if (!Planets.TryGetValue(pid, out var pl)) { Recall(p, f); return; }
            long start = J.L(f, "ts_arrive"), end = J.L(f, "mine_end", J.Now), total = Math.Max(1, end - start);
            long got = Math.Min(J.L(pl, "res_count"), J.L(pl, "res_count") * Math.Min(total, J.Now - start) / total);
            int res = J.I(pl, "land_type") - 300;   // 301 metal, 302 crystal, 303 energy, 304 crystals
            pl["res_count"] = J.L(pl, "res_count") - got;
            pl["cqr_uid"] = 0;
            f["carry"] = Jobs.Str(new[] { (res == 4 ? 10 : res, res == 4 ? got / 100 : got) });
            Jobs_Mail.Mail(p, 160, 2, $"&{got}&&{got}", "", null);
            if (J.L(pl, "res_count") <= 0) { Planets.Remove(pid); AddPlanet(FreeNear(pid), J.I(pl, "land_type"), J.I(pl, "land_lv"), 0); }
            PushPos(pid);
            p.Push(2068, "");
            f["ts_arrive"] = (int)J.Now;
            f["finished"] = 1;
            f["ts_end"] = (int)J.Now + MarchTime(J.I(f, "ori_pos"), pid);
            PushFleet(p, f);
        }

        void GridFight(PlayerState p, JsonData f, int pid, List<JsonData> ships)
        {
            int lv = 1 + Dist(pid, Pid(250, 250)) / 10;
            int owner = Grids.TryGetValue(pid, out var s) ? s : -1;
            var def = owner > 0 ? Fight.Monsters("cfg_special_monst", lv + 2, 4) : Fight.Monsters("cfg_monst", lv, 3);
            var fight = Fight.Run(p.Uid, ships, 0, def);
            if (fight.Win)
            {
                Grids[pid] = J.I(p.Info, "ustate");
                var prot = Kit.Sec(p, "grid_protect", () => J.Obj());
                prot[pid.ToString()] = J.Now + Scaled(1800);
                foreach (var o in W.Players.Where(o => o.Session != null)) o.Push(2048, $"{pid},{Grids[pid]},,{Scaled(1800)}");
            }
            Jobs_Mail.BattleMail(p, fight, fight.Win ? 200 : 210, p, null, pid, $"[{X(pid)},{Y(pid)}]", "", "");
        }

        /// <summary>A group war ends: all joined fleets fight the planet together; the attackers' faction takes it when they win.</summary>
        void WarFight(JsonData war)
        {
            Wars.Remove(war);
            int pid = J.I(war, "planet_id");
            if (!Planets.TryGetValue(pid, out var pl)) return;
            var members = new List<(PlayerState p, JsonData f)>();
            foreach (var p in W.Players.ToList())
                foreach (var f in J.Items(J.F(p.D, "fleets")).Where(f => J.I(f, "gtid") == J.I(war, "gtid")).ToList()) members.Add((p, f));
            var atk = members.Where(m => J.I(m.f, "b_type") == 98).SelectMany(m => FleetShips(m.p, m.f)).ToList();
            var def = Fight.Monsters("cfg_special_monst", J.I(pl, "land_lv"), 5);
            def.AddRange(members.Where(m => J.I(m.f, "b_type") == 2).SelectMany(m => FleetShips(m.p, m.f)));
            var fight = Fight.Run(J.I(war, "uid"), atk, 0, def);
            if (fight.Win) Conquer(pl, J.I(war, "atk_state"));
            else PushPos(pid);
            foreach (var (p, f) in members)
            {
                bool atkSide = J.I(f, "b_type") == 98;
                Jobs_Mail.BattleMail(p, fight, atkSide ? (fight.Win ? 240 : 250) : (fight.Win ? 270 : 260), p, null, pid, "Lv" + J.I(pl, "land_lv"), "", "");
                Recall(p, f);
            }
            foreach (var o in W.Players.Where(o => o.Session != null)) o.Push(2026, "");
        }

        public void PushPos(int pid) { foreach (var o in W.Players.Where(o => o.Session != null)) o.Push(2018, pid.ToString()); }

        /// <summary>A world drop after a pirate kill: stored as a mail, announced by push 2066.</summary>
        void ItemDrop(PlayerState p, int lv)
        {
            string items = Jobs.Str(new[] { (11003, 1L), (2, 500L * lv) });
            var m = Jobs_Mail.Mail(p, 151, 1, "", items, null);
            p.Push(2066, J.Obj("mid", J.I(m, "mid"), "items", items).ToJson());
        }
    }

    public static class Jobs_World
    {
        static JsonData NotFound => RpcTable.Err(2, "目标不存在");

        public static void Register(RpcTable t)
        {
            Globe.Of(t.World);   // the other commanders exist from the start (ranks, profiles, chat targets)
            // ---- G44 map
            t.Add("getLocalMapByPos", (p, a) =>
            {
                var g = Globe.Of(p);
                var list = J.Arr();
                var ids = J.S(J.Arg(a, 0)).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(s => int.TryParse(s, out int v) ? v : 0).Distinct();
                foreach (var pid in ids)
                {
                    var u = g.Unit(Globe.Pid(Globe.X(pid), Globe.Y(pid)));
                    if (u != null && list.Count < 100) list.Add(u);   // a frame holds at most 64 KB
                }
                return RpcTable.Ok(list);
            });
            t.Add("getWorldInfoByPos", (p, a) =>
            {
                var g = Globe.Of(p);
                int area = J.I(J.Arg(a, 1));
                var list = J.Arr();
                if (J.I(J.Arg(a, 0)) == 1)
                    foreach (var o in p.World.Players.Where(o => Globe.Area(J.I(o.Info, "castle_id")) == area))
                        list.Add(J.Obj("castle_id", J.I(o.Info, "castle_id"), "state", J.I(o.Info, "ustate"), "land_lv", Globe.BaseLv(o)));
                else
                    foreach (var pl in g.Planets.Values.Where(v => J.I(v, "land_type") > 1000 && Globe.Area(J.I(v, "planet_id")) == area))
                        list.Add(J.Obj("castle_id", J.I(pl, "planet_id"), "state", J.I(pl, "state"), "land_lv", J.I(pl, "land_lv")));
                return RpcTable.Ok(list);
            });
            t.Add("getMapStep", (p, a) => RpcTable.Ok(J.I(Kit.Sec(p, "map", () => J.Obj("step", J.I(p.World.Rules, "map_step", 1))), "step")));
            t.Add("getWildBattleWinLv", (p, a) => RpcTable.Ok(J.I(Kit.Sec(p, "wild", () => J.Obj("win_lv", 0)), "win_lv")));
            t.Add("canFreeGotoMiddle", (p, a) => RpcTable.Ok(J.I(Kit.Sec(p, "map", () => J.Obj("step", 1)), "free_move", 1)));
            // ---- G51 pirate search and the map's collection of pirates/resource planets around the base (P_WorldUnitInfo_sim)
            t.Add("getCollectionInfo_sim", (p, a) =>
            {
                var g = Globe.Of(p);
                int home = J.I(p.Info, "castle_id");
                var list = J.Arr();
                foreach (var pl in g.Planets.Values.Where(v => (J.I(v, "land_type") == 201 || J.I(v, "land_type") / 100 == 3) && Globe.Area(J.I(v, "planet_id")) == Globe.Area(home))
                    .OrderBy(v => Globe.Dist(home, J.I(v, "planet_id"))).Take(30)) list.Add(Sim(pl));
                return RpcTable.Ok(list);
            });
            t.Add("searchNextPirate", (p, a) =>
            {
                var g = Globe.Of(p);
                int lv = J.I(J.Arg(a, 0)), home = J.I(p.Info, "castle_id");
                if (lv <= 0) lv = J.I(Kit.Sec(p, "wild", () => J.Obj("win_lv", 0)), "win_lv") + 1;
                var pl = g.Planets.Values.Where(v => J.I(v, "land_type") == 201 && J.I(v, "land_lv") == lv && Globe.Area(J.I(v, "planet_id")) == Globe.Area(home))
                    .OrderBy(v => Globe.Dist(home, J.I(v, "planet_id"))).FirstOrDefault();
                return RpcTable.Ok(pl == null ? J.Obj("planet_id", 0) : Sim(pl));
            });
            // ---- G45 planet pages
            t.Add("getCastleInfo", (p, a) => CastleInfo(p, J.I(J.Arg(a, 0))));
            t.Add("getWildDropInfo", (p, a) =>
            {
                var g = Globe.Of(p);
                if (!g.Planets.TryGetValue(J.I(J.Arg(a, 0)), out var pl) || J.I(pl, "land_type") != 201) return RpcTable.Err(2, "海盗已逃离");
                int lv = J.I(pl, "land_lv");
                return RpcTable.Ok(Jobs.Str(new[] { (1, 2000L * lv), (2, 2000L * lv), (3, 1000L * lv) }));
            });
            t.Add("getBlankDetail", (p, a) =>
            {
                int pid = J.I(J.Arg(a, 0)), lv = 1 + Globe.Dist(pid, Globe.Pid(250, 250)) / 10;
                bool owned = Globe.Of(p).Grids.ContainsKey(pid);
                return RpcTable.Ok((int)(owned ? Fight.Monsters("cfg_special_monst", lv + 2, 4) : Fight.Monsters("cfg_monst", lv, 3)).Sum(Kit.ShipPower));
            });
            // ---- G46 sending fleets
            t.Add("doAtkCastle", (p, a) => Send(p, J.I(J.Arg(a, 0)), J.S(J.Arg(a, 1)), 1, true));
            t.Add("shipHelpDefend", (p, a) =>
            {
                var g = Globe.Of(p);
                var owner = g.BaseOwner(J.I(J.Arg(a, 0)));
                if (owner == null || J.I(owner.Info, "ustate") != J.I(p.Info, "ustate") || owner == p) return RpcTable.Err(3, "只能支援同势力的指挥官");
                return Send(p, J.I(J.Arg(a, 0)), J.S(J.Arg(a, 1)), 2, true, defUid: owner.Uid);
            });
            t.Add("createBlankGroup", (p, a) =>
            {
                int pid = J.I(J.Arg(a, 0));
                var g = Globe.Of(p);
                if (Globe.Area(pid) != 12) return RpcTable.Err(3, "只能攻打中心星区的地块");
                if (g.Grids.TryGetValue(pid, out var st) && st == J.I(p.Info, "ustate")) return RpcTable.Err(3, "该地块已属于本势力");
                bool near = new[] { 1, -1, 1000, -1000, 999, -999, 1001, -1001 }.Any(d => g.Grids.TryGetValue(pid + d, out var s) && s == J.I(p.Info, "ustate"))
                    || Globe.Dist(pid, Globe.Pid(250, 250)) > 45;
                if (!near) return RpcTable.Err(4, "请在该坐标附近攻占一个立足点，以发起进攻");
                var r = Send(p, pid, J.S(J.Arg(a, 1)), 1, false);
                return J.I(r[0]) == 1 ? RpcTable.Ok(J.I(r[1], "id")) : r;
            });
            t.Add("createAtkGroup", (p, a) =>
            {
                var g = Globe.Of(p);
                int pid = J.I(J.Arg(a, 0));
                if (!g.Planets.TryGetValue(pid, out var pl) || J.I(pl, "land_type") < 1000 || J.I(pl, "land_type") > 9999) return NotFound;
                if (J.I(p.Info, "ulevel") < 45) return RpcTable.Err(3, "指挥官先磨砺至45级，再发动战役吧");
                if (J.I(pl, "state") == J.I(p.Info, "ustate")) return RpcTable.Err(3, "不能对本势力的天体发起战役");
                if (g.Wars.Any(w => J.I(w, "planet_id") == pid && J.I(w, "atk_state") == J.I(p.Info, "ustate"))) return RpcTable.Err(4, "已有同势力的指挥官对其发起了战役");
                int lv = J.I(pl, "land_lv"), type = J.I(pl, "land_type");
                var table = new Dictionary<int, int> { { 1, 900 }, { 2, 900 }, { 3, 1200 }, { 5, 1200 }, { 9, 1800 }, { 11, 1200 }, { 12, 1200 }, { 13, 1800 }, { 15, 1800 }, { 19, 2400 }, { 21, 1200 } };
                int prep = type == 1101 ? 1800 : type == 1301 ? 900 : table.TryGetValue(lv, out var v) ? v : 3600;
                var war = J.Obj("gtid", g.NextId++, "planet_id", pid, "uid", p.Uid, "tname", J.S(p.Info, "uname"), "atk_state", J.I(p.Info, "ustate"),
                    "def_state", J.I(pl, "state"), "ts_start", J.Now, "ts_end", J.Now + g.Scaled(prep), "g_type", 0);
                g.Wars.Add(war);
                g.PushPos(pid);   // the planet's cell now names the attacking faction (the war marker)
                foreach (var o in p.World.Players.Where(o => o.Session != null)) o.Push(2026, "");
                return RpcTable.Ok("战役已发起");
            });
            t.Add("createAtkUserGroup", (p, a) =>
            {
                var g = Globe.Of(p);
                var owner = g.BaseOwner(J.I(J.Arg(a, 0)));
                if (owner == null || owner == p) return NotFound;
                if (J.I(p.Info, "ulevel") < 30) return RpcTable.Err(3, "指挥官不足30级，无法发起基地战");
                if (J.I(owner.Info, "ustate") == J.I(p.Info, "ustate")) return RpcTable.Err(3, "不能攻打本势力的指挥官");
                if (J.L(owner.Info, "protect_ts") > J.Now) return RpcTable.Err(3, "目标处于保护状态");
                // stamina by the mode (blitz 5, raid 10, expedition 20) less the chief's cfg_chief_rights id 1; item 10034 pays 5 a piece when enough are held
                int type = Math.Clamp(J.I(J.Arg(a, 2)), 1, 3), cost = Math.Max(0, new[] { 5, 10, 20 }[type - 1] - (int)Kit.N(Kit.Row("cfg_chief_rights", "id", 1), "job" + J.I(p.Info, "uchief"), 0));
                int chips = (cost + 4) / 5;
                bool byChips = cost > 0 && p.ItemCount(10034) >= chips;
                if (!byChips && J.I(p.Info, "u_tili") < cost) return RpcTable.Err(100, "行动力不足");
                var sent = Send(p, J.I(J.Arg(a, 0)), J.S(J.Arg(a, 1)), 1, false, defUid: owner.Uid);
                if ((int)sent[0] != 1) return sent;
                if (byChips) p.AddItem(10034, -chips); else p.Info["u_tili"] = J.I(p.Info, "u_tili") - cost;
                return sent;
            });
            t.Add("addToGroup", (p, a) => JoinWar(p, J.I(J.Arg(a, 0)), J.S(J.Arg(a, 1)), 98));
            t.Add("addToDefGroup", (p, a) => JoinWar(p, J.I(J.Arg(a, 0)), J.S(J.Arg(a, 1)), 2));
            // ---- G47 marching fleets
            t.Add("getMyShipBattleInfo", (p, a) =>
            {
                var list = J.Arr();
                foreach (var f in J.Items(Globe.Fleets(p))) list.Add(f);
                foreach (var o in p.World.Players.Where(o => o != p))   // hostile fleets heading for my base
                    foreach (var f in J.Items(J.F(o.D, "fleets")).Where(f => J.I(f, "uid_def") == p.Uid && J.I(f, "finished") == 0)) list.Add(f);
                return RpcTable.Ok(list);
            });
            t.Add("fastMarchTime", (p, a) =>
            {
                var f = J.Find(Globe.Fleets(p), "id", J.I(J.Arg(a, 0)));
                if (f == null) return RpcTable.Err(2, "舰队已返回");
                if (J.I(f, "b_type") == 3 && J.I(f, "finished") == 0) return RpcTable.Err(3, "采集中的舰队无法加速");
                int type = J.I(J.Arg(a, 1));
                int item = type == 5 ? 12002 : type == 1 || type == 3 ? 11003 : 11004;
                var pay = PayItem(p, item, type == 3 || type == 4);
                if (pay != null) return pay;
                int now = (int)J.Now;
                string key = J.I(f, "finished") == 0 ? "ts_arrive" : "ts_end";
                int left = Math.Max(0, J.I(f, key) - now), cut = type == 5 ? left : item == 11003 ? left / 2 : left * 3 / 4;   // 11003 halves what is left, 11004 takes three quarters off
                f[key] = J.I(f, key) - cut;
                if (key == "ts_arrive" && J.I(f, "gtid") == 0) f["ts_end"] = J.I(f, "ts_end") - cut;   // one in a war still ends at its fight
                Globe.Of(p).PushFleet(p, f);
                return RpcTable.Ok(f);
            });
            t.Add("callMarchBack", (p, a) =>
            {
                var g = Globe.Of(p);
                int id = J.I(J.Arg(a, 0)) != 0 ? J.I(J.Arg(a, 0)) : J.I(J.Arg(a, 2)), index = J.I(J.Arg(a, 1));
                var f = J.Find(Globe.Fleets(p), "id", id);
                if (f == null) return RpcTable.Err(2, "舰队已返回");
                bool arrived = J.Now >= J.I(f, "ts_arrive");
                if (index == 5 && !arrived) return RpcTable.Err(3, "舰队尚未抵达，需要使用召回道具");
                if (index != 5)
                {
                    int item = index == 6 || index == 8 ? 12001 : index == 1 || index == 3 ? 11005 : 11006;
                    var pay = PayItem(p, item, index == 3 || index == 4 || index == 8);
                    if (pay != null) return pay;
                }
                if (J.I(f, "b_type") == 3) g.MineDone(p, f); else g.Recall(p, f);
                return RpcTable.Ok(f);
            });
            t.Add("callResBack", (p, a) =>
            {
                var f = J.Find(Globe.Fleets(p), "id", J.I(J.Arg(a, 0)));
                if (f == null) return RpcTable.Err(2, "舰队已返回");
                Globe.Of(p).MineDone(p, f);
                return RpcTable.Ok(f);
            });
            // ---- G48 scouting
            t.Add("spyEnemy", Spy);
            // ---- G49 NPC planets
            t.Add("gainCqrCastle", (p, a) =>
            {
                var pl = Own(p, J.I(J.Arg(a, 0)));
                if (pl == null) return RpcTable.Err(2, "该天体不属于本势力");
                if (J.I(p.Info, "ulevel") < 45) return RpcTable.Err(3, "指挥官先磨砺至45级,再来征收装备图纸吧");
                if (J.L(pl, "prod_ts") > J.Now) return RpcTable.Err(3, "生产尚未完成");
                var need = Jobs.Parse(NeedItem(pl));
                int lv = J.I(pl, "land_lv"), paper = lv <= 2 ? 10051 : lv <= 5 ? 10052 : lv <= 9 ? 10053 : 10054;
                bool dbl = p.ItemCount(paper) > 0;
                var cost = need.Select(n => (n.id, dbl ? n.n * 2 : n.n)).ToList();
                if (dbl) cost.Add((paper, 1));
                var lack = Kit.Lack(p, cost);
                if (lack != null) return lack;
                string costStr = Jobs.Str(cost);
                Kit.Pay(p, cost);
                string drop = Kit.Grant(p, Jobs.Str(new[] { (Blueprint(lv), dbl ? 2L : 1L) }));
                pl["prod_ts"] = J.Now + Globe.Of(p).Scaled(3600);
                return RpcTable.Ok(J.Obj("drop", drop, "cost", costStr));
            });
            t.Add("applyCityCastlelan", (p, a) =>
            {
                var pl = Own(p, J.I(J.Arg(a, 0)));
                if (pl == null) return RpcTable.Err(2, "该天体不属于本势力");
                if (J.I(pl, "cqr_uid") != 0 && J.L(pl, "term_ts") > J.Now) return RpcTable.Err(3, "该天体已有领主");
                if (J.L(pl, "cqr_ts") + 300 > J.Now) return RpcTable.Err(3, "天体攻占300秒后才可申请领主");
                var d = Kit.Daily(p);
                int free = (int)Kit.N(Kit.Row("cfg_chief_rights", "id", 3), "job" + J.I(p.Info, "uchief"), 1);
                if (J.I(d, "day_rebulid_castle_free") >= free)
                {
                    var cost = Jobs.Parse(RebuildItem(pl));
                    var lack = Kit.Lack(p, cost);
                    if (lack != null) return lack;
                    Kit.Pay(p, cost);
                }
                else d["day_rebulid_castle_free"] = J.I(d, "day_rebulid_castle_free") + 1;
                pl["cqr_uid"] = p.Uid;
                pl["term_ts"] = J.Now + 10 * 86400;
                Globe.Of(p).PushPos(J.I(pl, "planet_id"));
                return RpcTable.Ok("ok");
            });
            t.Add("repairCity", (p, a) =>
            {
                var pl = Own(p, J.I(J.Arg(a, 0)));
                if (pl == null) return RpcTable.Err(2, "该天体不属于本势力");
                if (J.L(pl, "hp") >= J.L(pl, "hp_max")) return RpcTable.Err(3, "该天体不需要修复");
                var cost = Jobs.Parse(RepairItem(pl));
                var lack = Kit.Lack(p, cost);
                if (lack != null) return lack;
                Kit.Pay(p, cost);
                pl["hp"] = pl["hp_max"];
                int face = 10 * J.I(pl, "land_lv");
                Kit.Add(p, 18, face);
                return RpcTable.Ok("18|" + face);
            });
            t.Add("giveupCity", (p, a) =>
            {
                var pl = Own(p, J.I(J.Arg(a, 0)));
                if (pl == null || J.I(pl, "cqr_uid") != p.Uid) return RpcTable.Err(2, "您不是该天体的领主");
                pl["cqr_uid"] = 0;
                pl["term_ts"] = 0L;
                Globe.Of(p).PushPos(J.I(pl, "planet_id"));
                return RpcTable.Ok("ok");
            });
            // ---- G50 wars
            t.Add("getWorldPosCastleBattleInfo", (p, a) =>
            {
                var g = Globe.Of(p);
                var list = J.Arr();
                foreach (var w in g.Wars.Where(w => Globe.Area(J.I(w, "planet_id")) == J.I(J.Arg(a, 0))))
                {
                    var pl = g.Planets[J.I(w, "planet_id")];
                    list.Add(J.Obj("atk_state", J.I(w, "atk_state"), "def_state", J.I(w, "def_state"), "planet_id", J.I(w, "planet_id"),
                        "land_type", J.I(pl, "land_type"), "land_lv", J.I(pl, "land_lv"), "ts_start", J.L(w, "ts_start"), "ts_end", J.L(w, "ts_end")));
                }
                return RpcTable.Ok(list);
            });
            t.Add("getGroupInfoDetailByPos", (p, a) =>
            {
                var g = Globe.Of(p);
                var list = J.Arr();
                int calls = Jobs_Mail.BackupCallsLeft(p);
                foreach (var w in g.Wars.Where(w => J.I(w, "planet_id") == J.I(J.Arg(a, 0)))) list.Add(WarInfo(g, w, calls));
                foreach (var (o, f) in g.BaseAttacks().Where(x => J.I(x.f, "aim_pos") == J.I(J.Arg(a, 0)))) list.Add(BaseWarInfo(g, o, f, calls));   // the attack warning opens it
                return RpcTable.Ok(list);
            });
            t.Add("searchEnableGroupBattle", (p, a) =>
            {
                var g = Globe.Of(p);
                var list = J.Arr();
                foreach (var w in g.Wars.Where(w => J.I(w, "atk_state") == J.I(p.Info, "ustate") || J.I(w, "def_state") == J.I(p.Info, "ustate")))
                {
                    var pl = g.Planets[J.I(w, "planet_id")];
                    list.Add(J.Obj("ustate", J.I(w, "atk_state"), "planet_id", J.I(pl, "planet_id"), "planet_name", J.S(pl, "planet_name"), "planet_name2", J.S(pl, "planet_name2"),
                        "land_lv", J.I(pl, "land_lv"), "land_type", J.I(pl, "land_type"), "left_ts", (int)Math.Max(0, J.L(w, "ts_end") - J.Now),
                        "pos_x", J.I(pl, "pos_x"), "pos_y", J.I(pl, "pos_y"), "rebel_mid", 0, "col_name", ""));
                }
                return RpcTable.Ok(list);
            });
            // ---- G52 centre grid
            t.Add("getCastleCqrState", (p, a) =>
            {
                var g = Globe.Of(p);
                var list = J.Arr();
                var prot = Kit.Sec(p, "grid_protect", () => J.Obj());
                foreach (var pid in Kit.Ints(J.S(J.Arg(a, 0))))
                    if (g.Grids.TryGetValue(pid, out var st))
                        list.Add(J.Obj("locked", 0, "planet_id", pid, "cqr_state", st, "atk_state", "",
                            "protect_ts", (int)Math.Max(0, J.L(prot, pid.ToString()) - J.Now)));
                return RpcTable.Ok(list);
            });
            t.Add("giveUpCqrBlank", (p, a) =>
            {
                var g = Globe.Of(p);
                int pid = J.I(J.Arg(a, 0));
                if (!g.Grids.TryGetValue(pid, out var st) || st != J.I(p.Info, "ustate")) return RpcTable.Err(2, "该地块不属于本势力");
                g.Grids.Remove(pid);
                foreach (var o in p.World.Players.Where(o => o.Session != null)) o.Push(2048, $"{pid},0,,0");
                return RpcTable.Ok("ok");
            });
            // ---- G53 base moves and shield
            t.Add("moveCastle", MoveCastle);
            t.Add("moveToMiddleFree", (p, a) => FreeMove(p, Globe.Pid(250, 150), "free_move"));
            t.Add("moveToCenterFree", (p, a) => FreeMove(p, Globe.Pid(250, 250), "free_center"));
            t.Add("doLockCastleByItem", (p, a) => Shield(p, J.I(J.Arg(a, 0)), false));
            t.Add("doLockCastleByGold", (p, a) => Shield(p, J.I(J.Arg(a, 0)), true));
            t.Add("getCastleProtectTs", (p, a) => RpcTable.Ok(J.L(p.Info, "protect_ts")));
            // ---- G54 summons
            t.Add("getSummonsInfo", (p, a) => RpcTable.Ok(SummonsInfo(p.World.ByUid(J.I(J.Arg(a, 0))) ?? p)));
            t.Add("singsSummons", Summon);
            t.Add("acceptSummons", (p, a) =>
            {
                var g = Globe.Of(p);
                int pid = J.I(J.Arg(a, 0));
                var owner = g.BaseOwner(pid);
                var sms = owner == null ? null : J.F(owner.D, "summons");
                if (sms == null || J.L(sms, "sms_ets") < J.Now || J.I(sms, "sms_count") <= 0) return RpcTable.Err(2, "召唤已结束");
                if (J.I(owner.Info, "ustate") != J.I(p.Info, "ustate")) return RpcTable.Err(3, "只能响应同势力的召唤");
                if (J.Items(Globe.Fleets(p)).Any()) return RpcTable.Err(3, "舰队出征中，无法迁移基地");
                sms["sms_count"] = J.I(sms, "sms_count") - 1;
                int to = g.FreeNear(pid);
                MoveBase(p, to);
                return RpcTable.Ok(to);
            });
            t.Add("sendSummonsToChat", (p, a) =>
            {
                var sms = J.F(p.D, "summons");
                if (sms == null || J.L(sms, "sms_ets") < J.Now) return RpcTable.Err(2, "没有进行中的召唤");
                Kit.Chat(p, 29, J.S(p.Info, "uname"), J.Obj("type", 29, "planet_id", J.I(p.Info, "castle_id"), "mid", 0, "data", ""));
                return RpcTable.Ack();
            });
            // ---- G55 farms
            t.Add("getUserTerrain", (p, a) => RpcTable.Ok(Terrain(p)));
            t.Add("startUserResProduce", (p, a) =>
            {
                var farm = J.Find(Terrain(p), "id", J.I(J.Arg(a, 0)));
                if (farm == null) return NotFound;
                if (J.I(farm, "status") != 0) return RpcTable.Err(3, "正在生产中");
                var row = Kit.Row("cfg_user_map_res", "resid", J.I(farm, "resid"));
                var cost = Jobs.Parse(Kit.T(row, "cost")).Select(c => (c.id, Math.Abs(c.n))).ToList();
                var lack = Kit.Lack(p, cost);
                if (lack != null) return lack;
                Kit.Pay(p, cost);
                farm["status"] = 1;
                farm["start_ts"] = J.Now;
                farm["finish_ts"] = J.Now + Globe.Of(p).Scaled(J.I(p.World.Rules, "farm_time", 600));
                return RpcTable.Ack();
            });
            t.Add("gainUserMapRes", (p, a) =>
            {
                var farm = J.Find(Terrain(p), "id", J.I(J.Arg(a, 0)));
                if (farm == null) return NotFound;
                if (J.I(farm, "status") != 1 || J.L(farm, "finish_ts") > J.Now) return RpcTable.Err(3, "生产尚未完成");
                var row = Kit.Row("cfg_user_map_res", "resid", J.I(farm, "resid"));
                string output = Kit.T(row, "output");
                if (output == "") output = "1|1000";
                var (id, n) = Jobs.Parse(output)[0];
                if (id < 30 || id > 32) Kit.Add(p, id, n); else TimeReward(p, id, n);
                farm["status"] = 0;
                farm["start_ts"] = farm["finish_ts"] = 0L;
                farm["refresh_ts"] = J.Now;
                p.Push(2054, "");
                return RpcTable.Ok(id + "|" + n);
            });
            // ---- G43 mines (the mine bureau's ships go to resource planets)
            t.Add("getResCollectInfo", (p, a) =>
            {
                var g = Globe.Of(p);
                if (!g.Planets.TryGetValue(J.I(J.Arg(a, 0)), out var pl)) return NotFound;
                var f = p.World.Players.SelectMany(o => J.Items(J.F(o.D, "fleets"))).FirstOrDefault(x => J.I(x, "aim_pos") == J.I(pl, "planet_id") && J.I(x, "b_type") == 3);
                int lv = J.I(pl, "land_lv"), maxTime = g.Scaled(600L * lv);
                int start = f == null ? 0 : J.I(f, "ts_arrive"), end = f == null ? 0 : J.I(f, "mine_end");
                int done = f == null ? 0 : (int)Math.Min(maxTime, J.Now - start);
                long res = J.L(pl, "res_count"), cur = f == null ? 0 : res * done / Math.Max(1, maxTime);
                return RpcTable.Ok(J.Obj("ts_start", start, "ts_end", end, "res_count", res - cur, "max_count", res, "ts_left", Math.Max(0, end - (int)J.Now),
                    "ts_do", done, "max_time", maxTime, "max_cqr", MaxMines(p), "cur_cqr", J.Items(Globe.Fleets(p)).Count(x => J.I(x, "b_type") == 3),
                    "cur_get", cur, "ship_ids", f == null ? "" : J.S(f, "ship_ids")));
            });
            t.Add("getUserResCollectInfo", (p, a) =>
            {
                var list = J.Arr();
                foreach (var f in J.Items(Globe.Fleets(p)).Where(f => J.I(f, "b_type") == 3 && J.I(f, "finished") == 0))
                {
                    var pl = Globe.Of(p).Planets.TryGetValue(J.I(f, "aim_pos"), out var v) ? v : null;
                    list.Add(J.Obj("wrid", J.I(f, "id"), "uid", p.Uid, "planet_id", J.I(f, "aim_pos"), "ts_start", J.I(f, "ts_arrive"), "ts_end", J.I(f, "mine_end", J.I(f, "ts_end")),
                        "itemid", pl == null ? 1 : J.I(pl, "land_type") - 300, "col_total_time", J.I(f, "mine_end") - J.I(f, "ts_arrive"), "ship_ids", J.S(f, "ship_ids"),
                        "max_count", pl == null ? 0 : J.L(pl, "res_count"), "max_time", J.I(f, "mine_end") - J.I(f, "ts_arrive")));
                }
                return RpcTable.Ok(list);
            });
            t.Add("doAtkCastleRes", (p, a) =>
            {
                int pid = J.I(J.Arg(a, 0)), shipId = J.I(J.Arg(a, 1));
                var g = Globe.Of(p);
                if (!g.Planets.TryGetValue(pid, out var pl) || J.I(pl, "land_type") < 300 || J.I(pl, "land_type") > 399) return NotFound;
                if (J.Find(J.F(p.D, "bureau"), "ship_id", shipId) == null) return RpcTable.Err(3, "该战舰不在矿务局");
                if (J.Items(Globe.Fleets(p)).Count(f => J.I(f, "b_type") == 3) >= MaxMines(p)) return RpcTable.Err(3, "已达到最大采矿数量");
                var ship = J.Find(p["ships"], "ship_id", shipId);
                if (ship == null || J.I(ship, "status") >= 2) return RpcTable.Err(3, "该战舰正在执行任务");
                g.March(p, pid, new List<JsonData> { ship }, 1);
                return RpcTable.Ack();
            });
            t.Add("giveUpResCastle", (p, a) =>
            {
                var f = J.Items(Globe.Fleets(p)).FirstOrDefault(x => J.I(x, "aim_pos") == J.I(J.Arg(a, 0)) && J.I(x, "b_type") == 3 && J.I(x, "finished") == 0);
                if (f == null) return RpcTable.Err(2, "没有在该矿采集的战舰");
                Globe.Of(p).MineDone(p, f);
                return RpcTable.Ack();
            });
        }

        static JsonData Sim(JsonData pl) => J.Obj("ustate", J.I(pl, "state"), "planet_id", J.I(pl, "planet_id"), "planet_name", J.S(pl, "planet_name"),
            "planet_name2", J.S(pl, "planet_name2"), "land_lv", J.I(pl, "land_lv"), "land_type", J.I(pl, "land_type"), "left_ts", 0,
            "pos_x", J.I(pl, "pos_x"), "pos_y", J.I(pl, "pos_y"), "rebel_mid", 0, "col_name", "");

        public static int MaxMines(PlayerState p) => Math.Max(1, J.Items(J.F(p.D, "bureau")).Count());

        /// <summary>Checks the teams, energy and target, then marches (doAtkCastle, shipHelpDefend, base war, grid).</summary>
        static JsonData Send(PlayerState p, int pid, string teams, int kind, bool payEnergy, int defUid = 0)
        {
            var g = Globe.Of(p);
            pid = Globe.Pid(Globe.X(pid), Globe.Y(pid));
            var ships = Kit.TeamShips(p, Kit.Ints(teams)).Where(s => J.I(s, "status") <= 1).ToList();
            if (ships.Count == 0) return RpcTable.Err(3, "请选择出征舰队");
            g.Planets.TryGetValue(pid, out var pl);
            var owner = g.BaseOwner(pid);
            if (pl == null && owner == null && Globe.Area(pid) != 12) return RpcTable.Err(2, "目标不存在");
            if (owner == p) return RpcTable.Err(3, "不能攻击自己的基地");
            int type = pl == null ? 0 : J.I(pl, "land_type");
            if (type == 201)
            {
                int win = J.I(Kit.Sec(p, "wild", () => J.Obj("win_lv", 0)), "win_lv");
                if (J.I(pl, "land_lv") > win + 1) return RpcTable.Err(3, $"不可冒进,先击败{win + 1}级海盗吧。");
                if (J.I(Kit.Daily(p), "daily_pirate_count") >= J.I(p["daily_action"], "daily_priates_max", 10)) return RpcTable.Err(3, "今日击杀海盗数量已到上限");
            }
            if (type > 300 && type < 400 && J.Items(Globe.Fleets(p)).Count(f => J.I(f, "b_type") == 3 || J.I(g.Planets.GetValueOrDefault(J.I(f, "aim_pos")), "land_type") / 100 == 3) >= MaxMines(p))
                return RpcTable.Err(3, "已达到最大采矿数量");
            if (owner != null && kind == 1 && J.I(owner.Info, "ustate") == J.I(p.Info, "ustate")) return RpcTable.Err(3, "不能攻打本势力的指挥官");
            if (owner != null && kind == 1 && J.L(owner.Info, "protect_ts") > J.Now) return RpcTable.Err(3, "目标处于保护状态");
            int reach = 8 * Globe.Dist(J.I(p.Info, "castle_id"), pid);
            long soldiers = ships.Sum(s => J.L(s, "hp"));
            long energy = payEnergy ? (long)Math.Ceiling((soldiers / 10 + reach * 5) * 0.25) : 0;
            if (energy > 0)
            {
                var lack = Kit.Lack(p, new[] { (Jobs.Energy, energy) });
                if (lack != null) return RpcTable.Err(100, "本次行动所需能源不足");
                Kit.Pay(p, new[] { (Jobs.Energy, energy) });
            }
            if (kind == 1 && owner != null) p.Info["protect_ts"] = 0L;
            var f = g.March(p, pid, ships, kind, defUid: owner?.Uid ?? 0);
            return RpcTable.Ok(f);
        }

        static JsonData JoinWar(PlayerState p, int gtid, string teams, int kind)
        {
            var g = Globe.Of(p);
            var war = g.Wars.FirstOrDefault(w => J.I(w, "gtid") == gtid);
            if (war == null) return RpcTable.Err(2, "此处并未开战");
            int side = kind == 98 ? J.I(war, "atk_state") : J.I(war, "def_state");
            if (side != J.I(p.Info, "ustate")) return RpcTable.Err(3, "只能加入本势力的一方");
            var ships = Kit.TeamShips(p, Kit.Ints(teams)).Where(s => J.I(s, "status") <= 1).ToList();
            if (ships.Count == 0) return RpcTable.Err(3, "请选择出征舰队");
            int arrive = (int)J.Now + g.MarchTime(J.I(p.Info, "castle_id"), J.I(war, "planet_id"));
            if (arrive > J.L(war, "ts_end")) return RpcTable.Err(3, "舰队航行时间超出，无法加入战斗");
            var f = g.March(p, J.I(war, "planet_id"), ships, kind, gtid);
            var wk = Jobs_Faction.Week(p);
            wk["state"] = J.I(wk, "state") + 1;
            return RpcTable.Ok(f);
        }

        static JsonData WarInfo(Globe g, JsonData w, int calls)
        {
            var pl = g.Planets[J.I(w, "planet_id")];
            var fleets = g.W.Players.SelectMany(o => J.Items(J.F(o.D, "fleets")).Select(f => (o, f))).Where(x => J.I(x.f, "gtid") == J.I(w, "gtid")).ToList();
            Func<int, IEnumerable<JsonData>> side = k => fleets.Where(x => J.I(x.f, "b_type") == k).SelectMany(x => Globe.FleetShips(x.o, x.f));
            return J.Obj("gtid", J.I(w, "gtid"), "tname", J.S(w, "tname"), "uid", J.I(w, "uid"), "ori_pos", J.I(g.W.ByUid(J.I(w, "uid"))?.Info, "castle_id"),
                "aim_pos", J.I(w, "planet_id"), "state", J.I(w, "atk_state"), "end_ts", J.I(w, "ts_end"), "create_ts", J.I(w, "ts_start"), "stat", 0, "g_type", 0,
                "def_state", J.I(w, "def_state"), "add_type", 0, "planet_id", J.I(w, "planet_id"), "land_lv", J.I(pl, "land_lv"), "land_type", J.I(pl, "land_type"),
                "planet_name", J.S(pl, "planet_name"), "planet_name2", J.S(pl, "planet_name2"), "atk_ship_num", side(98).Count(), "def_ship_num", side(2).Count() + 5,
                "atk_soldier", side(98).Sum(s => J.L(s, "hp")), "def_soldier", side(2).Sum(s => J.L(s, "hp")), "atk_send_help", calls, "def_send_help", calls);
        }

        /// <summary>An attack on a commander's base as a war (P_PlanetWarInfo): land type 10001, the fleet's id for gtid, the base's ships defend.</summary>
        static JsonData BaseWarInfo(Globe g, PlayerState o, JsonData f, int calls)
        {
            var owner = g.BaseOwner(J.I(f, "aim_pos"));
            var atk = Globe.FleetShips(o, f);
            var def = J.Items(owner["ships"]).Where(s => J.I(s, "status") == 1 && J.I(s, "hp") > 0).ToList();
            return J.Obj("gtid", J.I(f, "id"), "tname", J.S(o.Info, "uname"), "uid", o.Uid, "ori_pos", J.I(f, "ori_pos"), "aim_pos", J.I(f, "aim_pos"),
                "state", J.I(f, "atk_state"), "end_ts", J.I(f, "ts_end"), "create_ts", J.I(f, "ts_start"), "stat", 0, "g_type", 0, "def_state", J.I(owner.Info, "ustate"),
                "add_type", 0, "planet_id", J.I(f, "aim_pos"), "land_lv", Globe.BaseLv(owner), "land_type", 10001, "planet_name", J.S(owner.Info, "uname"),
                "planet_name2", J.S(owner.Info, "uname"), "atk_ship_num", atk.Count, "def_ship_num", def.Count, "atk_soldier", atk.Sum(s => J.L(s, "hp")),
                "def_soldier", def.Sum(s => J.L(s, "hp")), "atk_send_help", calls, "def_send_help", calls);
        }

        /// <summary>Buys (crystals at cfg_item_price) or uses one item; null when paid.</summary>
        public static JsonData PayItem(PlayerState p, int item, bool buy)
        {
            if (!buy)
            {
                if (p.ItemCount(item) < 1) return RpcTable.Err(100, $"道具{item}不足");
                p.AddItem(item, -1);
                return null;
            }
            long gold = Kit.ItemPrice(item, 10);
            if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "氪晶不足");
            p.AddGold(-(int)gold);
            return null;
        }

        /// <summary>The equipment blueprint an NPC planet produces: 2001 common (Lv 1-2), 2002 fine (3-5), 2003 rare (6-9), 2004 epic.</summary>
        static int Blueprint(int lv) => lv <= 2 ? 2001 : lv <= 5 ? 2002 : lv <= 9 ? 2003 : 2004;

        static JsonData Own(PlayerState p, int pid) =>
            Globe.Of(p).Planets.TryGetValue(pid, out var pl) && J.I(pl, "land_type") > 1000 && J.I(pl, "state") == J.I(p.Info, "ustate") ? pl : null;
        static string NeedItem(JsonData pl) => "18|" + 100 * J.I(pl, "land_lv");
        static string RebuildItem(JsonData pl) => Jobs.Str(new[] { (1, 10000L * J.I(pl, "land_lv")), (2, 10000L * J.I(pl, "land_lv")) });
        static string RepairItem(JsonData pl) => Jobs.Str(new[] { (1, (J.L(pl, "hp_max") - J.L(pl, "hp")) / 2) });

        /// <summary>P_NpcPlanetParams of an NPC planet.</summary>
        public static JsonData CastleInfo(PlayerState p, int pid)
        {
            var g = Globe.Of(p);
            if (!g.Planets.TryGetValue(pid, out var pl)) return RpcTable.Err(2, "目标不存在");
            var lord = g.W.ByUid(J.I(pl, "cqr_uid"));
            bool mine = J.I(pl, "state") == J.I(p.Info, "ustate");
            var free = (int)Kit.N(Kit.Row("cfg_chief_rights", "id", 3), "job" + J.I(p.Info, "uchief"), 1);
            return RpcTable.Ok(J.Obj("rebuild", J.L(pl, "hp") < J.L(pl, "hp_max") ? 1 : 0, "drop", Jobs.Str(new[] { (Blueprint(J.I(pl, "land_lv")), 1L) }),
                "ready_ts", J.L(pl, "prod_ts"), "goldbuild", 0, "planet_id", pid, "uname", lord == null ? "" : J.S(lord.Info, "uname"),
                "allleft", J.L(pl, "hp_max"), "rebuildItem", J.I(Kit.Daily(p), "day_rebulid_castle_free") < free ? "" : RebuildItem(pl), "cqr_ts", J.I(pl, "cqr_ts"),
                "repairItem", RepairItem(pl), "nowleft", J.L(pl, "hp"), "ustate", J.I(pl, "state"), "isAtker", g.Wars.Any(w => J.I(w, "planet_id") == pid && J.I(w, "atk_state") == J.I(p.Info, "ustate")) ? 1 : 0,
                "PlanetName2", J.S(pl, "planet_name2"), "svc_ts", (int)J.Now, "term_ts", J.I(pl, "term_ts"), "need_item", mine ? NeedItem(pl) : "",
                "land_type", J.I(pl, "land_type"), "land_lv", J.I(pl, "land_lv"), "cqr_uid", Globe.Holder(pl), "planet_name", J.S(pl, "planet_name"),
                "need_time", g.Scaled(3600), "start_ts", J.I(pl, "cqr_ts"), "in_elec", 0, "can_elec", mine ? 1 : 0, "is_me_elec", J.I(pl, "cqr_uid") == p.Uid ? 1 : 0,
                "elec_list", J.Arr(), "hp", J.L(pl, "hp"), "hp_max", J.L(pl, "hp_max")));
        }

        /// <summary>spyEnemy(planet, extra levels 0-3): energy by the target's level, crystals {0,10,30,100}; the report arrives as mail 171.</summary>
        static JsonData Spy(PlayerState p, JsonData a)
        {
            var g = Globe.Of(p);
            int pid = J.I(J.Arg(a, 0)), extra = Math.Max(0, Math.Min(3, J.I(J.Arg(a, 1))));
            var owner = g.BaseOwner(pid);
            if (owner == null || owner == p) return RpcTable.Err(2, "目标已逃离，无法继续侦察");
            if (J.I(owner.Info, "ustate") == J.I(p.Info, "ustate")) return RpcTable.Err(3, "不能侦察本势力的指挥官");
            int lv = Globe.BaseLv(owner);
            int energy = lv < 10 ? lv * 100 : (int)(1.2 * Math.Pow(lv, 3)), gold = new[] { 0, 10, 30, 100 }[extra];
            var cost = new[] { (Jobs.Energy, (long)energy), (Jobs.Gold, (long)gold) };
            var lack = Kit.Lack(p, cost);
            if (lack != null) return lack;
            Kit.Pay(p, cost);
            var ships = J.Arr();
            foreach (var s in J.Items(owner["ships"]).Where(s => J.I(s, "status") >= 1))
                ships.Add(J.Obj("team_id", J.I(s, "team_id"), "ship_id", J.I(s, "ship_id"), "ship_lv", J.I(s, "ship_lv", 1), "star_lv", J.I(s, "star_lv"),
                    "qua", J.I(s, "qua"), "hp_max", J.I(s, "hp_max"), "soldier", J.I(s, "hp")));
            var spy = J.Obj("enemy_info", owner.Info, "res", owner.Res, "soldier", J.I(J.Find(owner["soldiers"], "building_pos", 21), "soldier_count"),
                "fight", J.I(owner.Info, "upower"), "ship", ships, "yard", J.Arr(), "def_ship", J.Arr());
            Jobs_Mail.Mail(p, 171, 2, spy.ToJson(), "", null);
            if (g.IsBot(owner))   // a scouted commander strikes back at the scout's base (the hostile-attack warning)
            {
                var fleet = J.Items(owner["ships"]).Where(s => J.I(s, "status") == 1 && J.I(s, "hp") > 0).ToList();
                if (fleet.Count > 0 && J.I(owner.Info, "ustate") != J.I(p.Info, "ustate")) g.March(owner, J.I(p.Info, "castle_id"), fleet, 1, defUid: p.Uid);
            }
            Jobs_Mail.Mail(owner, 173, 2, $"{J.S(p.Info, "uname")}&{J.S(p.Info, "uname")}&{J.S(p.Info, "uname")}&{J.S(p.Info, "uname")}", "", null);
            return RpcTable.Ok(J.Obj("energy", energy, "gold", gold));
        }

        public static void MoveBase(PlayerState p, int to)
        {
            var g = Globe.Of(p);
            int from = J.I(p.Info, "castle_id");
            p.Info["castle_id"] = to;
            p.Push(2034, to.ToString());
            foreach (var o in p.World.Players.Where(o => o.Session != null)) { o.Push(2052, from.ToString()); o.Push(2018, to.ToString()); }
        }

        /// <summary>moveCastle(type, sel 1 own item / 2 buy / 3 item 12004, x, y): item 11000+type (5 while hostile fleets come), to an empty cell.</summary>
        static JsonData MoveCastle(PlayerState p, JsonData a)
        {
            var g = Globe.Of(p);
            int type = J.I(J.Arg(a, 0)), sel = J.I(J.Arg(a, 1)), to = Globe.Pid(J.I(J.Arg(a, 2)), J.I(J.Arg(a, 3)));
            if (J.Items(Globe.Fleets(p)).Any()) return RpcTable.Err(3, "舰队出征中，无法迁移基地");
            if (J.I(J.Arg(a, 2)) < 1 || J.I(J.Arg(a, 2)) > 500 || J.I(J.Arg(a, 3)) < 1 || J.I(J.Arg(a, 3)) > 500 || g.Occupied(to)) return RpcTable.Err(3, "目标位置不可迁移");
            bool hostile = p.World.Players.Any(o => J.Items(J.F(o.D, "fleets")).Any(f => J.I(f, "uid_def") == p.Uid && J.I(f, "finished") == 0));
            int item = sel == 3 ? 12004 : 11000 + Math.Max(0, Math.Min(2, type)), need = sel == 3 ? 1 : hostile && item == 11000 ? 5 : 1;
            int gold = 0;
            long have = p.ItemCount(item);
            if (sel == 2 && have < need)
            {
                gold = (int)(Kit.ItemPrice(item, 10) * (need - have));
                if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "氪晶不足");
                p.AddGold(-gold);
                p.AddItem(item, -(int)have);
            }
            else
            {
                if (have < need) return RpcTable.Err(100, $"道具{item}不足");
                p.AddItem(item, -need);
            }
            MoveBase(p, to);
            return RpcTable.Ok(J.Obj("target_castle_id", to, "cost_gold", gold));
        }

        static JsonData FreeMove(PlayerState p, int near, string key)
        {
            var map = Kit.Sec(p, "map", () => J.Obj("step", 1));
            if (J.I(map, key, 1) <= 0) return RpcTable.Err(3, "免费迁移次数已用完");
            if (J.Items(Globe.Fleets(p)).Any()) return RpcTable.Err(3, "舰队出征中，无法迁移基地");
            map[key] = 0;
            int to = Globe.Of(p).FreeNear(near);
            MoveBase(p, to);
            return RpcTable.Ok(to);
        }

        /// <summary>Protection items 11007 (8 h) / 11008 (24 h): by item or bought with crystals; protection adds on top of what is left.</summary>
        static JsonData Shield(PlayerState p, int item, bool gold)
        {
            int hours = item == 11008 ? 24 : item == 11007 ? 8 : 0;
            if (hours == 0) return RpcTable.Err(2, "不是保护道具");
            int price = gold ? Kit.ItemPrice(item, 10) : 0;
            var pay = PayItem(p, item, gold);
            if (pay != null) return pay;
            long ts = Math.Max(J.L(p.Info, "protect_ts"), J.Now) + hours * 3600L;
            p.Info["protect_ts"] = ts;
            Globe.Of(p).PushPos(J.I(p.Info, "castle_id"));
            return RpcTable.Ok(J.Obj("cost_items", "10|" + price, "protect_ts", ts));
        }

        static JsonData SummonsInfo(PlayerState p)
        {
            var d = Kit.Daily(p);
            return J.Obj("max_players", Jobs.Rule(p, "summons_players", 5), "do_count", J.I(d, "summons_count"), "max_times", Jobs.Rule(p, "summons_per_day", 3),
                "do_free_count", J.I(d, "summons_free"), "cost_items", "11000|" + 5);
        }

        /// <summary>singsSummons(mode): items 11000 (free ones first by chief title, cfg_chief_rights id 2); the lack bought with crystals when mode is given.</summary>
        static JsonData Summon(PlayerState p, JsonData a)
        {
            if (J.I(p.Info, "uchief") <= 0) return RpcTable.Err(3, "只有官员可以召唤");
            var d = Kit.Daily(p);
            if (J.I(d, "summons_count") >= Jobs.Rule(p, "summons_per_day", 3)) return RpcTable.Err(3, "今日召唤次数已用完");
            int free = (int)Kit.N(Kit.Row("cfg_chief_rights", "id", 2), "job" + J.I(p.Info, "uchief"), 0);
            int need = J.I(d, "summons_free") < free ? 0 : 5, have = p.ItemCount(11000), gold = 0;
            if (have < need)
            {
                if (J.Arg(a, 0) == null) return RpcTable.Err(100, "低级迁移基地数量不足");
                gold = Kit.ItemPrice(11000, 10) * (need - have);
                if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "氪晶不足");
                p.AddGold(-gold);
                p.AddItem(11000, -have);
            }
            else p.AddItem(11000, -need);
            if (need == 0) d["summons_free"] = J.I(d, "summons_free") + 1;
            d["summons_count"] = J.I(d, "summons_count") + 1;
            var sms = Kit.Sec(p, "summons", () => J.Obj());
            sms["sms_sts"] = J.Now; sms["sms_ets"] = J.Now + 3600; sms["sms_count"] = Jobs.Rule(p, "summons_players", 5);
            Globe.Of(p).PushPos(J.I(p.Info, "castle_id"));
            return RpcTable.Ok(J.Obj("desc", "召唤已发出，" + J.I(sms, "sms_count") + "名队友可响应召唤", "cost", gold));
        }

        /// <summary>A farm's time reward (seconds): 30 the running soldier queues, 31 the buildings being built, 32 the running research.</summary>
        static void TimeReward(PlayerState p, int id, long sec)
        {
            long now = J.Now;
            if (id == 31) { foreach (var t in J.Items(p["building_teams"]).Where(t => J.L(t, "build_end") > now)) t["build_end"] = J.L(t, "build_end") - sec; return; }
            foreach (var pos in id == 30 ? new[] { "21", "22", "23" } : new[] { "6" })
            {
                var it = J.Items(J.F(p["produce_teams"], pos)).FirstOrDefault(x => J.L(x, "end_ts") > now);
                if (it != null) it["end_ts"] = J.L(it, "end_ts") - sec;
            }
        }

        /// <summary>The player's farm tiles (P_FarmRes), made around the base from cfg_user_map_res on first use.</summary>
        static JsonData Terrain(PlayerState p)
        {
            var t = p["terrain"];
            if (t.Count == 0)
            {
                var rows = Kit.Rows("cfg_user_map_res");
                int baseId = J.I(p.Info, "castle_id"), i = 0;
                foreach (var r in rows.Take(4).DefaultIfEmpty(null))
                {
                    i++;
                    t.Add(J.Obj("id", i, "resid", r == null ? 1 : (int)Kit.N(r, "resid"), "planet_id", Globe.Pid(Globe.X(baseId) + i, Globe.Y(baseId) + 2),
                        "status", 0, "start_ts", 0L, "finish_ts", 0L, "refresh_ts", J.Now, "ver", 0));
                }
            }
            return t;
        }
    }
}
