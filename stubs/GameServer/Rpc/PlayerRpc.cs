// Stand-in for the game's server: player profile, account, time, settings and daily RPCs.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class PlayerRpc
    {
        static readonly Random Rng = new Random();

        public static void Register(RpcTable t)
        {
            var w = t.World;
            // launcher TimeManager: [1, ts, timezone]
            t.Add("getUnixTimeStamp", (p, a) => RpcTable.Ok(J.Now, J.I(w.Rules, "timezone", 8)));
            t.Add("getPlayerInfo", (p, a) => { RegenTili(p); p.Info["uid"] = p.Uid; return RpcTable.Ok(p.Info); });
            t.Add("buyUserTili", BuyTili);
            t.Add("selectHeadFrame", (p, a) =>
            {
                if (J.I(J.Arg(a, 0)) != 0 && p.ItemCount(J.I(J.Arg(a, 0))) <= 0) return RpcTable.Err(2, "未获得该物品,暂时无法佩戴");
                p.Info["photo_frame"] = J.I(J.Arg(a, 0));
                return RpcTable.Ok(J.I(J.Arg(a, 0)));
            });
            t.Add("changeUserName", ChangeName);
            t.Add("getRandName", (p, a) => RpcTable.Ok(RandName(w)));
            // new-account opening (RecomendInfo): [1, state, rewardKr, name]; a referred account (state 1) is paid the reward it is shown, once
            t.Add("getRecommendState", (p, a) =>
            {
                var r = J.F(p.D, "recommend");
                if (J.I(r, "state") == 1 && J.I(r, "paid") == 0) { p.AddGold(J.I(r, "rewardKr")); r["paid"] = 1; }
                return RpcTable.Ok(J.I(r, "state"), J.I(r, "rewardKr"), RandName(w));
            });
            t.Add("bindingAccount", Bind);
            t.Add("unBindingAccount", (p, a) =>
            {
                if (J.S(J.Arg(a, 0)) != p.Account) return RpcTable.Err(-5, "account is not this player's login");
                p.Channel = "";
                return RpcTable.Ok(J.Arr(p.Account));
            });
            t.Add("getAppPush", (p, a) => RpcTable.Ok(p["app_push"]));
            t.Add("setAppPush", (p, a) =>
            {
                var keys = p["app_push"].Keys.ToList();   // the order InitDefault reads them in
                for (int i = 0; i < keys.Count && i < a.Count; i++) p["app_push"][keys[i]] = J.I(a[i]);
                return RpcTable.Ack();
            });
            t.Add("getDayCount", (p, a) => RpcTable.Ok(p["daily_action"]));
        }

        /// <summary>Commander exp: levels up while the exp reaches cfg_lv_role.role_exp of the level (and a next level exists);
        /// pushes 2024 "level,exp" after the reply.</summary>
        public static void AddExp(PlayerState p, long n)
        {
            var info = p.Info;
            long exp = J.L(info, "uexp") + n;
            int lv = J.I(info, "ulevel");
            Dictionary<string, string> row;
            while ((row = Kit.Row("cfg_lv_role", "role_lv", lv)) != null && Kit.Row("cfg_lv_role", "role_lv", lv + 1) != null && exp >= Kit.N(row, "role_exp"))
            { exp -= Kit.N(row, "role_exp"); lv++; }
            info["uexp"] = exp;
            info["ulevel"] = lv;
            Jobs.PushAfter(p, 2024, () => J.I(p.Info, "ulevel") + "," + J.L(p.Info, "uexp"));
        }

        /// <summary>One stamina point every tili_regen seconds up to 100; u_tili_left_ts is the seconds to the next point.</summary>
        static void RegenTili(PlayerState p)
        {
            var info = p.Info;
            long now = J.Now, regen = J.I(p.World.Rules, "tili_regen", 360);
            long last = J.L(info, "tili_ts", now);
            int tili = J.I(info, "u_tili");
            long points = (now - last) / regen;
            if (tili >= 100) last = now;
            else if (points > 0) { tili = (int)Math.Min(100, tili + points); last += points * regen; }
            info["u_tili"] = tili;
            info["tili_ts"] = last;
            info["u_tili_left_ts"] = (int)(tili >= 100 ? 0 : regen - (now - last));
            if (J.I(Kit.Daily(p), "tili_buy") == 0 && J.I(info, "u_tili_buy_count") > 0)   // a new day: the buys and their price start again
            { info["u_tili_buy_count"] = 0; info["u_tili_buy_need_gold"] = 50; }
        }

        static JsonData BuyTili(PlayerState p, JsonData a)
        {
            RegenTili(p);
            var info = p.Info;
            int need = J.I(info, "u_tili_buy_need_gold", 50);
            var role = Kit.Row("cfg_lv_role", "role_lv", J.I(info, "ulevel"));   // tili_buy: buys a day at this level
            if (role != null && J.I(info, "u_tili_buy_count") >= Kit.N(role, "tili_buy")) return RpcTable.Err(2, "今日购买行动力次数已用尽！");
            if (J.I(info, "ugold") < need) return RpcTable.Err(100, "氪晶不足");
            p.AddGold(-need);
            info["u_tili"] = J.I(info, "u_tili") + 100;
            info["u_tili_buy_count"] = J.I(info, "u_tili_buy_count") + 1;
            info["u_tili_buy_need_gold"] = need * 2;
            p["daily_action"]["tili_buy"] = J.I(info, "u_tili_buy_count");
            return RpcTable.Ok(J.Obj("gold", need, "u_tili", J.I(info, "u_tili"), "u_tili_buy_count", J.I(info, "u_tili_buy_count"),
                "u_tili_buy_need_gold", need * 2, "u_tili_left_ts", J.I(info, "u_tili_left_ts")));
        }

        /// <summary>args: name, type (1 = uses an identity chip 14005, 2 = pays 500 crystals, 0 = first naming), photo id.</summary>
        static JsonData ChangeName(PlayerState p, JsonData a)
        {
            string name = J.S(J.Arg(a, 0)).Trim();
            int type = J.I(J.Arg(a, 1)), photo = J.I(J.Arg(a, 2), J.I(p.Info, "uphoto"));
            if (name.Length == 0 || name.Length > 16) return RpcTable.Err(2, "名字不合法");
            if (p.World.Players.Any(o => o != p && J.S(o.Info, "uname") == name)) return RpcTable.Err(3, "该名字已被使用");
            string cost = "";
            if (type == 1)
            {
                if (p.ItemCount(14005) <= 0) return RpcTable.Err(100, "身份芯片不足");
                p.AddItem(14005, -1);
                cost = RpcTable.ItemStr((14005, -1));
            }
            else if (type == 2)
            {
                if (J.I(p.Info, "ugold") < 500) return RpcTable.Err(100, "氪晶不足");
                p.AddGold(-500);
                cost = RpcTable.ItemStr((Jobs.Gold, -500));   // the client adds cost_items as they come
            }
            p.Info["uname"] = name;
            p.Info["uphoto"] = photo;
            return RpcTable.Ok(J.Obj("uname", name, "uphoto", photo, "cost_items", cost));
        }

        /// <summary>args: login_id, session (password), channel of the account to bind; reply [1, [login_id, account]].</summary>
        static JsonData Bind(PlayerState p, JsonData a)
        {
            string id = J.S(J.Arg(a, 0)), session = J.S(J.Arg(a, 1));
            if (id.Length == 0) return RpcTable.Err(-5, "empty account");
            var other = p.World.ByAccount(id);
            if (other != null && other != p) return RpcTable.Err(2, "该账号已有角色");
            p.World.Rename(p, id);
            p.Password = session;
            p.Channel = J.S(J.Arg(a, 2));
            return RpcTable.Ok(J.Arr(id, id));
        }

        static string RandName(World w)
        {
            var first = J.F(w.Rules, "name_parts");
            string name;
            do
            {
                name = first != null && first.Count >= 2
                    ? J.S(first[0][Rng.Next(first[0].Count)]) + J.S(first[1][Rng.Next(first[1].Count)]) + Rng.Next(10, 100)
                    : "Commander" + Rng.Next(1000, 10000);
            } while (w.Players.Any(o => J.S(o.Info, "uname") == name));
            return name;
        }
    }
}
