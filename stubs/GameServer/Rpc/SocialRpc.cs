// Stand-in for the game's server: mail, faction (state) info, ranks, faction store and missions, rebel stages, chat blacklist.
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class SocialRpc
    {
        public static void Register(RpcTable t)
        {
            // ---- mail
            t.Add("getUserMailInfo", (p, a) => RpcTable.Ok(MailMeta(p)));
            t.Add("getAllMails", (p, a) => RpcTable.Ok(p["mails"]));
            t.Add("getMailsByStartEnd", (p, a) =>
            {
                int start = J.I(J.Arg(a, 0)), end = J.I(J.Arg(a, 1));
                var list = J.Arr();
                var all = J.Items(p["mails"]).ToList();
                for (int i = Math.Max(0, start); i < Math.Min(all.Count, end); i++) list.Add(all[i]);
                return RpcTable.Ok(list);
            });
            t.Add("readMail", (p, a) => MailDo(p, a, m => m["isread"] = 1));
            t.Add("lockMail", (p, a) => MailDo(p, a, m => m["is_lock"] = 1));
            t.Add("unlockMail", (p, a) => MailDo(p, a, m => m["is_lock"] = 0));
            t.Add("delMail", (p, a) => MailDo(p, a, m => J.Remove(p["mails"], m)));
            t.Add("readAllMail", (p, a) =>
            {
                foreach (var m in J.Items(p["mails"]).Where(m => J.I(m, "mclass") == J.I(J.Arg(a, 0)))) m["isread"] = 1;
                return RpcTable.Ack();
            });
            t.Add("delAllMail", (p, a) =>
            {
                foreach (var m in J.Items(p["mails"]).Where(m => J.I(m, "mclass") == J.I(J.Arg(a, 0)) && J.I(m, "is_lock") == 0).ToList())
                    J.Remove(p["mails"], m);
                return RpcTable.Ack();
            });
            t.Add("getMailReward", (p, a) =>
            {
                var m = J.Find(p["mails"], "mid", J.I(J.Arg(a, 0)));
                if (m == null) return RpcTable.Err(2, "no such mail");
                if (J.I(m, "isget") == 1 || J.S(m, "reward").Length == 0) return RpcTable.Err(3, "no reward to take");
                m["isget"] = 1;
                m["isread"] = 1;
                foreach (var part in J.S(m, "reward").Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    var idc = part.Split('|');
                    GrantItem(p, int.Parse(idc[0]), int.Parse(idc[1]));
                }
                return RpcTable.Ok(J.Obj("get_items", J.S(m, "reward")));
            });
            // ---- faction
            t.Add("getStateInfo", (p, a) => { p["state"]["state"] = J.I(p.Info, "ustate"); return RpcTable.Ok(p["state"]); });
            t.Add("getUserStateMission", (p, a) =>
            {
                var sm = p["state_mission"];
                if (J.L(sm, "refresh_ts") <= J.Now) sm["refresh_ts"] = J.Now + 86400 - J.Now % 86400;
                return RpcTable.Ok(sm);
            });
            t.Add("getStateRankInfo", (p, a) => RpcTable.Ok(p["state_rank"]));
            t.Add("getStateStoreInfo", (p, a) => { p["state_store"]["store_info"]["uid"] = p.Uid; return RpcTable.Ok(p["state_store"]); });
            t.Add("getStateSlxfInfo", (p, a) => RpcTable.Ok(J.Obj("slxf_mission", p["slxf"])));
            // ---- rebel stages
            t.Add("getUserRebelInfo", (p, a) => RpcTable.Ok(p["rebel"]));
            t.Add("getUserRebelStarInfo", (p, a) =>
            {
                var list = J.Arr();
                foreach (var s in J.S(J.Arg(a, 0)).Split(',', StringSplitOptions.RemoveEmptyEntries))
                {
                    int mid = int.Parse(s);
                    list.Add(J.Find(p["rebel_stars"], "mid", mid) ?? J.Obj("mid", mid, "win_count", 0, "star", 0, "get_first", 0, "get_second", 0));
                }
                return RpcTable.Ok(list);
            });
            // ---- chat blacklist
            t.Add("getUserBlockUids", (p, a) => RpcTable.Ok(p["blocks"]));
            t.Add("blockChatUid", (p, a) =>
            {
                int uid = J.I(J.Arg(a, 0));
                var o = p.World.ByUid(uid);
                if (J.Find(p["blocks"], "buid", uid) == null)
                    p["blocks"].Add(J.Obj("buid", uid, "uname", o == null ? "" : J.S(o.Info, "uname"), "ulevel", o == null ? 0 : J.I(o.Info, "ulevel"),
                        "ustate", o == null ? 0 : J.I(o.Info, "ustate"), "uphoto", o == null ? 0 : J.I(o.Info, "uphoto")));
                return RpcTable.Ok(J.Obj());
            });
            t.Add("unblockChatUid", (p, a) =>
            {
                var b = J.Find(p["blocks"], "buid", J.I(J.Arg(a, 0)));
                if (b != null) J.Remove(p["blocks"], b);
                return RpcTable.Ok(J.Obj());
            });
        }

        static JsonData MailMeta(PlayerState p)
        {
            int sys = 0, report = 0, total = 0;
            foreach (var m in J.Items(p["mails"]))
            {
                total++;
                if (J.I(m, "isread") != 0) continue;
                if (J.I(m, "mclass") == 1) report++; else sys++;
            }
            return J.Obj("sys_unread", sys, "report_unread", report, "total", total);
        }

        static JsonData MailDo(PlayerState p, JsonData a, Action<JsonData> act)
        {
            var m = J.Find(p["mails"], "mid", J.I(J.Arg(a, 0)));
            if (m == null) return RpcTable.Err(2, "no such mail");
            act(m);
            return RpcTable.Ack();
        }

        /// <summary>Item ids 1-3 are metal/crystal/energy, 10 is crystals (gold); anything else goes to the bag.</summary>
        public static void GrantItem(PlayerState p, int id, int count)
        {
            switch (id)
            {
                case 1: p.AddRes(count, 0, 0); break;
                case 2: p.AddRes(0, count, 0); break;
                case 3: p.AddRes(0, 0, count); break;
                case 10: p.AddGold(count); break;
                default: p.AddItem(id, count); break;
            }
        }

        /// <summary>Sends a new mail to a player: stored and pushed as 2013 (NEW_MAIL) with the P_Mail JSON.</summary>
        public static JsonData SendMail(PlayerState to, int mtype, int mclass, string prms, string reward)
        {
            int mid = 1 + J.Items(to["mails"]).Select(m => J.I(m, "mid")).DefaultIfEmpty(0).Max();
            var mail = J.Obj("mid", mid, "mtype", mtype, "mclass", mclass, "params", prms, "reward", reward, "isread", 0, "isget", 0,
                "is_lock", 0, "ts", J.Now, "battle_get", "", "battle_lost", "");
            to["mails"].Add(mail);
            to.Push(2013, J.Obj("mid", mid, "mtype", mtype, "params", prms, "reward", reward, "isread", 0, "isget", 0, "is_lock", 0, "ts", J.Now).ToJson());
            return mail;
        }
    }
}
