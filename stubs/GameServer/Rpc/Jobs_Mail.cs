// Stand-in for the game's server: mail details and reports, private mail and backup calls, translation, other commanders' profiles, sharing to chat (G25-G29).
using System;
using System.Linq;
using LitJson;

namespace GameServer
{
    /// <summary>
    /// Registers RPC handlers that read or change the calling PlayerState's JSON sections: mail
    /// details and replays, private mail, backup-call chat posts, item purchase, other players'
    /// profiles, and chat shares. Mail gives each new mail a mid above both the static counter and
    /// the recipient's highest mid. It stores the mail's detail under mail_details, then trims the
    /// list toward 60 by dropping the oldest read, unlocked, claimed mails together with their
    /// details and reports, and finally pushes opcode 2013. BattleMail stores the replay from
    /// Fight.Report under reports, keyed uid_mid, which is the key getBattleReport looks up. Share
    /// counts and backup calls go through Kit.Daily, so those counters reset at the server-zone
    /// midnight.
    /// </summary>
    public static class Jobs_Mail
    {
        static int _nextMid = 100;

        public static void Register(RpcTable t)
        {
            // ---- G25 mail
            t.Add("getMailDetail", (p, a) =>
            {
                int mid = J.I(J.Arg(a, 0));
                var d = Detail(p, mid) ?? p.World.Players.Select(o => Detail(o, mid)).FirstOrDefault(x => x != null);   // shared battle logs are other players' mails
                return d == null ? RpcTable.Err(2, "找不到这封邮件") : RpcTable.Ok(d);
            });
            t.Add("getBattleReport", (p, a) =>   // replay (P_BattleReport) of a report: owner uid, report_id
            {
                var o = p.World.ByUid(J.I(J.Arg(a, 0))) ?? p;
                var r = J.F(J.F(o.D, "reports"), J.S(J.Arg(a, 1)));
                return r == null ? RpcTable.Err(2, "战报已过期") : RpcTable.Ok(r);
            });
            t.Add("getPrivateMailDetail", (p, a) =>
            {
                var d = Detail(p, J.I(J.Arg(a, 0)));
                return d == null ? RpcTable.Err(2, "找不到这封邮件") : RpcTable.Ok(d);
            });
            t.Add("translateUserMail", (p, a) => NoTranslation());
            t.Add("translateMsg", (p, a) => NoTranslation());
            t.Add("translateStateInfo", (p, a) => NoTranslation());
            // ---- G26 private mail and backup calls
            t.Add("sendMailToUser", SendPrivate);
            t.Add("sendPlayGroupInfoToChat", (p, a) =>
            {
                var g = Globe.Of(p);
                int gtid = J.I(J.Arg(a, 0)), type = J.I(J.Arg(a, 2));
                var war = g.Wars.FirstOrDefault(w => J.I(w, "gtid") == gtid);
                var attack = g.BaseAttacks().FirstOrDefault(x => J.I(x.f, "id") == gtid).f;
                if (war == null && attack == null) return RpcTable.Err(2, "此处并未开战");
                int pid = war != null ? J.I(war, "planet_id") : J.I(attack, "aim_pos");
                string text = J.S(J.Arg(a, 1));
                if (text.Length > 10) text = text.Substring(0, 10);
                if (BackupCallsLeft(p) <= 0) return RpcTable.Err(3, "今日求援次数已用完");
                var d = Kit.Daily(p);
                d["backup_calls"] = J.I(d, "backup_calls") + 1;
                Kit.Chat(p, type == 2 ? 27 : 28, text, J.Obj("type", type == 2 ? 27 : 28, "planet_id", pid, "mid", gtid, "data", ""));
                return RpcTable.Ok(BackupCallsLeft(p));
            });
            // ---- G27 chat helpers
            t.Add("buyItem", (p, a) => Kit.Buy(p, J.I(J.Arg(a, 0)), Math.Max(1, J.I(J.Arg(a, 1), 1))));
            // ---- G28 profiles
            t.Add("getTargetPlayerInfo", (p, a) =>
            {
                var o = p.World.ByUid(J.I(J.Arg(a, 0)));
                if (o == null) return RpcTable.Err(2, "找不到该指挥官");
                int castle = J.I(o.Info, "castle_id");
                var cqr = J.Arr();
                foreach (var pl in Globe.Of(p).Planets.Values.Where(v => J.I(v, "cqr_uid") == o.Uid && J.I(v, "land_type") > 1000))
                    cqr.Add(J.Obj("world_pos", Globe.Area(J.I(pl, "planet_id")), "planet_id", J.I(pl, "planet_id"), "land_type", J.I(pl, "land_type"), "land_lv", J.I(pl, "land_lv")));
                var info = J.Parse(o.Info.ToJson());
                info["uid"] = o.Uid;
                return RpcTable.Ok(J.Obj("uinfo", info, "castle", J.Obj("world_pos", Globe.Area(castle), "planet_id", castle, "land_type", 10001, "land_lv", Globe.BaseLv(o)),
                    "cqr", cqr.Count == 0 ? null : cqr));
            });
            // ---- G29 sharing: 3 free shares a day each, then 5 crystals
            t.Add("shareShip", (p, a) =>
            {
                var ship = J.Find(p["ships"], "ship_id", J.I(J.Arg(a, 0)));
                if (ship == null) return RpcTable.Err(2, "找不到该战舰");
                return Share(p, "share_ship_count", 26, J.S(J.Arg(a, 1)), J.Obj("type", 26, "planet_id", 0, "mid", 0, "data", ship.ToJson()));
            });
            t.Add("shareSpyMail", (p, a) =>
            {
                var m = J.Find(p["mails"], "mid", J.I(J.Arg(a, 0)));
                if (m == null || J.I(m, "mtype") != 171) return RpcTable.Err(2, "找不到这封邮件");
                return Share(p, "share_spy_count", 25, "分享了侦察信息：" + Title(m), J.Obj("type", 25, "planet_id", 0, "mid", J.I(m, "mid"), "data", J.S(m, "params")));
            });
            t.Add("shareBattleLog", (p, a) =>
            {
                int mid = J.I(J.Arg(a, 0));
                if (Detail(p, mid) == null) return RpcTable.Err(2, "找不到这封邮件");
                return Share(p, "share_battle_log_count", 24, "分享了战斗信息：" + Title(J.Find(p["mails"], "mid", mid)), J.Obj("type", 24, "planet_id", 0, "mid", mid, "data", ""));
            });
        }

        static JsonData NoTranslation() => RpcTable.Err(2, "翻译服务暂不可用");

        static JsonData Share(PlayerState p, string counter, int mtype, string text, JsonData data)
        {
            if (J.I(p.Info, "ulevel") < 30) return RpcTable.Err(3, "需要指挥官30级才能发送消息");
            var d = Kit.Daily(p);
            int count = J.I(d, counter), gold = count >= 3 ? 5 : 0;
            if (J.I(p.Info, "ugold") < gold) return RpcTable.Err(100, "氪晶不足");
            p.AddGold(-gold);
            d[counter] = count + 1;
            Kit.Chat(p, mtype, text, data);
            return RpcTable.Ok(J.Obj("gold", gold, "count", count + 1));
        }

        /// <summary>sendMailToUser(uid, text, replyMid): Lv 30; same faction costs 1000 crystal (item 2), another faction 2 crystals (gold).</summary>
        static JsonData SendPrivate(PlayerState p, JsonData a)
        {
            var to = p.World.ByUid(J.I(J.Arg(a, 0)));
            string text = J.S(J.Arg(a, 1)).Trim();
            if (to == null || to == p) return RpcTable.Err(2, "找不到该指挥官");
            if (J.I(p.Info, "ulevel") < 30) return RpcTable.Err(3, "需要指挥官30级才能发送消息");
            if (!text.Any(c => c > 'A')) return RpcTable.Err(3, "请不要发送无意义的信息");
            if (text.Length > 500) text = text.Substring(0, 500);
            var cost = J.I(to.Info, "ustate") == J.I(p.Info, "ustate") ? (2, 1000L) : (10, 2L);
            var lack = Kit.Lack(p, new[] { cost });
            if (lack != null) return RpcTable.Err(100, $"所需{(cost.Item1 == 2 ? "晶体" : "氪晶")}不足，发送失败");
            string paid = Kit.Pay(p, new[] { cost });
            string name = J.S(p.Info, "uname");
            Mail(to, 170, 1, $"{name}&{name}&{name}&{name}", "", m => J.Obj("mid", J.I(m, "mid"), "uid", p.Uid, "uname", name,
                "title", name, "content", text, "ts", J.Now));
            return RpcTable.Ok(paid);
        }

        /// <summary>A mail's title as its mail list shows it: cfg_mail's out_title with the arguments of its params' first section.</summary>
        static string Title(JsonData m) => string.Format(Kit.T(Kit.Row("cfg_mail", "id", J.I(m, "mtype")), "out_title"),
            J.S(m, "params").Split('&')[0].Split('$').Concat(new[] { "", "", "", "" }).ToArray<object>());

        /// <summary>The calls for backup left today: 10 a day.</summary>
        public static int BackupCallsLeft(PlayerState p) => 10 - J.I(Kit.Daily(p), "backup_calls");

        static JsonData Detail(PlayerState p, int mid) => J.F(J.F(p.D, "mail_details"), mid.ToString());

        /// <summary>Stores a new mail (world-unique mid), keeps its detail, pushes 2013 with the P_Mail JSON.</summary>
        public static JsonData Mail(PlayerState to, int mtype, int mclass, string prms, string reward, Func<JsonData, JsonData> detail, string got = "", string lost = "")
        {
            int mid = Math.Max(_nextMid, 1 + J.Items(to["mails"]).Select(m => J.I(m, "mid")).DefaultIfEmpty(0).Max());
            _nextMid = mid + 1;
            var mail = J.Obj("mid", mid, "mtype", mtype, "mclass", mclass, "params", prms, "reward", reward, "isread", 0, "isget", 0,
                "is_lock", 0, "ts", J.Now, "battle_get", got, "battle_lost", lost);
            if (detail != null) Kit.Sec(to, "mail_details", () => J.Obj())[mid.ToString()] = detail(mail);
            to["mails"].Add(mail);
            // keep the list within a frame: the oldest read, unlocked mails without an unclaimed attachment go first
            foreach (var old in J.Items(to["mails"]).Where(m => J.I(m, "isread") == 1 && J.I(m, "is_lock") == 0 && (J.S(m, "reward") == "" || J.I(m, "isget") == 1))
                .OrderBy(m => J.L(m, "ts")).Take(Math.Max(0, to["mails"].Count - 60)).ToList())
            {
                J.Remove(to["mails"], old);
                var det = J.F(to.D, "mail_details");
                if (det != null && det.ContainsKey(J.I(old, "mid").ToString())) det.Remove(J.I(old, "mid").ToString());
                var rep = J.F(to.D, "reports");
                if (rep != null && rep.ContainsKey(to.Uid + "_" + J.I(old, "mid"))) rep.Remove(to.Uid + "_" + J.I(old, "mid"));
            }
            to.Push(2013, mail.ToJson());
            return mail;
        }

        /// <summary>A battle report mail (P_MailDetail) for one side of a fight.</summary>
        public static void BattleMail(PlayerState to, Fight f, int mtype, PlayerState atk, PlayerState def, int pid, string target, string got, string lost)
        {
            string prms = $"{target}&{target}&{target}&{target}";
            var report = f.Report();
            Mail(to, mtype, 2, prms, "", m =>
            {
                var rel = J.Obj();
                foreach (var o in new[] { atk, def }.Where(o => o != null))
                    rel[o.Uid.ToString()] = J.Obj("uid", o.Uid, "uname", J.S(o.Info, "uname"), "ustate", J.I(o.Info, "ustate"), "uphoto", J.I(o.Info, "uphoto"));
                Kit.Sec(to, "reports", () => J.Obj())[to.Uid + "_" + J.I(m, "mid")] = report;
                return J.Obj("mid", J.I(m, "mid"), "mtype", mtype, "mail_params", prms, "ts", J.Now, "owner", to.Uid, "report_id", to.Uid + "_" + J.I(m, "mid"),
                    "win", f.Win ? 1 : 0, "uname_atk", J.S(atk?.Info, "uname"), "atk_photo", J.I(atk?.Info, "uphoto"), "atk_state", J.I(atk?.Info, "ustate"),
                    "atk_isthrone", 0, "castle_id_atk", J.I(atk?.Info, "castle_id"), "atk_total_hp", f.AtkTotal, "atk_loss_hp", f.AtkLoss,
                    "uname_def", def == null ? target : J.S(def.Info, "uname"), "def_photo", J.I(def?.Info, "uphoto"), "def_state", J.I(def?.Info, "ustate"),
                    "def_isthrone", 0, "castle_id_def", pid, "def_total_hp", f.DefTotal, "def_loss_hp", f.DefLoss, "gain_lost", 0, "cube_num", 0, "cube_state", 0,
                    "rob_info", got == "" ? J.Arr() : J.Arr(J.Obj("uid", atk.Uid.ToString(), "item", got)),
                    "lost_info", lost == "" ? J.Arr() : J.Arr(J.Obj("uid", def?.Uid.ToString() ?? "0", "item", lost)),
                    "ship_info", f.Ships, "relate_uinfo", rel);
            }, got, lost);
        }
    }
}
