// Stand-in for the game's server: mail list and actions, chat blacklist (details, reports and sending mail: Jobs_Mail).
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
            t.Add("getAllMails", (p, a) => RpcTable.Ok(Newest(p)));
            t.Add("getMailsByStartEnd", (p, a) =>
            {
                int start = J.I(J.Arg(a, 0)), end = J.I(J.Arg(a, 1));
                var list = J.Arr();
                var all = J.Items(Newest(p)).ToList();
                for (int i = Math.Max(0, start); i < Math.Min(all.Count, end); i++) list.Add(all[i]);
                return RpcTable.Ok(list);
            });
            t.Add("readMail", (p, a) => MailDo(p, a, m => m["isread"] = 1));
            t.Add("lockMail", (p, a) => MailDo(p, a, m => m["is_lock"] = 1));
            t.Add("unlockMail", (p, a) => MailDo(p, a, m => m["is_lock"] = 0));
            t.Add("delMail", (p, a) => MailDo(p, a, m => J.Remove(p["mails"], m)));
            t.Add("readAllMail", (p, a) =>
            {
                foreach (var m in J.Items(p["mails"]).Where(m => Kit.MailClass(m) == J.I(J.Arg(a, 0)))) m["isread"] = 1;
                return RpcTable.Ack();
            });
            t.Add("delAllMail", (p, a) =>
            {
                foreach (var m in J.Items(p["mails"]).Where(m => Kit.MailClass(m) == J.I(J.Arg(a, 0)) && J.I(m, "is_lock") == 0
                    && J.I(m, "isread") != 0 && (J.S(m, "reward") == "" || J.I(m, "isget") == 1)).ToList())
                    J.Remove(p["mails"], m);
                return RpcTable.Ack();
            });
            t.Add("getMailReward", (p, a) =>
            {
                var m = J.Find(p["mails"], "mid", J.I(J.Arg(a, 0)));
                if (m == null) return RpcTable.Err(2, "邮件不存在");
                if (J.I(m, "isget") == 1 || J.S(m, "reward").Length == 0) return RpcTable.Err(3, "没有可领取的奖励");
                m["isget"] = 1;
                m["isread"] = 1;
                Kit.Grant(p, J.S(m, "reward"));
                return RpcTable.Ok(J.Obj("get_items", J.S(m, "reward")));
            });
            // faction, rebel stages: Jobs_Faction, Jobs_Stages
            // ---- chat blacklist
            t.Add("getUserBlockUids", (p, a) => RpcTable.Ok(p["blocks"]));
            t.Add("blockChatUid", (p, a) =>
            {
                int uid = J.I(J.Arg(a, 0));
                if (uid == p.Uid) return RpcTable.Err(3, "不能拉黑自己");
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

        /// <summary>The mail list as the client keeps it: newest first (a new mail's push goes to the front).</summary>
        static JsonData Newest(PlayerState p)
        {
            var list = J.Arr();
            foreach (var m in J.Items(p["mails"]).OrderByDescending(m => J.L(m, "ts")).ThenByDescending(m => J.I(m, "mid"))) list.Add(m);
            return list;
        }

        static JsonData MailMeta(PlayerState p)
        {
            int sys = 0, report = 0, total = 0;
            foreach (var m in J.Items(p["mails"]))
            {
                total++;
                if (J.I(m, "isread") != 0) continue;
                if (Kit.MailClass(m) == 1) sys++; else report++;
            }
            return J.Obj("sys_unread", sys, "report_unread", report, "total", total);
        }

        static JsonData MailDo(PlayerState p, JsonData a, Action<JsonData> act)
        {
            var m = J.Find(p["mails"], "mid", J.I(J.Arg(a, 0)));
            if (m == null) return RpcTable.Err(2, "邮件不存在");
            act(m);
            return RpcTable.Ack();
        }
    }
}
