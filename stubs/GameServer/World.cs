// Stand-in for the game's server: accounts and each player's state, kept in memory and seeded from player.json.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;

namespace GameServer
{
    /// <summary>One account's state. D is the player's data tree (the seed's "player_state" copied on creation).</summary>
    public class PlayerState
    {
        public int Uid;
        public string Account, Password, Uidkey, Channel = "";
        public JsonData D;
        public bool IsNew;
        public Session Session;   // the socket the player is logged in on, or null
        public World World;

        public JsonData Info => D["player"];
        public JsonData Res => D["resource"];
        public JsonData this[string section] => J.F(D, section);

        public void AddRes(long metal, long crystal, long energy)
        {
            Res["num_metal"] = J.L(Res, "num_metal") + metal;
            Res["num_crystal"] = J.L(Res, "num_crystal") + crystal;
            Res["num_energy"] = J.L(Res, "num_energy") + energy;
        }

        public void AddGold(int gold) => Info["ugold"] = J.I(Info, "ugold") + gold;

        public int ItemCount(int itemId) => J.I(J.Find(D["items"], "itemid", itemId), "count");

        public void AddItem(int itemId, int count)
        {
            var it = J.Find(D["items"], "itemid", itemId);
            if (it == null) D["items"].Add(it = J.Obj("itemid", itemId, "count", 0, "type", 0));
            it["count"] = Math.Max(0, J.I(it, "count") + count);
        }

        /// <summary>Sends a push (opcode 2002-2999 or 2000) to this player's socket if connected.</summary>
        public void Push(int opcode, string payload) => Session?.Send(0, opcode, payload);
    }

    public class World
    {
        public readonly object Lock = new object();
        readonly string _seedText;
        public readonly JsonData Rules;
        readonly Dictionary<string, PlayerState> _byAccount = new Dictionary<string, PlayerState>();
        readonly Dictionary<int, PlayerState> _byUid = new Dictionary<int, PlayerState>();
        /// <summary>The player who last logged in from each device (the login's device id), shown on that device's server list.</summary>
        public readonly Dictionary<string, PlayerState> LastOnDevice = new Dictionary<string, PlayerState>();
        int _nextUid;
        public int NextMsgId = 1;
        public int SocketPort, HttpPort;

        public World(string dataPath)
        {
            var seed = J.Parse(File.ReadAllText(dataPath));
            if (J.F(seed, "player_state") == null) throw new InvalidDataException("no player_state in " + dataPath);
            _seedText = seed["player_state"].ToJson();
            Rules = J.F(seed, "rules") ?? J.Obj();
            _nextUid = J.I(Rules, "first_uid", 10001);
        }

        public IEnumerable<PlayerState> Players => _byUid.Values;
        public PlayerState ByUid(int uid) => _byUid.TryGetValue(uid, out var p) ? p : null;
        public PlayerState ByAccount(string account) => _byAccount.TryGetValue(account, out var p) ? p : null;

        /// <summary>Finds the account or makes a new player from the seed; null when the password is wrong.</summary>
        public PlayerState Login(string account, string password, out bool wrongPassword)
        {
            wrongPassword = false;
            if (_byAccount.TryGetValue(account, out var p))
            {
                if (p.Password != password) { wrongPassword = true; return null; }
                p.IsNew = false;
                return p;
            }
            p = new PlayerState { Uid = _nextUid++, Account = account, Password = password, D = J.Parse(_seedText), IsNew = true, World = this };
            p.Info["uname"] = string.IsNullOrEmpty(J.S(p.Info, "uname")) ? account : J.S(p.Info, "uname");
            p.Info["castle_id"] = J.I(p.Info, "castle_id") + p.Uid % 1000;   // distinct base planet per player
            foreach (var m in J.Items(p["mails"]))
            {
                if (J.L(m, "ts") == 0) m["ts"] = J.Now - J.I(m, "mid");   // the seed's mails arrive with the account
                var d = J.F(p["mail_details"], J.I(m, "mid").ToString());   // and so do their reports, the attacker's being the account's base
                if (d != null) { d["ts"] = J.L(m, "ts"); if (J.I(d, "castle_id_atk") == 0) d["castle_id_atk"] = J.I(p.Info, "castle_id"); }
            }
            _byAccount[account] = p;
            _byUid[p.Uid] = p;
            return p;
        }

        public void Rename(PlayerState p, string account)
        {
            _byAccount.Remove(p.Account);
            p.Account = account;
            _byAccount[account] = p;
        }
    }
}
