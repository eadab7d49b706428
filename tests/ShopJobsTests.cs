using System;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The shop, bag and profile jobs G17-G24. Rules and error paths, through the server's handlers and the p16.sql rows.
public class ShopJobsTests : ServerRules
{
    public ShopJobsTests() : base("shop-rules") { }

    int Gold => J.I(_p.Info, "ugold");
    JsonData ShopInfo => Call("getVipShopInfo")[1]["shop_info"];
    JsonData Sale(int id) => J.Find(Call("getVipShopInfo")[1]["sell_info"], "id", id);

    // ---- G17 VIP mall
    [Fact]
    public void Crystal_item_costs_the_discount_price_within_the_quota_then_climbs_by_gold_inc()
    {
        // shop entry 1 (identity chip): max_gold 20, reduce_buy_gold 10, gold_inc 2, quota 5 (the client's _D_BuyMallItem prices)
        Assert.Equal(1, Code(Call("buyVipShopItem", 1, 3)));
        Assert.Equal(500 - 30, Gold);
        Assert.Equal(1 + 3, _p.ItemCount(14005));
        // 2 left at 10, then the 1st and 2nd extra unit cost +2 and +4: 4×10 + 2 + 4
        Call("buyVipShopItem", 1, 4);
        Assert.Equal(470 - 46, Gold);
        // quota used and normal_buy 2: the next steps start from 10 + 2×2; (20-10)/2 - 2 = 3 steps (16, 18, 20), then max_gold
        Call("buyVipShopItem", 1, 4);
        Assert.Equal(424 - (16 + 18 + 20 + 20), Gold);
    }

    [Fact]
    public void A_buy_without_the_crystals_or_with_a_bad_count_takes_nothing()
    {
        _p.Info["ugold"] = 5;
        Assert.Equal(100, Code(Call("buyVipShopItem", 1, 1)));
        Assert.Equal("数量不正确！", Text(Call("buyVipShopItem", 1, 0)));
        Assert.Equal(5, Gold);
        Assert.Equal(1, _p.ItemCount(14005));
        // the crystal-resource bundle (entry 3: 5000 crystal for 1万金属) checks the crystal resource
        _p.Res["num_crystal"] = 4999L;
        Assert.Equal(100, Code(Call("buyVipShopItem", 3, 1)));
        Assert.Equal(2, _p.ItemCount(10001));
    }

    [Fact]
    public void Intimacy_gift_is_on_sale_from_its_level_once_and_the_shop_level_rises_with_paid_recharges()
    {
        Assert.NotNull(Sale(2));     // intimacy 1 gift
        Assert.Null(Sale(5));        // intimacy 2 gift: not yet
        Assert.Equal(1, Code(Call("buyVipShopItem", 2, 1)));
        Assert.Equal(400, Gold);
        Assert.Equal(30000L, J.L(_p.Res, "num_metal"));
        Assert.Null(Sale(2));
        Assert.Equal("商品不存在", Text(Call("buyVipShopItem", 2, 1)));
        // level 1 needs cfg_lv_shop exp of level 2 (200): a 98-crystal pack (intimacy 98) is not enough, a 198 one more is
        Assert.Equal(1, Code(Call("buyPayItem", "local", 9800, 20093)));
        Assert.True(Jobs_Shop.MarkPaid(_p, 20093));
        Assert.Equal(1, J.I(ShopInfo, "shop_level"));
        Assert.Equal(400 + 980, Gold);
        Call("buyPayItem", "local", 19800, 20094);
        Jobs_Shop.MarkPaid(_p, 20094);
        Assert.Equal(2, J.I(ShopInfo, "shop_level"));
        Assert.Equal(98 + 198 - 200, J.I(ShopInfo, "shop_exp"));
        Assert.NotNull(Sale(5));
    }

    [Fact]
    public void The_robot_gifts_open_their_robots_shop_functions()
    {
        ShopInfo["shop_level"] = 4;
        _p.Info["ugold"] = 1500;
        Assert.Equal(1, Code(Call("buyVipShopItem", 71, 1)));   // 征收机器人礼包: the resource robot (20)
        Assert.Equal(1, Code(Call("buyVipShopItem", 73, 1)));   // 智能机器人礼包: the research robot (22)
        Assert.Equal("20,22", J.S(ShopInfo, "shop_func"));
        Assert.Equal(1, _p.ItemCount(40018));
    }

    [Fact]
    public void Real_money_gift_stays_unpaid_until_the_payment_completes_it_once()
    {
        Assert.Equal("该礼包需要通过支付购买", Text(Call("buyVipShopItem", 101, 1)));
        Assert.Equal("不是礼包", Text(Call("buyVipShopRMBGift", "local", 600, 1)));
        var order = Call("buyVipShopRMBGift", "local", 600, 101);
        Assert.Equal(1, Code(order));
        Assert.False((bool)_p["orders"][0]["paid"]);
        Assert.Equal(20101, J.I(_p["orders"][0], "product_id"));
        Assert.Equal(500, Gold);                          // nothing given by the order itself
        Assert.False(Jobs_Shop.MarkPaid(_p, 20071));      // no order of another product to complete
        Assert.True(Jobs_Shop.MarkPaid(_p, 20101));
        Assert.Equal(500 + 300, Gold);                    // gift_contents 10|300,14009|1
        Assert.Equal(1, _p.ItemCount(14009));
        Assert.Equal("101", J.S(ShopInfo, "buy_rmb_gift"));
        Assert.False(Jobs_Shop.MarkPaid(_p, 20101));      // paid once only
        Assert.Equal("没有这个商品", Text(Call("buyPayItem", "local", 100, 29999)));
    }

    // ---- G19 month card
    [Fact]
    public void Month_card_needs_a_paid_order_then_its_award_pack_sells_once()
    {
        Call("buyPayItem", "local", 3000, 20071);
        var card = Call("getMonthCardInfo")[1];
        Assert.False((bool)card["get_card"]);
        Assert.Equal("需要先购买月卡", Text(Call("buyMonthCardAward")));
        Assert.True(Jobs_Shop.MarkPaid(_p, 20071));
        card = Call("getMonthCardInfo")[1];
        Assert.True((bool)card["get_card"]);
        Assert.InRange(J.L(card, "card_end_ts") - J.Now, 30 * 86400L - 5, 30 * 86400L);
        Assert.Equal(0, J.I(card, "need_cost"));
        Assert.Equal(30, J.I(ShopInfo, "shop_exp"));      // the card's intimacy
        _p.Info["ugold"] = 299;
        Assert.Equal(100, Code(Call("buyMonthCardAward")));
        _p.Info["ugold"] = 300;
        Assert.Equal(1, Code(Call("buyMonthCardAward")));
        Assert.Equal(500, Gold);                          // -300 + award 10|500
        Assert.Equal(2, _p.ItemCount(14009));
        Assert.Equal("本次超值礼包已告罄", Text(Call("buyMonthCardAward")));
    }

    // ---- G18 ship factory draws
    [Fact]
    public void Draws_are_free_then_take_a_ticket_then_crystals_and_fill_the_unlock_progress()
    {
        _p.Info["ugold"] = 150;
        Assert.Equal(1, Code(Call("drawShipShop", 1)));   // free, then 600 s cool-down
        var pool = J.Find(Call("getShipShopInfo")[1]["pools"], "id", 1);
        Assert.False((bool)pool["free"]);
        Assert.Equal(1, J.I(pool, "drawFreeCount"));
        Call("drawShipShop", 1);                           // the 14011 ticket
        Assert.Equal(0, _p.ItemCount(14011));
        Assert.Equal(150, Gold);
        var paid = Call("drawShipShop", 1);                // price 100 crystals
        Assert.Equal("10|100", (string)paid[1]["cost_items"]);
        Assert.Equal(50, Gold);
        Assert.Equal(100, Code(Call("drawShipShop", 1)));  // 50 < 100: refused, progress unchanged
        Assert.Equal(30000, J.I(Call("getShipShopInfo")[1], "lock_pro"));
        Assert.Equal("没有这个特卖", Text(Call("drawShipShop", 9)));
    }

    [Fact]
    public void The_unlock_progress_gives_the_lock_ship_once_at_100000()
    {
        _p.Info["ugold"] = 10000;
        _world.Rules["ship_pools"]["2"]["rewards"] = J.Arr("14008|1|1");   // no random ship in the way
        for (int i = 0; i < 4; i++) Call("drawShipShop", 2);   // 20000 each: 1 free, 3 paid
        Assert.Null(Ships.Ship(_p, 102001));
        var last = Call("drawShipShop", 2);
        Assert.Equal("14008|1,102001|1", (string)last[1]["get_items"]);
        var shop = Call("getShipShopInfo")[1];
        Assert.Equal(100000, J.I(shop, "lock_pro"));
        Assert.Equal(0, J.I(shop, "next_id"));                  // nothing left to unlock
        Assert.NotNull(Ships.Ship(_p, 102001));
        Assert.Equal(10000 - 4 * 300, Gold);
        Assert.Equal(5, _p.ItemCount(14008));
    }

    // ---- G20 bag
    [Fact]
    public void Using_items_gives_count_times_the_item_and_checks_count_and_stock()
    {
        var r = Call("useItem", 10001, 2);
        Assert.Equal("10001|2", (string)r[1]["cost_items"]);
        Assert.Equal("1|20000", (string)r[1]["get_items"]);
        Assert.Equal(40000L, J.L(_p.Res, "num_metal"));
        Assert.Equal(0, _p.ItemCount(10001));
        Assert.Equal(100, Code(Call("useItem", 10001, 1)));
        Assert.Equal("数量不正确！", Text(Call("useItem", 14010, 0)));
        Assert.Equal("该道具不能直接使用", Text(Call("useItem", 14005, 1)));
        Assert.Equal(1, _p.ItemCount(14005));
    }

    [Fact]
    public void Bag_items_come_with_their_tab_type_so_the_bag_can_file_them()
    {
        var items = Call("getBagInfo")[1]["item"];
        Assert.Equal(3, J.I(J.Find(items, "itemid", 2001), "type"));     // drawing
        Assert.Equal(2, J.I(J.Find(items, "itemid", 1102001), "type"));   // ship part
        Assert.Equal(1, J.I(J.Find(items, "itemid", 10001), "type"));    // prop
        Assert.All(J.Items(items), i => Assert.True(J.I(i, "count") > 0));
        // every bag item has a cfg_item row (the bag reads its order and tab from there)
        foreach (var i in J.Items(items)) Assert.NotNull(Kit.Row("cfg_item", "itemid", J.I(i, "itemid")));
    }

    // ---- G24 commander level
    [Fact]
    public void Exp_levels_the_commander_by_cfg_lv_role_and_carries_the_rest()
    {
        // level 5 needs 2500, level 6 needs 3600
        Call("useItem", 14010, 3);
        Assert.Equal(6, J.I(_p.Info, "ulevel"));
        Assert.Equal(500, J.I(_p.Info, "uexp"));
        PlayerRpc.AddExp(_p, 3100 + 4900 + 10);
        Assert.Equal(8, J.I(_p.Info, "ulevel"));
        Assert.Equal(10, J.I(_p.Info, "uexp"));
        PlayerRpc.AddExp(_p, 1000000);                   // the last level keeps the exp
        Assert.Equal(10, J.I(_p.Info, "ulevel"));
    }

    // ---- G22 stamina
    [Fact]
    public void Stamina_buys_double_in_price_stop_at_the_level_limit_and_start_again_the_next_day()
    {
        _p.Info["ugold"] = 100000;
        var r = Call("buyUserTili");
        Assert.Equal(50, J.I(r[1], "gold"));
        Assert.Equal(200, J.I(r[1], "u_tili"));
        Assert.Equal(100, J.I(r[1], "u_tili_buy_need_gold"));
        for (int i = 0; i < 5; i++) Call("buyUserTili");   // cfg_lv_role lv 5: tili_buy 6
        var seventh = Call("buyUserTili");
        Assert.Equal(2, Code(seventh));                              // the day's 6 are used
        Assert.Equal("今日购买行动力次数已用尽！", Text(seventh));
        Assert.Equal(100000 - (50 + 100 + 200 + 400 + 800 + 1600), Gold);
        Assert.Equal(6, J.I(_p["daily_action"], "tili_buy"));
        // a new day: the buys start again at the price of the first
        _p["daily_action"]["day_ts"] = Kit.DayStart(J.Now, _world) - 86400L;   // the buys were made yesterday
        Assert.Equal(0, J.I(Call("getPlayerInfo")[1], "u_tili_buy_count"));
        var again = Call("buyUserTili");
        Assert.Equal(50, J.I(again[1], "gold"));
        Assert.Equal(1, J.I(again[1], "u_tili_buy_count"));
    }

    [Fact]
    public void Stamina_without_the_crystals_is_refused()
    {
        _p.Info["ugold"] = 49;
        Assert.Equal(100, Code(Call("buyUserTili")));
        Assert.Equal(100, J.I(_p.Info, "u_tili"));
    }

    // ---- G23 profile
    [Fact]
    public void Rename_takes_the_chip_else_500_crystals_and_refuses_bad_names()
    {
        var other = _world.Login("someone-else", "pw", out _);
        other.Info["uname"] = "Taken";
        Assert.Equal("该名字已被使用", Text(Call("changeUserName", "Taken", 1, 2)));
        Assert.Equal("名字不合法", Text(Call("changeUserName", " ", 1, 2)));
        var r = Call("changeUserName", "Nova", 1, 3);
        Assert.Equal("14005|-1", (string)r[1]["cost_items"]);
        Assert.Equal(3, J.I(_p.Info, "uphoto"));
        Assert.Equal(0, _p.ItemCount(14005));
        Assert.Equal(100, Code(Call("changeUserName", "Nova2", 1, 3)));   // no chip left
        r = Call("changeUserName", "Nova2", 2, 4);
        Assert.Equal("10|-500", (string)r[1]["cost_items"]);            // the client adds it: -500 crystals
        Assert.Equal(0, Gold);
        Assert.Equal(100, Code(Call("changeUserName", "Nova3", 2, 4)));
        Assert.Equal("Nova2", J.S(_p.Info, "uname"));
    }

    [Fact]
    public void Only_an_owned_head_frame_can_be_worn()
    {
        Assert.Equal("未获得该物品,暂时无法佩戴", Text(Call("selectHeadFrame", 13007)));
        _p.AddItem(13007, 1);
        Assert.Equal(1, Code(Call("selectHeadFrame", 13007)));
        Assert.Equal(13007, J.I(_p.Info, "photo_frame"));
        Assert.Equal(1, Code(Call("selectHeadFrame", 0)));   // the basic frame needs no item
    }

    // ---- config rows the jobs read agree with the server's rules
    [Fact]
    public void Mall_rows_and_payments_match_the_servers_rules()
    {
        foreach (var key in _world.Rules["vip_shop"].Keys)
        {
            var row = Kit.Row("cfg_vip_shop", "id", int.Parse(key));
            Assert.NotNull(row);
            var rule = _world.Rules["vip_shop"][key];
            Assert.Equal(J.I(rule, "itemid"), (int)Kit.N(row, "itemid"));
            Assert.NotNull(Kit.Row("cfg_item", "itemid", Kit.N(row, "itemid")));
            if (J.I(rule, "type") == 1) Assert.Equal(J.I(rule, "intimacy"), int.Parse(Kit.T(row, "condition").Split('|')[1]));
            if (J.I(rule, "type") == 5)
            {
                // _D_BuyMallItem finds the payment at id + 20000, GoodsItem at itemid - 20000
                Assert.NotNull(Kit.Row("cfg_payment", "id", int.Parse(key) + 20000));
                Assert.Equal(int.Parse(key) + 20000, (int)Kit.N(row, "itemid") - 20000);
            }
        }
        foreach (var id in new[] { 20071, 20091, 20092, 20093, 20094, 20095, 20096 })
            Assert.Equal(J.I(_world.Rules["payments"][id.ToString()], "intimacy"), (int)Kit.N(Kit.Row("cfg_payment", "id", id), "intimacy"));
    }
}

// The shop, bag and profile jobs through the player: each job from the city, as a player reaches it (the server in-process, the player a child process).
public class ShopJobsPlayerTests
{
    const string Shop = "Loading/QuickButtonSwitch/_QuickButtons/List/ShopButton\n";
    const string Goods = "\"Dialogs/_D_Mall/MallDetail/_Mall_002/Scroll View/Viewport/Content/";
    const string Bag = "click Loading/pfb_MainMenuBottom/Canvas/Menu/Button_Root_Main/Button_Bag\nuntil Dialogs/_D_Bag/Btn_Tap/Btn_01\n";
    const string BagSlot = "Dialogs/_D_Bag/Tap_T1/Scroll_root/Viewport/ContentsAll/Content_1/";
    const string UseInput = "Dialogs/_D_BagUseItem/Main/UsePart/InputField";
    static string NewAccount(string name) => string.Format(PlayerRun.NewAccount, name);
    static PlayerState Player(PlayerRun run, string account) { lock (run.Server.World.Lock) return run.Server.World.ByAccount(account); }

    [Fact] // G17: a crystal item at its discount, the intimacy gift (the next level's gift card shows), a real-money gift refused on the Local platform
    public void G17_MallSellsForCrystalsAndLeavesRealMoneyToThePlatform()
    {
        using var run = new PlayerRun();
        var output = run.Run(NewAccount("mall17") +
            "click " + Shop + "until " + Goods + "Item[2]/Content\"\n" +
            "click " + Goods + "Item[2]/Content\"\n" +
            "click Dialogs/_D_BuyMallItem/Main_02/ButtonNub/ButtonA1\nclick Dialogs/_D_BuyMallItem/Main_02/ButtonNub/ButtonA1\n" +
            "show\n" +
            "click Dialogs/_D_BuyMallItem/Main_02/Button_02\nuntil MessageRoot/HintReward(Clone)\nwait 60\nfind 身份芯片\n" +
            "click " + Goods + "Item[1]/Content\"\nclick Dialogs/_D_BuyMallItem/Main_01/Button\nuntil 亲密度2级\n" +
            "click " + Goods + "Item[1]/Content\"\nclick Dialogs/_D_BuyMallItem/Main_01/Button_Buy\nwait 30\nshow");
        Assert.Contains("Main_02/Button_02/TextPriceWithDis \"30\"", output);          // 3 × 10 within the discount quota
        Assert.Contains("_Mall_002/Banner/Text_intimacy \"亲密度 Lv.1\"", output);
        Assert.Contains("Item/Content/Text_Title \"亲密度礼包Lv2\"", output);            // the next level's gift card
        Assert.Contains("[alert] AlertRoot/AlertYesNo(Clone): local平台无法购买", output);
        Assert.Contains("Dialogs/_D_Mall/__BtnRecharge [Button] \"370\"", output);
        Assert.DoesNotContain("HintReward(Clone)/01/Text_Name  \"身份芯片\"", output);  // the pop-up went back to its pool after 1.6 s
        var p = Player(run, "mall17");
        Assert.Equal(370, J.I(p.Info, "ugold"));
        Assert.Equal(4, p.ItemCount(14005));
        Assert.Null(p["orders"]);                                                         // no order was made
    }

    [Fact] // G17: once the discount quota is used up, the card shows the next buy's saving (12 of 20: -40%)
    public void G17_a_chip_past_its_quota_shows_the_next_buys_discount()
    {
        using var run = new PlayerRun();
        lock (run.Server.World.Lock)
        {
            var me = run.Server.World.Login("mallinc", "pw", out _);
            me.IsNew = false;
            run.Server.Rpc.Get("buyVipShopItem")(me, J.Arr(1, 5));   // the quota of 5 at 10
        }
        var output = run.Run(string.Format(PlayerRun.SignIn, "mallinc") + "click " + Shop + "until " + Goods + "Item[2]/Content\"\nfind %\n");
        Assert.Contains("Item[2]/Content/ImageDis/Text  \"-40%\"", output);
    }

    [Fact] // G08/G17: the 士兵强征礼包 (cfg_vip_shop 72) is sold from intimacy Lv 3 and opens the robot factory's quick recruit (function 21)
    public void G08_QuickRecruitGiftIsSoldAndOpensTheRobotFactorysQuickRecruit()
    {
        using var run = new PlayerRun();
        lock (run.Server.World.Lock)
        {
            var me = run.Server.World.Login("quick72", "pw", out _);
            me.IsNew = false;
            me.Info["ugold"] = 1000;
            run.Server.Rpc.Get("getVipShopInfo")(me, J.Arr());
            me["vip_mall"]["shop_info"]["shop_level"] = 3;
        }
        const string Quick = "Dialogs/_D_RobotFactory/CloseBtn/Button_01";
        var output = run.Run(string.Format(PlayerRun.SignIn, "quick72") + "click " + Shop + "until " + Goods + "Item[6]/Content\"\nfind 士兵强征礼包\n" +
            "click " + Goods + "Item[6]/Content\"\nuntil Dialogs/_D_BuyMallItem/Main_01/Button\nclick Dialogs/_D_BuyMallItem/Main_01/Button\nuntil MessageRoot/HintReward(Clone)\nclick Dialogs/_D_Mall/__BtnClose\nwait 10\n" +
            "click City/Scene/Buildings/21/Root/Model\nuntil " + Quick + " 300\nclick " + Quick + "\nuntil Dialogs/_D_Mall\n");
        Assert.Contains(Goods.TrimStart('"') + "Item[6]/Content/Text_Title  \"士兵强征礼包\"", output);
        Assert.Contains("[player] until " + Quick + ": after", output);   // the quick recruit, not its lock (Button_01Free)
        Assert.DoesNotContain("[exception]", output);
        var p = Player(run, "quick72");
        Assert.Equal("21", J.S(p["vip_mall"]["shop_info"], "shop_func"));
        Assert.Equal(1000 - 800, J.I(p.Info, "ugold"));
    }

    [Fact] // G18: free draw, then the ticket, then crystals; the free draw's countdown and the unlock progress show
    public void G18_ShipFactoryDrawsFreeThenTicketThenCrystals()
    {
        using var run = new PlayerRun();
        const string draw = "click Dialogs/_D_SpaceSales/Main/BtnDraw\nuntil MessageRoot/HintReward(Clone)\nwait 60\n";
        var output = run.Run(NewAccount("draw18") + "@fixed\n" +
            "click " + Shop + "until Dialogs/_D_Mall/Btn_Menu1\nclick Dialogs/_D_Mall/Btn_Menu1\nuntil 免费次数\n" +
            "click Dialogs/_D_Mall/MallDetail/_Mall_001/Main_01/btn_free\nuntil Dialogs/_D_SpaceSales/Main/BtnDraw\n" +
            draw + "show\n" + draw + "show\n" + draw + "show",
            _ => { lock (run.Server.World.Lock) foreach (var k in new[] { "1", "2" }) run.Server.World.Rules["ship_pools"][k]["rewards"] = J.Arr("14007|1|1"); });
        Assert.Contains("_Mall_001/Main_01/text_free_count \"免费次数 5/5\"", output);
        Assert.Contains("后免费", output);                                                // 600 s to the next free draw
        Assert.Contains("BtnDraw/Cost/Text \"x1\"", output);                            // the ticket goes first
        Assert.Contains("BtnDraw/Cost/Text \"100\"", output);                           // then crystals
        Assert.Contains("Main_03/Slider/TextPro \"30.00%\"", output);
        var p = Player(run, "draw18");
        Assert.Equal(400, J.I(p.Info, "ugold"));
        Assert.Equal(0, p.ItemCount(14011));
        Assert.Equal(5 + 3, p.ItemCount(14007));
    }

    [Fact] // G19: the packs and the month card order from the platform and stay unpaid; once the platform pays, the card and its pack show
    public void G19_RechargeOrdersStayUnpaidUntilThePlatformPays()
    {
        using var run = new PlayerRun();
        const string card = "Dialogs/_D_Pay/Tab_MonthCard/";
        var output = run.Run(NewAccount("pay19") +
            "click " + Shop + "until Dialogs/_D_Mall/__BtnRecharge\nclick Dialogs/_D_Mall/__BtnRecharge\nuntil 60氪晶\nfind 亲密度\n" +
            "click \"Dialogs/_D_Pay/Tab_Gold/Scroll View/Viewport/ContentSys/PayItemPref(Clone)/BtnBuy\"\nwait 100\n" +
            "click Dialogs/_D_Pay/Btn_Tab2\nuntil 每日领取100氪晶\nclick " + card + "01/Button\nwait 100\nfind 购买\n" +
            "@paid\nuntil 续订\nshow\nclick " + card + "02_02/Button\nuntil 本次超值礼包已告罄",
            _ => Assert.True(run.Server.MarkPaid(Player(run, "pay19").Uid, 20071)));
        Assert.Contains("Dialogs/_D_Pay/Tab_Gold/Banner/Text_intimacy  \"亲密度 Lv.1\"", output);
        Assert.Contains("page0/ListItemMod1/01/NameText \"每日氪晶\"", output);           // the privileges
        Assert.Contains(card + "01/Button/BtnText  \"购买\"", output);                    // unpaid: still to buy
        Assert.Contains(card + "01/Button/BtnText \"续订（30天）\"", output);
        Assert.Contains(card + "02_02/Text/CurText \"300\"", output);
        Assert.Contains("[player] until 本次超值礼包已告罄: after", output);
        var p = Player(run, "pay19");
        var orders = J.Items(p["orders"]).ToList();
        Assert.Equal(new[] { 20091, 20071 }, orders.Select(o => J.I(o, "product_id")));
        Assert.False((bool)orders[0]["paid"]);                                            // the crystal pack: never paid
        Assert.Equal(500 - 300 + 500, J.I(p.Info, "ugold"));                              // the award pack: -300, +500
    }

    [Fact] // G20: use 2 of a resource box; a typed count that is not a number is ignored
    public void G20_UsingBagItemsGivesTheirContents()
    {
        using var run = new PlayerRun();
        var output = run.Run(NewAccount("bag20") + Bag +
            "click " + BagSlot + "List_01/Type1/item1/Prop\nuntil Dialogs/_D_BagUseItem/Main/Button/Btn_use\nfind 1万\n" +
            "type " + UseInput + " abc\nfind 获得1\ntype " + UseInput + " 2\nfind 获得2\n" +
            "click Dialogs/_D_BagUseItem/Main/Button/Btn_use\nuntil 40,000");
        Assert.Contains("Dialogs/_D_BagUseItem/Main/Text_name  \"1万金属\"", output);
        Assert.Contains("UsePart/Text_get  \"获得10,000金属\"", output);                  // "abc" left the count at 1
        Assert.Contains("UsePart/Text_get  \"获得20,000金属\"", output);
        Assert.Contains("[player] until 40,000: after", output);
        var p = Player(run, "bag20");
        Assert.Equal(0, p.ItemCount(10001));
        Assert.Equal(40000L, J.L(p.Res, "num_metal"));
    }

    [Fact] // G21: a resource runs short: the prompt offers collecting and the shop; too few crystals in the mall offer recharging
    public void G21_NotEnoughPromptsLeadToTheShopAndRecharge()
    {
        using var run = new PlayerRun();
        var output = run.Run(NewAccount("short21") +
            "click City/UI/pfb_CityMainMenu(Clone)/Res/Metal\nuntil Dialogs/_D_JumpConfirm/Inf_01/Text\nfind 不足\nfind 前往征收\n" +
            "click \"Dialogs/_D_JumpConfirm/Inf_01/Buttons/Scroll View/Viewport/Content/ButtonBuy\"\nuntil " + Goods + "Item[2]/Content\"\n" +
            "click " + Goods + "Item[2]/Content\"\n" + string.Concat(Enumerable.Repeat("click Dialogs/_D_BuyMallItem/Main_02/ButtonNub/ButtonA10\n", 6)) +
            "click Dialogs/_D_BuyMallItem/Main_02/Button_02\nuntil 前往充值\nfind 不足");
        Assert.Contains("Inf_01/Text  \"指挥官，您的金属不足！\n是否通过下面途径前往获取？\"", output);
        Assert.Contains("Content/Button/Text  \"前往征收\"", output);                     // tax collections are left
        Assert.Contains("_Mall_002/Scroll View/Viewport/Content/Item[2]/Content: after", output);   // the shop tab
        Assert.Contains("Inf_04/Text  \"指挥官，您的氪晶不足!\n是否前往充值\"", output);
        var p = Player(run, "short21");
        Assert.Equal(500, J.I(p.Info, "ugold"));                                          // 61 chips cost more than 500: nothing bought
        Assert.Equal(1, p.ItemCount(14005));
    }

    [Fact] // G23: rename and a new portrait with the identity chip; an empty name is refused
    public void G23_CommanderRenameWithTheChip()
    {
        using var run = new PlayerRun();
        const string name = "Dialogs/_D_ChangePlayerName/ScaleRoot/";
        var output = run.Run(NewAccount("name23") +
            "click City/UI/pfb_CityMainMenu(Clone)/Head\nuntil Dialogs/_D_PlayerInfo/Tab_1/Info/BtnRename\nfind Lv.\n" +
            "click Dialogs/_D_PlayerInfo/Tab_1/Info/BtnRename\nuntil " + name + "Button/Btn_confirm\n" +
            "type " + name + "Name/Input/InputField\nclick " + name + "Button/Btn_confirm\nuntil 请输入名字！\n" +
            "click AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "type " + name + "Name/Input/InputField Captain\ntoggle " + name + "Head/Photo_3 on\nclick " + name + "Button/Btn_confirm\n" +
            "until 个人信息修改成功\nshow");
        Assert.Contains("Dialogs/_D_PlayerInfo/Tab_1/Info/TextLevel  \"Lv.5\"", output);
        Assert.Contains("[alert] AlertRoot/AlertOK(Clone): 请输入名字！", output);
        Assert.Contains("City/UI/pfb_CityMainMenu(Clone)/Head/TextName \"Captain\"", output);
        Assert.Contains("Dialogs/_D_PlayerInfo/Tab_1/Info/TextName \"Captain\"", output);
        var p = Player(run, "name23");
        Assert.Equal("Captain", J.S(p.Info, "uname"));
        Assert.Equal(3, J.I(p.Info, "uphoto"));
        Assert.Equal(0, p.ItemCount(14005));
        Assert.Equal(500, J.I(p.Info, "ugold"));
    }

    [Fact] // G24: exp cards lift the commander to level 6: the features it unlocks list, the first one's card leads to its building
    public void G24_LevelUpListsTheUnlockedFeatures()
    {
        using var run = new PlayerRun();
        var output = run.Run(NewAccount("lv24") + Bag +
            "click " + BagSlot + "List_01/Type1/item0/Prop\nuntil Dialogs/_D_BagUseItem/Main/Button/Btn_use\nfind 指挥官经验卡\n" +
            "type " + UseInput + " 3\nclick Dialogs/_D_BagUseItem/Main/Button/Btn_use\nuntil Dialogs/_D_NewFeature/bg/Main/Button\nshow\n" +
            "click Dialogs/_D_NewFeature/bg/Main/Button\nwait 30\nshow");
        Assert.Contains("Dialogs/_D_BagUseItem/Main/Text_name  \"指挥官经验卡\"", output);   // the use dialog closes on the reply
        Assert.Contains("Dialogs/_D_CommanderLvUp/content/TextLv \"指挥官Lv.6\"", output);
        Assert.Contains("Content/Item/TextName \"二号兵营\"", output);
        Assert.Contains("Content/Item[1]/TextDesc \"解锁条件：指挥官 Lv.6\\n 研究中心 Lv.2\"", output);
        Assert.Contains("Dialogs/_D_NewFeature/bg/Main/IconInf/TextName \"二号兵营\"", output);
        var last = output.Substring(output.LastIndexOf("[screen] frame", StringComparison.Ordinal));
        Assert.DoesNotContain("Dialogs/_D_NewFeature", last);                             // Go closed the dialogs for the camera
        var p = Player(run, "lv24");
        Assert.Equal(6, J.I(p.Info, "ulevel"));
        Assert.Equal(500, J.I(p.Info, "uexp"));
    }

    [Fact] // G22: a base war short of stamina offers the stamina buy: too few crystals open the recharge panel; after the daily crystals the buy and the attack go
    public void G22_StaminaShortBaseWarBuysStamina()
    {
        using var run = new PlayerRun();
        lock (run.Server.World.Lock)
        {
            var me = run.Server.World.Login("tili22", "pw", out _);   // made before it logs in: a level 30 commander out of stamina, 40 crystals
            me.IsNew = false;
            foreach (var (k, v) in new[] { ("ulevel", 30), ("u_tili", 0), ("ugold", 40) }) me.Info[k] = v;
        }
        const string Star = "Dialogs/_D_Top_Star/", War = "Dialogs/_D_FleetAction_war/", Jump = "Dialogs/_D_JumpConfirm/";
        const string Attack = "click " + Star + "_PlnDlg_Enemy/_btnAtk\nuntil " + War + "_btnAction\nfind 消耗行动力 x20\nclick " + War + "_battleTypeMod/_typeItem2/_button\nclick " + War + "_btnAction\n" +
            "until " + Jump + "Inf_02/Text\nfind 今日还可购买\nclick \"" + Jump + "Inf_02/Buttons/Scroll View/Viewport/Content/ButtonBuy\"\n";
        var output = run.Run(string.Format(PlayerRun.SignIn, "tili22") + WorldScript.Enter + WorldScript.Tap(162, 158, "Rigel") + Attack +
            "until " + Jump + "Inf_04/Text\nfind 氪晶不足\nclick " + Jump + "__BtnClose\nclick " + War + "__BtnClose\nwait 5\n" +
            // the day's sign-in reward in the ship factory's mall: +20 crystals
            "click Loading/pfb_MainMenuBottom/CanvasHigher/ButtonBase\n" + PlayerRun.CityReached + "wait 30\n" +
            "click City/Scene/Buildings/7/Root/Model\nuntil Dialogs/_D_Mall/Btn_Menu3\nclick Dialogs/_D_Mall/Btn_Menu3\nuntil \"今日剩余次数: 1\"\n" +
            "click Dialogs/_D_Mall/MallDetail/_Mall_003/BtnGet\nuntil \"今日剩余次数: 0\"\nclick Dialogs/_D_Mall/__BtnClose\nwait 10\n" +
            WorldScript.Enter + WorldScript.Tap(162, 158, "Rigel") + Attack + "until 行动力+100\nfind 行动力+100\nwait 30\nclick " + War + "_btnAction\n@sent\n" +
            "click " + WorldScript.W + "FleetAction\nuntil " + WorldScript.Fleet0 + "Text_Battle\nwait 60\nshow\n",
            _ => { lock (run.Server.World.Lock) PlayerRun.Until(run.Server.World, () => J.Items(J.F(Player(run, "tili22").D, "fleets")).Any()); });
        Assert.Contains(Jump + "Inf_02/Text  \"指挥官，今日还可购买10/10次行动力\n是否<Color=#ffcc00ff>花费50氪晶</Color>", output);
        Assert.Contains(Jump + "Inf_04/Text  \"指挥官，您的氪晶不足!\n是否前往充值\"", output);       // 40 < 50: nothing bought
        Assert.Contains("MessageRoot/HintWithBg(Clone)/Text  \"购买成功，行动力+100\"", output);
        Assert.Contains(War + "_battleTypeMod/_typeItem2/_txtCost  \"消耗行动力 x20\"", output);
        var last = output.Substring(output.LastIndexOf("[screen] frame", StringComparison.Ordinal));
        Assert.DoesNotContain(War, last);                                                  // the attack went: the dialog closed, the march is listed
        Assert.Contains(WorldScript.Fleet0 + "Text_Battle \"<color=#FF0000>星球战</color>\"", last);
        var p = Player(run, "tili22");
        lock (run.Server.World.Lock)
        {
            Assert.Equal(40 + 20 - 50, J.I(p.Info, "ugold"));
            Assert.Equal(100 - 20, J.I(p.Info, "u_tili"));                               // bought 100, the expedition took 20
            Assert.Equal(1, J.I(p.Info, "u_tili_buy_count"));
            Assert.Equal(100, J.I(p.Info, "u_tili_buy_need_gold"));
            Assert.Contains(J.Items(J.F(p.D, "fleets")), f => J.I(f, "b_type") == 98);   // the base war on Rigel
        }
    }
}
