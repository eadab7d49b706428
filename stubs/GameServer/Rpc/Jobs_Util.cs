// Stand-in for the game's server: shared helpers of the city/production/ship/shop handlers: item strings, paying, rule tables, pushes after the reply.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LitJson;

namespace GameServer
{
    public static class Jobs
    {
        public const int Metal = 1, Crystal = 2, Energy = 3, Gold = 10, Soldier = 301;

        /// <summary>"id|count,id|count" → pairs (empty or malformed parts skipped).</summary>
        public static List<(int id, long n)> Parse(string s)
        {
            var list = new List<(int, long)>();
            foreach (var part in (s ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
            {
                var f = part.Split('|');
                if (f.Length >= 2 && int.TryParse(f[0], out var id) && long.TryParse(f[1], out var n)) list.Add((id, n));
            }
            return list;
        }

        public static string Str(IEnumerable<(int id, long n)> items) => RpcTable.ItemStr(items.ToArray());

        /// <summary>Scales every count of an item string.</summary>
        public static List<(int id, long n)> Times(List<(int id, long n)> items, long k) => items.Select(i => (i.id, i.n * k)).ToList();

        public static long Have(PlayerState p, int id)
        {
            switch (id)
            {
                case Metal: return J.L(p.Res, "num_metal");
                case Crystal: return J.L(p.Res, "num_crystal");
                case Energy: return J.L(p.Res, "num_energy");
                case Gold: return J.L(p.Info, "ugold");
                default: return p.ItemCount(id);
            }
        }

        /// <summary>Adds (or with a negative count takes) resources, crystals (gold), soldiers or bag items.</summary>
        public static void Give(PlayerState p, int id, long n)
        {
            switch (id)
            {
                case Metal: p.AddRes(n, 0, 0); break;
                case Crystal: p.AddRes(0, n, 0); break;
                case Energy: p.AddRes(0, 0, n); break;
                case Gold: p.AddGold((int)n); break;
                case 11: PlayerRpc.AddExp(p, n); break;   // commander exp
                case Soldier: AddSoldiers(p, 21, (int)n); break;
                default:
                    if (Ships.IsShip(p, id)) { if (n > 0) Ships.AddShip(p, id); }
                    else p.AddItem(id, (int)n);
                    break;
            }
        }

        /// <summary>Gives the items and returns what was really given: a ship the player already has comes as its parts.</summary>
        public static List<(int id, long n)> Give(PlayerState p, List<(int id, long n)> items)
        {
            var real = new List<(int, long)>();
            foreach (var (id, n) in items)
            {
                var b = Jobs.Row(p, "ship_base", id);
                if (b != null && Ships.Ship(p, id) != null) real.Add((J.I(b, "itemid"), J.I(b, "turn_to_item_num", 1) * n));
                else real.Add((id, n));
                Give(p, id, n);
            }
            return real;
        }

        /// <summary>The first item of the cost the player lacks, or 0 when all can be paid.</summary>
        public static int Lacking(PlayerState p, List<(int id, long n)> cost)
        {
            foreach (var (id, n) in cost) if (n > 0 && Have(p, id) < n) return id;
            return 0;
        }

        /// <summary>Checks and takes the cost; null when paid, else the error reply (100 = not enough, as the client reads it).</summary>
        public static JsonData Pay(PlayerState p, List<(int id, long n)> cost)
        {
            int lack = Lacking(p, cost);
            if (lack != 0) return RpcTable.Err(100, lack == Gold ? "氪晶不足" : lack <= Energy ? "资源不足！" : "道具不足");
            foreach (var (id, n) in cost) Give(p, id, -n);
            return null;
        }

        public static JsonData PayGold(PlayerState p, long gold) => gold <= 0 ? null : Pay(p, new List<(int, long)> { (Gold, gold) });

        /// <summary>crystal price of a speed-up: ceil(ceil(left/60) × k), k = 1 soldier/building, 2 tech/material (the client's DataItem.GetGoldConsumeBuyTime).</summary>
        public static int SpeedGold(int leftSec, int produceType)
        {
            double k = produceType == 2 || produceType == 3 ? 2 : 1;
            return (int)Math.Ceiling(Math.Ceiling(leftSec / 60.0) * k);
        }

        /// <summary>Section of the rules (a row table keyed by id as string), row by id.</summary>
        public static JsonData Row(PlayerState p, string table, object id) => J.F(J.F(p.World.Rules, table), id.ToString());
        public static int Rule(PlayerState p, string key, int def) => J.I(p.World.Rules, key, def);
        public static JsonData Sec(PlayerState p, string key, Func<JsonData> make)
        {
            var s = p[key];
            if (s == null) p.D[key] = s = make();
            return s;
        }

        public static int BuildingLv(PlayerState p, int pos) => J.I(J.Find(p["buildings"], "building_pos", pos), "building_level");
        public static int NextId(PlayerState p, string counter)
        {
            var seq = Sec(p, "seq", () => J.Obj());
            int v = J.I(seq, counter, 1000) + 1;
            seq[counter] = v;
            return v;
        }

        public static void AddSoldiers(PlayerState p, int pos, int n)
        {
            var s = J.Find(p["soldiers"], "building_pos", pos);
            if (s == null) p["soldiers"].Add(s = J.Obj("building_pos", pos, "soldier_count", 0));
            s["soldier_count"] = Math.Max(0, J.I(s, "soldier_count") + n);
        }

        public static int SoldierTotal(PlayerState p) => J.Items(p["soldiers"]).Sum(s => J.I(s, "soldier_count"));

        /// <summary>Sends a push just after the reply (the socket writes the reply when the handler returns).</summary>
        public static void PushAfter(PlayerState p, int opcode, Func<string> payload) =>
            Task.Delay(40).ContinueWith(_ => { string s; lock (p.World.Lock) s = payload(); p.Push(opcode, s); });
        public static void PushAfter(PlayerState p, int opcode, string payload) => PushAfter(p, opcode, () => payload);

        /// <summary>2019 UPDATERES "metal,crystal,energy" after the reply, so the client ends on the server's numbers.</summary>
        public static void PushRes(PlayerState p) =>
            PushAfter(p, 2019, () => J.L(p.Res, "num_metal") + "," + J.L(p.Res, "num_crystal") + "," + J.L(p.Res, "num_energy"));
    }
}
