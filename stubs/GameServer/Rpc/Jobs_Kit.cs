// Stand-in for the game's server: shared helpers of the mail/faction/world/event jobs — config rows read from the client's p16.sql, item strings, daily counters, chat posts, battles.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using LitJson;

namespace GameServer
{
    public static class Kit
    {
        // ---- config rows: the same p16.sql the client's p16.db is built from
        static Dictionary<string, List<Dictionary<string, string>>> _cfg;

        public static List<Dictionary<string, string>> Rows(string table)
        {
            if (_cfg == null) _cfg = LoadSql(FindSql());
            return _cfg.TryGetValue(table, out var r) ? r : new List<Dictionary<string, string>>();
        }

        public static Dictionary<string, string> Row(string table, string col, long value) =>
            Rows(table).FirstOrDefault(r => r.TryGetValue(col, out var v) && v == value.ToString());

        public static long N(Dictionary<string, string> row, string col, long def = 0) =>
            row != null && row.TryGetValue(col, out var v) && long.TryParse(v, out var n) ? n : def;
        public static string T(Dictionary<string, string> row, string col) =>
            row != null && row.TryGetValue(col, out var v) ? v ?? "" : "";

        static string FindSql([CallerFilePath] string src = "")
        {
            var env = Environment.GetEnvironmentVariable("GAMESERVER_CFG_SQL");
            if (!string.IsNullOrEmpty(env) && File.Exists(env)) return env;
            foreach (var start in new[] { Environment.CurrentDirectory, AppContext.BaseDirectory, Path.GetDirectoryName(src) })
                for (var d = start; !string.IsNullOrEmpty(d); d = Path.GetDirectoryName(d))
                {
                    var f = Path.Combine(d, "001_HotFixProject", "data", "p16.sql");
                    if (File.Exists(f)) return f;
                }
            return null;
        }

        /// <summary>Reads the INSERT rows of a plain SQL text: table -> rows of column -> text value.</summary>
        static Dictionary<string, List<Dictionary<string, string>>> LoadSql(string path)
        {
            var res = new Dictionary<string, List<Dictionary<string, string>>>();
            if (path == null) { SocketServer.Log("p16.sql not found: config rows fall back to defaults"); return res; }
            foreach (var line in File.ReadLines(path))
            {
                if (!line.StartsWith("INSERT INTO ")) continue;
                int open = line.IndexOf('('), vals = line.IndexOf(") VALUES (", StringComparison.Ordinal);
                if (open < 0 || vals < 0) continue;
                string table = line.Substring(12, open - 12).Trim().Trim('"');
                var cols = line.Substring(open + 1, vals - open - 1).Split(',').Select(c => c.Trim().Trim('"')).ToList();
                var values = SplitValues(line.Substring(vals + 10));
                var row = new Dictionary<string, string>();
                for (int i = 0; i < cols.Count && i < values.Count; i++) row[cols[i]] = values[i];
                if (!res.TryGetValue(table, out var list)) res[table] = list = new List<Dictionary<string, string>>();
                list.Add(row);
            }
            return res;
        }

        static List<string> SplitValues(string s)
        {
            var list = new List<string>();
            var sb = new StringBuilder();
            bool quoted = false, wasQuoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    if (c == '\'' && i + 1 < s.Length && s[i + 1] == '\'') { sb.Append('\''); i++; }
                    else if (c == '\'') quoted = false;
                    else sb.Append(c);
                }
                else if (c == '\'') { quoted = wasQuoted = true; }
                else if (c == ',' || c == ')')
                {
                    var v = sb.ToString().Trim();
                    list.Add(!wasQuoted && v == "NULL" ? null : v);
                    sb.Clear(); wasQuoted = false;
                    if (c == ')') break;
                }
                else sb.Append(c);
            }
            return list;
        }

        // ---- items: "id|count,id|count" (Jobs.Parse / Jobs.Str) through the Jobs helpers, plus 11 exp, 13 stamina, 18 honour
        public static long Count(PlayerState p, int id)
        {
            switch (id)
            {
                case 11: return J.L(p.Info, "uexp");
                case 13: return J.L(p.Info, "u_tili");
                case 18: return J.L(p.Info, "uface");
                default: return Jobs.Have(p, id);   // resources, crystals, bag
            }
        }

        public static void Add(PlayerState p, int id, long n)
        {
            switch (id)
            {
                case 13: p.Info["u_tili"] = J.I(p.Info, "u_tili") + (int)n; break;
                case 18: p.Info["uface"] = J.I(p.Info, "uface") + (int)n; break;
                default: Jobs.Give(p, id, n); break;   // resources, crystals, exp, bag items, ships and soldiers
            }
        }

        /// <summary>1 = system/personal, anything else a report: cfg_mail's type for the mail's mtype, else the class stored with it.</summary>
        public static int MailClass(JsonData m)
        {
            var row = Row("cfg_mail", "id", J.I(m, "mtype"));
            return row != null ? (int)N(row, "type") : J.I(m, "mclass", 1);
        }

        /// <summary>Grants every item of the string; returns it as given.</summary>
        public static string Grant(PlayerState p, string items)
        {
            foreach (var (id, n) in Jobs.Parse(items)) Add(p, id, n);
            if (Jobs.Parse(items).Any(i => i.id <= 3)) Jobs.PushRes(p);
            return items;
        }

        /// <summary>Null when everything is there; else the error reply (code 100) naming the first short item.</summary>
        public static JsonData Lack(PlayerState p, IEnumerable<(int id, long n)> cost)
        {
            foreach (var (id, n) in cost) if (n > 0 && Count(p, id) < n) return RpcTable.Err(100, $"所需物品{id}不足（需要{n}，现有{Count(p, id)}）");
            return null;
        }

        /// <summary>Takes the cost (after Lack passed) and gives it back as a "id|-n" string.</summary>
        public static string Pay(PlayerState p, IEnumerable<(int id, long n)> cost)
        {
            var list = cost.Where(c => c.n > 0).ToList();
            foreach (var (id, n) in list) Add(p, id, -n);
            if (list.Any(i => i.id <= 3)) Jobs.PushRes(p);
            return Jobs.Str(list.Select(c => (c.id, -c.n)));
        }

        public static JsonData Item3(string items)
        {
            var a = J.Arr();
            foreach (var (id, n) in Jobs.Parse(items)) a.Add(J.Obj("itemid", id, "count", n));
            return a;
        }

        // ---- the player's sections this side adds at run time
        public static JsonData Sec(PlayerState p, string key, Func<JsonData> init) => Jobs.Sec(p, key, init);

        public static long DayStart(long ts, World w) { int tz = J.I(w.Rules, "timezone", 8) * 3600; return (ts + tz) / 86400 * 86400 - tz; }

        /// <summary>getDayCount's P_DailyAction with its counters reset at the server-zone midnight.</summary>
        public static JsonData Daily(PlayerState p)
        {
            var d = p["daily_action"];
            long today = DayStart(J.Now, p.World);
            if (J.L(d, "day_ts") != today)
            {
                foreach (var k in new[] { "tili_buy", "daily_pirate_count", "share_battle_log_count", "share_ship_count", "share_spy_count", "state_build", "summons_count", "backup_calls", "summons_free" })
                    d[k] = 0;
                d["day_ts"] = today;
                var sign = J.F(p.D, "sign");
                if (sign != null && J.L(sign, "day_ts") != today) { sign["left_times"] = 1; sign["day_ts"] = today; }
            }
            return d;
        }

        // ---- chat posts (players' own, and the server's shares, summons, backup calls) go out as opcode 1021
        /// <summary>channel 100 = world broadcast, else the faction ustate (the sender's unless given); P_Chat.channel is Talk.TalkChannel (1 world, 2 faction).</summary>
        public static void Chat(PlayerState from, int mtype, string msg, JsonData data, int channel = 1, int? toState = null)
        {
            var w = from.World;
            var info = from.Info;
            int ustate = toState ?? J.I(info, "ustate");
            var chat = J.Obj("uid", from.Uid, "uname", J.S(info, "uname"), "ustate", ustate, "ulevel", J.I(info, "ulevel"),
                "uphoto", J.I(info, "uphoto"), "msg", msg, "mtype", mtype, "ts", J.Now, "msgid", w.NextMsgId++, "lang", "", "trans_msg", "",
                "vip", J.I(info, "vip"), "channel", channel == 100 ? 1 : 2, "head_frame", J.I(info, "photo_frame"), "uoffice_lv", J.I(info, "uoffice_lv"),
                "world_pos", J.I(info, "castle_id"), "type", mtype, "data", data ?? J.Obj("type", 0, "planet_id", 0, "mid", 0, "data", ""));
            var text = chat.ToJson();
            foreach (var o in w.Players.Where(o => o.Session != null && (channel == 100 || J.I(o.Info, "ustate") == ustate) && !Blocks(o, from.Uid)).ToList())
                o.Session.Send(0, SocketServer.OP_CHAT_MSG, text);
        }

        /// <summary>True when o has put uid on its chat blacklist.</summary>
        public static bool Blocks(PlayerState o, int uid) => J.Find(o["blocks"], "buid", uid) != null;

        /// <summary>An item's crystal price (cfg_item_price), def when it has no row.</summary>
        public static int ItemPrice(int itemId, int def = 0) => (int)N(Row("cfg_item_price", "itemid", itemId), "gold", def);

        /// <summary>Buys count of an item at its cfg_item_price (item 13 = 100 stamina); reply [1, gold spent].</summary>
        public static JsonData Buy(PlayerState p, int item, int count)
        {
            if (Row("cfg_item_price", "itemid", item) == null) return RpcTable.Err(2, $"道具{item}不可购买");
            int gold = ItemPrice(item) * count;
            if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "氪晶不足");
            p.AddGold(-gold);
            if (item == 13) Add(p, 13, 100); else Add(p, item, count);
            return RpcTable.Ok(gold);
        }

        /// <summary>A world broadcast spends one item 14001, or without one its cfg_item_price in crystals; false when neither can be paid.</summary>
        public static bool PayBroadcast(PlayerState p)
        {
            if (p.ItemCount(14001) > 0) { p.AddItem(14001, -1); return true; }
            int gold = ItemPrice(14001, 20);
            if (J.I(p.Info, "ugold") < gold) return false;
            p.AddGold(-gold);
            return true;
        }

        // ---- ships: power and soldiers as the fleet screens show them (soldiers = hp)
        public static long ShipPower(JsonData s) =>
            J.L(s, "cannon") + J.L(s, "laser") + J.L(s, "missile") + J.L(s, "plane") + J.L(s, "shield") + J.L(s, "anti_aircraft") + J.L(s, "hp");

        public static List<JsonData> TeamShips(PlayerState p, IEnumerable<int> teams) =>
            J.Items(p["ships"]).Where(s => teams.Contains(J.I(s, "team_id")) && J.I(s, "team_id") > 0).ToList();

        public static List<int> Ints(string csv) =>
            (csv ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries).Select(x => int.TryParse(x, out int v) ? v : 0).Where(v => v != 0).ToList();
    }

    /// <summary>
    /// One fight by a plain rule: a side's power is the sum of its ships' fire, shields and soldiers; the stronger side wins;
    /// each side's ships lose soldiers in proportion to the other side's share of the total power (the winner half of that).
    /// </summary>
    public class Fight
    {
        public long AtkPower, DefPower, AtkTotal, DefTotal, AtkLoss, DefLoss;
        public bool Win => AtkPower > DefPower;
        public JsonData Ships = J.Arr(), AtkShips = J.Arr(), DefShips = J.Arr();   // P_ShipFightingInfo lists
        int _uuid;

        /// <summary>The replay (P_BattleReport): each side's losses dealt as hits [damage, target uuid, 0], attackers taking turns.</summary>
        public JsonData Report()
        {
            var shots = new[] { Shots(AtkShips, DefShips), Shots(DefShips, AtkShips) };
            var rounds = J.Arr();
            for (int i = 0; i < Math.Max(shots[0].Count, shots[1].Count); i++)   // the two sides take turns
                foreach (var side in shots) if (i < side.Count) rounds.Add(side[i]);
            return J.Obj("win", Win ? 1 : 0, "atk_ships", AtkShips, "def_ships", DefShips, "rounds", rounds);
        }

        static List<JsonData> Shots(JsonData from, JsonData to)
        {
            var list = new List<JsonData>();
            int k = 0;
            foreach (var target in J.Items(to))
            {
                long kill = J.L(target, "kill_hp");
                for (int hit = 0; hit < 3 && kill > 0 && from.Count > 0; hit++)
                {
                    long dmg = hit == 2 ? kill : Math.Max(1, kill / 3);
                    kill -= dmg;
                    list.Add(J.Obj("atk_uuid", J.I(from[k++ % from.Count], "ship_uuid"), "fire", J.Arr(J.Arr(dmg, J.I(target, "ship_uuid"), 0)), "scatter", J.Arr()));
                }
            }
            return list;
        }

        /// <summary>ships: P_ShipInfo-like rows (hp = soldiers); losses are written back to each ship's hp when apply is set.</summary>
        public static Fight Run(int atkUid, List<JsonData> atk, int defUid, List<JsonData> def, bool apply = true)
        {
            var f = new Fight();
            f.AtkPower = atk.Sum(Kit.ShipPower);
            f.DefPower = def.Sum(Kit.ShipPower);
            long total = Math.Max(1, f.AtkPower + f.DefPower);
            double atkRatio = (double)f.DefPower / total * (f.Win ? 0.5 : 1), defRatio = (double)f.AtkPower / total * (f.Win ? 1 : 0.5);
            f.AtkLoss = f.Side(atkUid, atk, atkRatio, apply, out f.AtkTotal, f.AtkShips);
            f.DefLoss = f.Side(defUid, def, defRatio, apply, out f.DefTotal, f.DefShips);
            return f;
        }

        long Side(int uid, List<JsonData> ships, double ratio, bool apply, out long totalHp, JsonData side)
        {
            long loss = 0; totalHp = 0;
            foreach (var s in ships)
            {
                int hp = J.I(s, "hp"), lost = (int)Math.Round(hp * ratio);
                totalHp += hp; loss += lost;
                var row = J.Obj("uid", uid, "ship_uuid", ++_uuid, "ship_id", J.I(s, "ship_id"), "ship_lv", J.I(s, "ship_lv", 1), "star_lv", J.I(s, "star_lv"),
                    "qua", J.I(s, "qua"), "ship_battle_type", J.I(s, "type"), "hp_before", hp, "hp_max", J.I(s, "hp_max", hp), "kill_hp", lost, "battle_add_face", 0);
                Ships.Add(row);
                side.Add(row);
                if (apply) s["hp"] = hp - lost;
            }
            return loss;
        }

        /// <summary>Monster ships of a config table (cfg_monst / cfg_dungeon_monst rows) or, without rows, level-scaled stand-ins.</summary>
        public static List<JsonData> Monsters(string table, int lv, int count)
        {
            var rows = Kit.Rows(table);
            var list = new List<JsonData>();
            for (int i = 0; i < count; i++)
            {
                var r = rows.Count > 0 ? rows[Math.Min(rows.Count - 1, Math.Max(0, lv - 1))] : null;
                list.Add(r != null
                    ? J.Obj("ship_id", (int)Kit.N(r, "ship_id"), "type", (int)Kit.N(r, "type"), "star_lv", (int)Kit.N(r, "star_lv"), "qua", (int)Kit.N(r, "qua"),
                        "cannon", Kit.N(r, "cannon"), "laser", Kit.N(r, "laser"), "missile", Kit.N(r, "missile"), "plane", Kit.N(r, "plane"),
                        "shield", Kit.N(r, "shield"), "anti_aircraft", Kit.N(r, "anti_aircraft"), "hp", Kit.N(r, "hp_max"), "hp_max", Kit.N(r, "hp_max"), "ship_lv", lv)
                    : J.Obj("ship_id", 90000 + lv, "type", 1, "cannon", 20 * lv, "shield", 10 * lv, "hp", 60 * lv, "hp_max", 60 * lv, "ship_lv", lv));
            }
            return list;
        }
    }
}
