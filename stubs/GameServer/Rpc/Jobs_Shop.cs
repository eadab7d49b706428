// Stand-in for the game's server: bag (use items), VIP mall, ship-factory draws, recharge orders and the month card, auto-build.
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

namespace GameServer
{
    public static class Jobs_Shop
    {
        static readonly Random Rng = new Random();

        public static void Register(RpcTable t)
        {
            // the bag's tab comes from the item type (1 props, 2 ship parts, 3 drawings): rules.item_type, props by default
            t.Add("getBagInfo", (p, a) =>
            {
                var l = J.Arr();
                foreach (var i in J.Items(p["items"])) if (J.I(i, "count") > 0) { i["type"] = J.I(J.F(p.World.Rules, "item_type"), J.I(i, "itemid").ToString(), 1); l.Add(i); }
                return RpcTable.Ok(J.Obj("item", l));
            });
            t.Add("useItem", UseItem);
            // quick refill: buy one resource item at cfg_item_price and use it at once
            t.Add("buyResItemAndUse", (p, a) =>
            {
                int id = J.I(J.Arg(a, 0)), n = Math.Max(1, J.I(J.Arg(a, 1), 1)), price = Kit.ItemPrice(id) * n;
                var row = Jobs.Row(p, "item_use", id);
                if (row == null || price <= 0) return RpcTable.Err(3, "该道具不能购买使用");
                var err = Jobs.PayGold(p, price);
                if (err != null) return err;
                var got = Jobs.Give(p, Jobs.Times(Jobs.Parse(J.S(row, "get")), n));
                Jobs.PushRes(p);
                return RpcTable.Ok(J.Obj("cost_items", RpcTable.ItemStr((Jobs.Gold, price)), "get_items", Jobs.Str(got)));
            });
            t.Add("getVipShopInfo", (p, a) => { var s = VipShop(p); return RpcTable.Ok(J.Obj("shop_info", s["shop_info"], "sell_info", s["sell_info"])); });
            t.Add("buyVipShopItem", BuyVip);
            t.Add("buyVipShopRMBGift", (p, a) =>
            {
                int shopId = J.I(J.Arg(a, 2));
                if (J.I(Jobs.Row(p, "vip_shop", shopId), "type") != 5) return RpcTable.Err(2, "不是礼包");
                return Order(p, J.S(J.Arg(a, 0)), shopId + 20000, J.I(J.Arg(a, 1)));
            });
            t.Add("buyPayItem", (p, a) => Jobs.Row(p, "payments", J.I(J.Arg(a, 2))) == null ? RpcTable.Err(2, "没有这个商品") : Order(p, J.S(J.Arg(a, 0)), J.I(J.Arg(a, 2)), J.I(J.Arg(a, 1))));
            t.Add("getMonthCardInfo", (p, a) => RpcTable.Ok(MonthCard(p)));
            t.Add("buyMonthCardAward", (p, a) =>
            {
                var c = MonthCard(p);
                if (!(bool)c["get_card"]) return RpcTable.Err(2, "需要先购买月卡");
                if ((bool)c["get_reward"] || J.L(c, "award_end_ts") <= J.Now) return RpcTable.Err(3, "本次超值礼包已告罄");
                int price = J.I(c, "account_price");
                var err = Jobs.PayGold(p, price);
                if (err != null) return err;
                var got = Jobs.Give(p, Jobs.Parse(J.S(c, "award_items")));
                p["month_card"]["award_bought"] = 1;
                Jobs.PushRes(p);
                return RpcTable.Ok(J.Obj("cost_items", RpcTable.ItemStr((Jobs.Gold, price)), "get_items", Jobs.Str(got)));
            });
            t.Add("getShipShopInfo", (p, a) => RpcTable.Ok(ShipShop(p)));
            t.Add("drawShipShop", Draw);
            t.Add("getAutoBuildingInfo", (p, a) => RpcTable.Ok(Auto(p)));
            t.Add("buyAutoBuilding", (p, a) =>
            {
                var err = Jobs.PayGold(p, Jobs.Rule(p, "auto_build_price", 100));
                if (err != null) return err;
                var s = Auto(p);
                s["left_count"] = J.I(s, "left_count") + Jobs.Rule(p, "auto_build_count", 10);
                s["max_count"] = Math.Max(J.I(s, "max_count"), J.I(s, "left_count"));
                return RpcTable.Ok(s);
            });
            t.Add("startAutoBuilding", (p, a) =>
            {
                var s = Auto(p);
                if (J.I(s, "left_count") <= 0) return RpcTable.Err(2, "智能建造次数不足");
                s["is_open"] = true;
                CityRpc.AutoBuild(p);
                return RpcTable.Ok(s);
            });
            t.Add("closeAutoBuilding", (p, a) => { var s = Auto(p); s["is_open"] = false; return RpcTable.Ok(s); });
        }

        // ---- bag: rules.item_use[itemId].get = what one use gives ("id|count,…")
        static JsonData UseItem(PlayerState p, JsonData a)
        {
            int id = J.I(J.Arg(a, 0)), n = J.I(J.Arg(a, 1));
            var row = Jobs.Row(p, "item_use", id);
            if (n <= 0) return RpcTable.Err(2, "数量不正确！");
            if (row == null) return RpcTable.Err(3, "该道具不能直接使用");
            if (p.ItemCount(id) < n) return RpcTable.Err(100, "道具不足");
            p.AddItem(id, -n);
            var got = Jobs.Give(p, Jobs.Times(Jobs.Parse(J.S(row, "get")), n));
            Jobs.PushRes(p);
            return RpcTable.Ok(J.Obj("cost_items", RpcTable.ItemStr((id, n)), "get_items", Jobs.Str(got)));
        }

        // ---- VIP mall (cfg_vip_shop rows in rules.vip_shop: type, itemid, count, max_gold, reduce_buy_gold, gold_inc, buy_itemid, gift_contents, intimacy, limit, func: the shop function a gift opens)
        static JsonData VipShop(PlayerState p)
        {
            var s = Jobs.Sec(p, "vip_mall", () => J.Obj());
            if (J.F(s, "shop_info") == null)
                s["shop_info"] = J.Obj("uid", p.Uid, "refresh_ts", 0, "shop_level", 1, "shop_exp", 0, "need_refresh", 0, "buy_gift", "", "buy_rmb_gift", "", "shop_func", "");
            var info = s["shop_info"];
            var bought = J.S(info, "buy_gift").Split(',');
            if (J.L(info, "refresh_ts") <= J.Now)
            {
                info["refresh_ts"] = (int)(J.Now + Jobs.Rule(p, "vip_shop_refresh", 86400));
                var list = J.Arr();
                foreach (var key in J.F(p.World.Rules, "vip_shop")?.Keys.ToList() ?? new List<string>())
                {
                    var r = Jobs.Row(p, "vip_shop", key);
                    if (J.I(r, "type") == 1) continue;
                    list.Add(J.Obj("id", int.Parse(key), "type", J.I(r, "type"), "reduce_buy", 0, "normal_buy", 0, "enable_reduce", J.I(r, "gold_inc") > 0 ? 1 : 0,
                        "sell_itemid", J.I(r, "itemid"), "sell_count", J.I(r, "count", 1), "max_buy", J.I(r, "limit", 1)));
                }
                s["sell_info"] = list;
            }
            // intimacy gifts (type 1) are on sale from their intimacy level until bought, whatever the restock
            var sell = J.Arr();
            foreach (var e in J.Items(s["sell_info"])) if (J.I(e, "type") != 1) sell.Add(e);
            foreach (var key in J.F(p.World.Rules, "vip_shop")?.Keys.ToList() ?? new List<string>())
            {
                var r = Jobs.Row(p, "vip_shop", key);
                if (J.I(r, "type") == 1 && J.I(r, "intimacy") <= J.I(info, "shop_level") && !bought.Contains(key))
                    sell.Add(J.Obj("id", int.Parse(key), "type", 1, "reduce_buy", 0, "normal_buy", 0, "enable_reduce", 0, "sell_itemid", J.I(r, "itemid"), "sell_count", 1, "max_buy", 1));
            }
            s["sell_info"] = sell;
            return s;
        }

        /// <summary>Gold for count units of a type-3 entry, the client's _D_BuyMallItem formula (discount quota, then + gold_inc per unit, then max_gold).</summary>
        static long Type3Price(JsonData r, JsonData e, int count)
        {
            int max = J.I(r, "max_gold"), red = J.I(r, "reduce_buy_gold"), inc = Math.Max(1, J.I(r, "gold_inc"));
            if (J.I(e, "enable_reduce") != 1) return (long)max * count;
            int needReduce = J.I(e, "max_buy") - J.I(e, "reduce_buy");
            long price = 0;
            if (needReduce > 0)
            {
                if (count <= needReduce) return (long)red * count;
                price = (long)red * count;
                int normal = count - needReduce, tp = (max - red) / inc, over = normal - tp;
                for (int j = 0; j < Math.Min(tp, normal); j++) price += inc * (j + 1);
                if (over > 0) price += over * (long)(max - red);
                return price;
            }
            int steps = (max - red) / inc - J.I(e, "normal_buy"), rest = count - steps;
            for (int j = 0; j < (rest > 0 ? steps : count); j++) price += red + inc * J.I(e, "normal_buy") + inc * (j + 1);
            if (rest > 0) price += rest * (long)max;
            return price;
        }

        static JsonData BuyVip(PlayerState p, JsonData a)
        {
            int id = J.I(J.Arg(a, 0)), count = J.I(J.Arg(a, 1));
            var s = VipShop(p);
            var r = Jobs.Row(p, "vip_shop", id);
            var e = J.Find(s["sell_info"], "id", id);
            if (r == null || e == null) return RpcTable.Err(2, "商品不存在");
            if (count <= 0) return RpcTable.Err(3, "数量不正确！");
            var info = s["shop_info"];
            int type = J.I(r, "type");
            var cost = new List<(int, long)>();
            var got = Jobs.Times(Jobs.Parse(J.I(r, "itemid") + "|" + J.I(r, "count", 1)), count);
            switch (type)
            {
                case 1:   // intimacy gift for crystals, once
                    if (J.I(info, "shop_level") < J.I(r, "intimacy")) return RpcTable.Err(4, "亲密度不足");
                    if (J.S(info, "buy_gift").Split(',').Contains(id.ToString())) return RpcTable.Err(5, "礼包已购买");
                    cost.Add((Jobs.Gold, J.I(r, "reduce_buy_gold")));
                    got = Jobs.Parse(J.S(r, "gift_contents"));
                    info["buy_gift"] = (J.S(info, "buy_gift") + "," + id).TrimStart(',');
                    count = 1;
                    break;
                case 2:   // bundle for crystal resource (0 / -1 = free)
                    if (J.I(r, "reduce_buy_gold") > 0) cost.Add((Jobs.Crystal, (long)J.I(r, "reduce_buy_gold") * J.I(e, "sell_count") * count));
                    break;
                case 3: cost.Add((Jobs.Gold, Type3Price(r, e, count))); break;
                case 4: cost.Add((J.I(r, "buy_itemid"), count)); break;
                default: return RpcTable.Err(6, "该礼包需要通过支付购买");
            }
            var err = Jobs.Pay(p, cost);
            if (err != null) return err;
            if (J.I(r, "func") > 0) info["shop_func"] = (J.S(info, "shop_func") + "," + J.I(r, "func")).TrimStart(',');
            if (type == 3)
            {
                int quota = Math.Max(0, J.I(e, "max_buy") - J.I(e, "reduce_buy")), disc = Math.Min(quota, count);
                e["reduce_buy"] = J.I(e, "reduce_buy") + disc;
                e["normal_buy"] = J.I(e, "normal_buy") + count - disc;
            }
            got = Jobs.Give(p, got);
            Jobs.PushRes(p);
            return RpcTable.Ok(J.Obj("get_items", Jobs.Str(got), "cost_items", Jobs.Str(cost), "get_ships", J.Arr(), "get_equips", J.Arr()));
        }

        // ---- real-money orders: created here, left unpaid; only GameServerHost.MarkPaid (tests) completes one. actGift: the activity 2033 gift it buys
        public static JsonData Order(PlayerState p, string platform, int productId, int cents, int actGift = 0)
        {
            var orders = Jobs.Sec(p, "orders", () => J.Arr());
            string oid = p.Uid + "-" + Jobs.NextId(p, "order");
            var order = J.Obj("order_id", oid, "product_id", productId, "platform", platform, "cents", cents, "paid", false, "ts", J.Now);
            if (actGift != 0) order["act_gift"] = actGift;
            orders.Add(order);
            return RpcTable.Ok(oid);
        }

        /// <summary>Completes the oldest unpaid order of productId: month card 20071 (+30 days), VIP gift (shop id + 20000) or a crystal pack
        /// (pay_gold crystals, intimacy exp); pushes 2030 Recharge. False when there is no such order.</summary>
        public static bool MarkPaid(PlayerState p, int productId)
        {
            var order = J.Items(p["orders"]).FirstOrDefault(o => J.I(o, "product_id") == productId && !(bool)o["paid"]);
            if (order == null) return false;
            order["paid"] = true;
            var info = VipShop(p)["shop_info"];
            var pay = Jobs.Row(p, "payments", productId);
            if (order.Keys.Contains("act_gift"))   // star-merchant gift of activity 2033: its contents, then the client's gift pop-up
            {
                Kit.Grant(p, Kit.T(Kit.Row("cfg_act_xksr_shop", "id", J.I(order, "act_gift")), "reward"));
                p.Push(2055, "2033|" + J.I(order, "act_gift"));
            }
            else if (productId == Jobs.Rule(p, "month_card_pay_id", 20071))
            {
                var c = Jobs.Sec(p, "month_card", () => J.Obj());
                c["card_end_ts"] = Math.Max(J.L(c, "card_end_ts"), J.Now) + 30 * 86400L;
                c["award_end_ts"] = J.Now + Jobs.Rule(p, "month_award_window", 7 * 86400);
                c["award_bought"] = 0;
            }
            else if (Jobs.Row(p, "vip_shop", productId - 20000) is JsonData gift && J.I(gift, "type") == 5)
            {
                Jobs.Give(p, Jobs.Parse(J.S(gift, "gift_contents")));
                info["buy_rmb_gift"] = (J.S(info, "buy_rmb_gift") + "," + (productId - 20000)).TrimStart(',');
            }
            else p.AddGold(J.I(pay, "gold", J.I(order, "cents") / 10));
            info["shop_exp"] = J.I(info, "shop_exp") + J.I(pay, "intimacy");
            var lvExp = J.F(p.World.Rules, "shop_lv_exp");   // cfg_lv_shop exp of level index+1: level L needs exp of L+1 to go up (the client's bar)
            while (lvExp != null && J.I(info, "shop_level") < lvExp.Count && J.I(info, "shop_exp") >= J.I(lvExp[J.I(info, "shop_level")]))
            { info["shop_exp"] = J.I(info, "shop_exp") - J.I(lvExp[J.I(info, "shop_level")]); info["shop_level"] = J.I(info, "shop_level") + 1; }
            p.Push(2030, productId.ToString());   // Recharge
            return true;
        }

        static JsonData MonthCard(PlayerState p)
        {
            var c = Jobs.Sec(p, "month_card", () => J.Obj());
            var r = J.F(p.World.Rules, "month_card") ?? J.Obj();
            bool active = J.L(c, "card_end_ts") > J.Now;
            return J.Obj("get_card", active, "get_reward", J.I(c, "award_bought") == 1, "card_end_ts", J.L(c, "card_end_ts"),
                "award_end_ts", J.L(c, "award_end_ts"), "award_items", J.S(r, "award_items"), "origin_price", J.I(r, "origin_price"),
                "account_price", J.I(r, "account_price"), "need_cost", active ? 0 : J.I(r, "account_price"));
        }

        // ---- ship-factory draws (rules.ship_pools by cfg_ship_display id: item, price, free_cd, free_per_day, rewards [weighted "id|count|weight"], lock_step)
        static JsonData Pool(PlayerState p, int id)
        {
            var st = Jobs.Sec(p, "ship_draws", () => J.Obj("lock_pro", 0));
            string key = id.ToString();
            if (J.F(st, key) == null) st[key] = J.Obj("free_ts", 0L, "used", 0, "day", 0L);
            var s = st[key];
            if (J.L(s, "day") != J.Now / 86400) { s["day"] = J.Now / 86400; s["used"] = 0; }
            return s;
        }

        static bool IsFree(PlayerState p, int id)
        {
            var s = Pool(p, id);
            return J.L(s, "free_ts") <= J.Now && J.I(s, "used") < J.I(Jobs.Row(p, "ship_pools", id), "free_per_day", 99);
        }

        static JsonData ShipShop(PlayerState p)
        {
            var pools = J.Arr();
            foreach (var key in J.F(p.World.Rules, "ship_pools")?.Keys.ToList() ?? new List<string>())
            {
                int id = int.Parse(key);
                var r = Jobs.Row(p, "ship_pools", id);
                var s = Pool(p, id);
                pools.Add(J.Obj("id", id, "itemId", J.I(r, "item"), "free", IsFree(p, id), "drawFreeCount", J.I(s, "used"), "price1", J.I(r, "price"), "free_ts", J.L(s, "free_ts")));
            }
            var st = p["ship_draws"];
            return J.Obj("pools", pools, "lower_id", Jobs.Rule(p, "ship_pool_lower", 1), "senior_id", Jobs.Rule(p, "ship_pool_senior", 2),
                "next_id", J.I(st, "lock_done") == 1 ? 0 : Jobs.Rule(p, "ship_pool_lock", 0), "lock_pro", J.I(st, "lock_pro"));
        }

        /// <summary>A draw: free if ready, else one ticket, else price1 crystals. The reward is picked by weight; each draw adds lock_step to the
        /// unlock progress (× 100000); at 100000 the lock pool's ship (lock_reward) is given too.</summary>
        static JsonData Draw(PlayerState p, JsonData a)
        {
            int id = J.I(J.Arg(a, 0));
            var r = Jobs.Row(p, "ship_pools", id);
            if (r == null) return RpcTable.Err(2, "没有这个特卖");
            var s = Pool(p, id);
            var cost = new List<(int, long)>();
            if (IsFree(p, id)) { s["used"] = J.I(s, "used") + 1; s["free_ts"] = J.Now + J.I(r, "free_cd", 600); }
            else
            {
                cost.Add(p.ItemCount(J.I(r, "item")) > 0 ? (J.I(r, "item"), 1L) : (Jobs.Gold, J.I(r, "price")));
                var err = Jobs.Pay(p, cost);
                if (err != null) return err;
            }
            var rewards = J.Items(J.F(r, "rewards")).Select(x => J.S(x).Split('|')).ToList();
            int total = rewards.Sum(x => int.Parse(x[2])), roll = Rng.Next(Math.Max(1, total));
            var got = new List<(int, long)>();
            foreach (var x in rewards) { if ((roll -= int.Parse(x[2])) < 0) { got.Add((int.Parse(x[0]), long.Parse(x[1]))); break; } }
            var st = p["ship_draws"];
            if (J.I(st, "lock_done") == 0 && J.I(r, "lock_step") > 0)
            {
                st["lock_pro"] = Math.Min(100000, J.I(st, "lock_pro") + J.I(r, "lock_step"));
                if (J.I(st, "lock_pro") >= 100000) { got.AddRange(Jobs.Parse(J.S(p.World.Rules, "ship_pool_lock_reward"))); st["lock_done"] = 1; }
            }
            got = Jobs.Give(p, got);
            Jobs.PushRes(p);
            return RpcTable.Ok(J.Obj("get_items", Jobs.Str(got), "cost_items", Jobs.Str(cost)));
        }

        static JsonData Auto(PlayerState p) => Jobs.Sec(p, "auto_build", () => J.Obj("left_count", 0, "max_count", 0, "is_open", false));
    }
}
