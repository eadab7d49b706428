/*
 * Checks the server rules for the galaxy map, rankings, events, sign-in, rebuild compensation,
 * settings, gift codes, help and novice-guide jobs in two ways. GalaxyEventsJobsTests calls
 * handlers directly against a seeded world through the ServerRules helpers (Call, _p, _world,
 * _rpc). EventsRunFixture drives three scripted client sessions once per test class. Hooks in
 * those scripts edit server state under the world lock at named @ markers, and server pushes are
 * sent only after the lock is released. GalaxyEventsJobsPlayerTests then asserts on the text
 * transcripts and state snapshots the fixture kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The jobs G58-G66 (galaxy map, rankings, events, sign-in, rebuild compensation, settings, gift codes, help, novice guide).
// Rules and error paths, through the server's handlers, the p16.sql rows and the game's own rule code.
public class GalaxyEventsJobsTests : ServerRules
{
    /// <summary>
    /// xUnit builds a new instance for each fact, so any edits a test makes to _p or _world do not
    /// carry over to the next test.
    /// </summary>
    public GalaxyEventsJobsTests() : base("events-rules")
    {
        Jobs_Faction.Members(_p);   // the world (factions, commanders) comes up before the first call
    }

    /// <summary>
    /// Fetches the activity list again on every call, so reading after a handler call shows the
    /// updated state. First throws when the aid is missing, which fails the test instead of
    /// returning null.
    /// </summary>
    JsonData Act(int aid) => J.Items(Call("getActivityList")[1]).First(a => J.I(a, "aid") == aid);
    /// <summary>
    /// The avalue fields hold JSON encoded as strings, so they are parsed a second time. The cast
    /// fails if the field is not a string.
    /// </summary>
    static JsonData Inner(JsonData act, string key) => J.Parse((string)act["avalue"][key]);

    // ---- G60 lottery (activity 2033)
    [Fact]
    public void Lottery_needs_a_ticket_spends_one_and_pays_the_slot_the_reply_names()
    {
        // The no-ticket refusal is checked before any ticket exists, and the inventory stays at
        // zero, so the refusal did not create an item.
        var none = Call("drawReward");
        Assert.Equal("您已经没有抽奖券了哦~", Text(none));
        Assert.Equal(0, _p.ItemCount(30008));
        // The slot table is read once, before any draw, and used below to identify which prize
        // each reply names.
        var slots = J.Items(Inner(Act(2033), "cfg_reward")).ToList();
        Assert.Equal(10, slots.Count);   // the board has ten slots (_Activity_Lottery._lock)
        // Two tickets allow exactly two draws.
        _p.AddItem(30008, 2);
        // Counts the tickets won back from draws. Each draw spends one, so after two draws the
        // stock equals won: a ticket slot of count 1 hit once leaves 2 - 2 + 1 = 1.
        int won = 0;   // one slot is a ticket itself
        for (int i = 0; i < 2; i++)
        {
            // Balances are captured before each draw so that each payout is checked as a
            // difference, not as an absolute value.
            long metal = J.L(_p.Res, "num_metal"), gold = J.I(_p.Info, "ugold");
            var got = Call("drawReward")[1][0];
            // the client finds the slot by itemid + count + place (ActInfo_2033.SendStartLottory)
            var slot = slots.Single(s => J.I(s, "itemid") == J.I(got, "itemid") && J.I(s, "count") == J.I(got, "count") && J.I(s, "place") == J.I(got, "place"));
            int id = J.I(slot, "itemid"), n = J.I(slot, "count");
            // Slot id 1 must land in num_metal, 10 in ugold, and 30008 back in the ticket count.
            // Any other id is accepted without a balance check.
            if (id == 1) Assert.Equal(metal + n, J.L(_p.Res, "num_metal"));
            else if (id == 10) Assert.Equal(gold + n, J.I(_p.Info, "ugold"));
            else if (id == 30008) won += n;
        }
        Assert.Equal(won, _p.ItemCount(30008));
        // Removes the won tickets so the stock is zero again and the refusal must reappear.
        _p.AddItem(30008, -won);
        Assert.Equal("您已经没有抽奖券了哦~", Text(Call("drawReward")));
    }

    // ---- G60 star-merchant gifts: real money; an order stays unpaid until the payment platform reports it
    [Fact]
    public void Merchant_gift_order_stays_unpaid_and_grants_nothing_until_paid_then_sells_out()
    {
        long gold = J.I(_p.Info, "ugold");
        // Orders gift 1 (the one Gift(1) reads) on the local platform. Element [1] of the reply is
        // the new order id, which is used to find the order in the player's orders.
        string oid = (string)Call("buyActShopGift", "local", 3000, 1)[1];
        var order = J.Items(_p["orders"]).Single(o => J.S(o, "order_id") == oid);
        Assert.False((bool)order["paid"]);
        Assert.Equal(40102, J.I(order, "product_id"));   // cfg_act_xksr_shop 1; its cfg_payment row is itemid - 20000
        // Gold and sell_count are unchanged, so placing the order alone grants nothing.
        Assert.Equal(gold, J.I(_p.Info, "ugold"));
        Assert.Equal(0, J.I(Gift(1), "sell_count"));
        Assert.Equal("0", (string)Call("getUserPayfeeSum", _p.Uid)[1]);   // customer service sees paid orders only

        // MarkPaid returns true because an unpaid order for product 40102 exists. The payment
        // grants the reward, bumps sell_count and adds to the pay sum.
        Assert.True(Jobs_Shop.MarkPaid(_p, 40102));
        Assert.True((bool)order["paid"]);
        Assert.Equal(gold + 300, J.I(_p.Info, "ugold"));   // reward 10|300,1|50000
        Assert.Equal(1, J.I(Gift(1), "sell_count"));
        // After payment the pay sum, returned as a string, becomes 30.
        Assert.Equal("30", (string)Call("getUserPayfeeSum", _p.Uid)[1]);
        // The gift's stock is one, so a second order is refused. The unknown arguments 100 and 99
        // give a different refusal text.
        Assert.Equal("礼包已售罄", Text(Call("buyActShopGift", "local", 3000, 1)));   // count 1
        Assert.Equal("礼包不存在", Text(Call("buyActShopGift", "local", 100, 99)));
        // No unpaid order for the product remains, so a second payment report is rejected.
        Assert.False(Jobs_Shop.MarkPaid(_p, 40102));   // nothing left unpaid
    }

    /// <summary>
    /// Looks up a star-merchant gift by id in activity 2033's cfg_shop, re-read on each call so
    /// sell_count is current.
    /// </summary>
    JsonData Gift(int id) => J.Items(Inner(Act(2033), "cfg_shop")).Single(g => J.I(g, "id") == id);

    // ---- G60 task rewards (activity 2019)
    [Fact]
    public void Task_reward_waits_for_the_task_and_is_paid_once()
    {
        // Claiming before the task is done is refused, and the activity reports nothing claimable.
        Assert.Equal("任务尚未完成", Text(Call("getAct2019Reward", 1)));
        Assert.False((bool)Act(2019)["can_get_reward"]);
        // Enough metal and crystal so that doStateBuild can be paid for.
        _p.Res["num_metal"] = 100000L; _p.Res["num_crystal"] = 100000L;
        Call("doStateBuild");   // task 1 counts the week's faction constructions (need 1)
        Assert.True((bool)Act(2019)["can_get_reward"]);
        long gold = J.I(_p.Info, "ugold");
        var r = Call("getAct2019Reward", 1);
        // The first granted item is itemid 10, and gold rises by 50.
        Assert.Equal(10, J.I(r[1]["get_items"][0], "itemid"));
        Assert.Equal(gold + 50, J.I(_p.Info, "ugold"));
        Assert.Equal("奖励已领取", Text(Call("getAct2019Reward", 1)));
        Assert.Equal("任务不存在", Text(Call("getAct2019Reward", 99)));
        // act_data is also JSON inside a string. get_reward becomes 1 once task 1 is claimed.
        var task = J.Items(Inner(Act(2019), "act_data")).Single(t => J.I(t, "tid") == 1);
        Assert.Equal(1, J.I(task, "get_reward"));
    }

    // ---- G60 power rank (activity 2029)
    [Fact]
    public void Power_rank_pays_only_the_own_tier_after_settlement_and_once()
    {
        var rank = Call("getAct2029RankInfo")[1];
        int me = J.I(rank["my_rank"], "rank");
        // The player's rank comes from the same query as the list, which must be sorted by
        // upower_history, highest first.
        Assert.Equal(5, me);   // four seed commanders have more power
        var powers = J.Items(rank["rank_list"]).Select(x => J.I(x, "upower_history")).ToList();
        Assert.Equal(powers.OrderByDescending(x => x), powers);

        // A settle time a week (7 × 86400 seconds) away marks the rank as unsettled, and any claim
        // is refused. Setting it back to 0 settles it.
        _world.Rules["act2029_settle"] = 7 * 86400;   // not settled this week
        Assert.Equal("排名尚未结算", Text(Call("getAct2029Reward", 3)));
        _world.Rules["act2029_settle"] = 0;
        Assert.Equal("未达到该档奖励", Text(Call("getAct2029Reward", 1)));   // rank 5 is tier 3 (ranks 1 / 2-3 / 4-10)
        long gold = J.I(_p.Info, "ugold");
        // Code 1 is the success reply. Tier 3 pays 100 gold.
        Assert.Equal(1, Code(Call("getAct2029Reward", 3)));
        Assert.Equal(gold + 100, J.I(_p.Info, "ugold"));
        Assert.Equal("奖励已领取", Text(Call("getAct2029Reward", 3)));
        // my_rank.get_reward reports the claimed tier as the string "3".
        Assert.Equal("3", J.S(Call("getAct2029RankInfo")[1]["my_rank"], "get_reward"));
    }

    [Fact]
    public void Power_rank_tiers_follow_rank_lv_and_claimed_tiers_are_not_offered_again()
    {
        // Builds the client's own ActInfo_2029 rule object from the server's activity reply, so
        // that the client's tiering and the server's data are checked together.
        var act = Act(2029);
        var info = new ActInfo_2029
        {
            _data = new P_ActivityInfo
            {
                aid = 2029, status = true, endts = long.MaxValue,
                avalue = new Dictionary<string, object> { { "rank_lv", (string)act["avalue"]["rank_lv"] }, { "reward_ts", "0" } },
                rewards = J.Items(act["rewards"]).Select(r => new Dictionary<string, string> { { "reward", J.S(r, "reward") } }).ToList(),
            }
        };
        // InitUnique runs before GetRankLv and _rewardData are read below.
        info.InitUnique();
        // Tracing the tiers: rank 0 gives 0, 1 gives 1, 2 and 3 give 2, 4 and 10 give 3, and 11
        // falls outside every tier and gives 0.
        Assert.Equal(new[] { 0, 1, 2, 2, 3, 3, 0 }, new[] { 0, 1, 2, 3, 4, 10, 11 }.Select(info.GetRankLv));
        // Tier 2 maps to the reward string 10|200.
        Assert.Equal("10|200", info._rewardData[2]);
        // Rank 2 is in tier 2, which is unclaimed, so a reward is available.
        info._data2029.my_rank = new P_Act2029Item { rank = 2 };
        Assert.True(info.IsAvaliable());
        // Once tier 2 is marked taken, nothing is offered, even though the rank is unchanged.
        info._data2029.my_rank.hasGet[2] = true;
        Assert.False(info.IsAvaliable());
    }

    // ---- G61 daily sign-in
    [Fact]
    public void Sign_in_pays_once_a_day()
    {
        Assert.Equal(1, J.I(Call("getSignInfo")[1], "left_times"));
        long metal = J.L(_p.Res, "num_metal");
        var got = Call("getSignReward")[1];
        // The sign reward pays items 1 and 10 in that order, and metal rises by 1000.
        Assert.Equal(new[] { 1, 10 }, J.Items(got).Select(i => J.I(i, "itemid")));   // rules sign_reward
        Assert.Equal(metal + 1000, J.L(_p.Res, "num_metal"));
        Assert.Equal(0, J.I(Call("getSignInfo")[1], "left_times"));
        Assert.Equal("今日已签到", Text(Call("getSignReward")));
        // Both day stamps are zeroed so that the player's last day looks past and one sign-in
        // becomes available again.
        _p["daily_action"]["day_ts"] = 0L;   // the server-zone midnight passed
        _p["sign"]["day_ts"] = 0L;
        Assert.Equal(1, J.I(Call("getSignInfo")[1], "left_times"));
    }

    // ---- G62 rebuild compensation
    [Fact]
    public void Rebuild_compensation_is_paid_once()
    {
        // With no reward string stored, the claim is refused.
        Assert.Equal("没有可领取的补偿", Text(Call("getBaseBattleRobBackReward")));
        // The reward is a list of itemid|count pairs separated by commas. Here 2000 goes to
        // num_metal and 1500 to num_crystal.
        _p["base_rebuild"]["reward"] = "1|2000,2|1500";
        long metal = J.L(_p.Res, "num_metal"), crystal = J.L(_p.Res, "num_crystal");
        Assert.Equal("1|2000,2|1500", J.S(Call("getBaseBattleRobBackInfo")[1], "reward"));
        // The claim returns two granted entries, one per pair.
        Assert.Equal(2, Call("getBaseBattleRobBackReward")[1].Count);
        Assert.Equal(metal + 2000, J.L(_p.Res, "num_metal"));
        Assert.Equal(crystal + 1500, J.L(_p.Res, "num_crystal"));
        // The stored reward is cleared to the empty string, so a second claim is refused.
        Assert.Equal("", J.S(Call("getBaseBattleRobBackInfo")[1], "reward"));
        Assert.Equal("没有可领取的补偿", Text(Call("getBaseBattleRobBackReward")));
    }

    // ---- G64 gift codes
    [Fact]
    public void Gift_code_unknown_is_refused_a_known_one_pays_once_whatever_its_case()
    {
        Assert.Equal("兑换码无效", Text(Call("getCdkeyGift", "NOPE")));
        // An empty code gets the same refusal as an unknown one.
        Assert.Equal("兑换码无效", Text(Call("getCdkeyGift", "")));
        // Surrounding spaces and lower case are accepted. The reply at [1] is the raw reward
        // string, here three 30008 items.
        Assert.Equal("30008|3", (string)Call("getCdkeyGift", " lucky ")[1]);
        Assert.Equal(3, _p.ItemCount(30008));
        // The upper-case form counts as the same code and is refused as already used, and the item
        // count stays at 3.
        Assert.Equal("该兑换码已使用", Text(Call("getCdkeyGift", "LUCKY")));
        Assert.Equal(3, _p.ItemCount(30008));
    }

    // ---- G59 rankings
    [Fact]
    public void Rankings_are_by_power_in_pages_and_the_galaxy_one_keeps_to_the_own_area()
    {
        // Offset 0 with a page size of 2 returns ranks 1 and 2, powers 4300 and 2100.
        var first = Call("getUniverseRank", 0, 2)[1];
        Assert.Equal(new[] { 1, 2 }, J.Items(first["rank_list"]).Select(r => J.I(r, "rank")));
        Assert.Equal(new[] { 4300, 2100 }, J.Items(first["rank_list"]).Select(r => J.I(r, "upower")));
        // my_rank stays 5 whatever page is requested.
        Assert.Equal(5, J.I(first["my_rank"], "rank"));
        // Offset 2 begins at rank 3.
        var next = Call("getUniverseRank", 2, 20)[1];
        Assert.Equal(3, J.I(next["rank_list"][0], "rank"));
        // An offset past the last player gives an empty list rather than an error.
        Assert.Equal(0, Call("getUniverseRank", 20, 20)[1]["rank_list"].Count);   // past the end: the list stops paging
        int area = Globe.Area(J.I(_p.Info, "castle_id"));
        // Pid(350, 350) places Vega's castle in a different area from the player's, so Vega must
        // drop out of the galaxy list.
        _world.Players.First(o => J.S(o.Info, "uname") == "Vega").Info["castle_id"] = Globe.Pid(350, 350);   // another area
        var galaxy = J.Items(Call("getGalaxyRank", 0, 20)[1]["rank_list"]).Select(r => J.S(r, "uname")).ToList();
        Assert.DoesNotContain("Vega", galaxy);
        // Every listed name is looked up in the world and must live in the player's area.
        Assert.All(galaxy, n => Assert.Equal(area, Globe.Area(J.I(_world.Players.First(o => J.S(o.Info, "uname") == n).Info, "castle_id"))));
    }

    // ---- G58 galaxy map
    [Fact]
    public void Galaxy_map_lists_the_area_planets_by_type_and_the_centre_opens_with_a_centre_cell()
    {
        int area = Globe.Area(J.I(_p.Info, "castle_id"));
        // Type 1001 asks for NPC planets: four of them, each with a land_type between 1001 and
        // 9999. Type 10001 lists player planets, including the player's own.
        var npc = J.Items(Call("getAreaMap", area, 1001)[1]).ToList();
        Assert.Equal(4, npc.Count);
        Assert.All(npc, pl => Assert.InRange(J.I(pl, "land_type"), 1001, 9999));
        var players = J.Items(Call("getAreaMap", area, 10001)[1]).ToList();
        Assert.Contains(players, pl => J.I(pl, "cqr_uid") == _p.Uid);
        // Area 24 has no NPC planets listed.
        Assert.Empty(J.Items(Call("getAreaMap", 24, 1001)[1]));
        // The unlock list is a comma-separated string, so it is split and matched as whole
        // entries.
        Assert.Contains("12", ((string)Call("getUnlockMapPosStr")[1]).Split(','));   // faction 1 holds the centre cell [240,240]
        // Giving up the cell at Pid(240, 240) succeeds with code 1.
        Assert.Equal(1, Code(Call("giveUpCqrBlank", Globe.Pid(240, 240))));
        Assert.DoesNotContain("12", ((string)Call("getUnlockMapPosStr")[1]).Split(','));   // its only centre cell given up
    }

    // ---- G63 push settings
    [Fact]
    public void Push_settings_store_the_ten_flags_in_the_order_the_client_reads()
    {
        // Only two of the ten flags are 0. After the round trip, exactly the two keys checked as 0
        // must read 0, and night must read 1.
        var flags = new[] { 1, 0, 1, 1, 1, 1, 1, 1, 1, 0 };
        // The registered handler is invoked directly, with the JSON array as its whole argument
        // list.
        Assert.Equal(1, Code(_rpc.Get("setAppPush")(_p, J.Parse("[" + string.Join(",", flags) + "]"))));
        var push = Call("getAppPush")[1];
        Assert.Equal(0, J.I(push, "base_attacked_by"));
        Assert.Equal(0, J.I(push, "res_collect_finish"));
        Assert.Equal(1, J.I(push, "night"));
    }
}

// Player runs from a new account: A = rebuild compensation, sign-in, gift codes, settings (G61-G64);
// B = events, rankings, help (G59, G60, G65); C = galaxy map and the novice guide (G58, G66).
public class EventsRunFixture : IDisposable
{
    /// <summary>
    /// Set and the Page33-style prefixes start with a double quote because the paths contain
    /// spaces. Each use closes the quote after the item name.
    /// </summary>
    public const string D = "Dialogs/", Set = "\"Dialogs/_D_Setting/Scroll View/Viewport/Content/", More = "Loading/pfb_MainMenuBottom/MoreButton/Button_Root_2nd/";
    /// <summary>
    /// Each run has its own server, world and data directory (Server, Data), so the three scripts
    /// do not see each other's accounts.
    /// </summary>
    public readonly PlayerRun RunA = new PlayerRun(), RunB = new PlayerRun(), RunC = new PlayerRun();
    /// <summary>
    /// A, B and C are the transcripts of the runs. Prefs holds run A's client preferences file.
    /// </summary>
    public readonly string A, B, C, Prefs;
    public JsonData Rebuild, AppPush, Items;
    public string Orders;

    /// <summary>
    /// Replacing this text inserts an @ hook just before the confirm click, so the hook changes
    /// server state before the client loads it. If NewAccount no longer contains this text, Replace
    /// changes nothing and the hook never runs.
    /// </summary>
    const string Confirm = "click pfb_NewAccount(Clone)/Panel/BtnConfirm\n";   // the account exists, its data is not loaded yet
    /// <summary>
    /// Finds a run's player by account name. Callers hold the world lock while editing the result.
    /// </summary>
    static PlayerState P(PlayerRun run, string account) => run.Server.World.ByAccount(account);

    public EventsRunFixture()
    {
        // The callback receives each @ marker's name as at. Run A has the markers knocked and
        // state.
        A = RunA.Run(string.Format(PlayerRun.NewAccount, "events_a") +
            "@knocked\n" +   // an enemy took the base: compensation waits and push 2045 tells the client
            "until 基地重建\nshow\nclick " + D + "_D_BaseRebuild/content/Button\nuntil MessageRoot/HintReward(Clone)\nfind 2,000\n" +
            // G61 the ship factory's mall, daily tab
            "click City/Scene/Buildings/7/Root/Model\nuntil " + D + "_D_Mall/Btn_Menu3\nclick " + D + "_D_Mall/Btn_Menu3\nuntil \"今日剩余次数: 1\"\n" +
            "click " + D + "_D_Mall/MallDetail/_Mall_003/BtnGet\nuntil \"今日剩余次数: 0\"\nshow\nclick " + D + "_D_Mall/__BtnClose\nwait 10\n" +
            // G64 gift code: paste with an empty clipboard keeps the text; an unknown code; a good one
            "click " + More + "Button_Setting\nuntil " + Set + "07\"\nclick " + Set + "07\"\nuntil " + D + "_D_Cdkey/Btn_Confirm\n" +
            "type " + D + "_D_Cdkey/Input_Field nope\nclick " + D + "_D_Cdkey/Btn_Paste\nshow\nclick " + D + "_D_Cdkey/Btn_Confirm\nuntil 兑换码无效\n" +
            "click AlertRoot/AlertOK(Clone)/Main/BtnOk\ntype " + D + "_D_Cdkey/Input_Field LUCKY\nclick " + D + "_D_Cdkey/Btn_Confirm\nuntil 抽奖券\nfind x3\n" +
            "click " + D + "_D_Cdkey/__BtnClose\nwait 10\n" +
            // G63 sound off, one push notice off, policy and terms, customer service, logout to the login screen
            "click " + Set + "04\"\nuntil " + D + "_D_Options/Main/Sound/Switch\nclick " + D + "_D_Options/Main/Sound/Switch\nclick " + D + "_D_Options/__BtnClose\nwait 10\n" +
            "click " + Set + "05\"\nuntil \"" + D + "_D_PushSetting/Main/Scroll View/Viewport/Content/Night/Switch\"\n" +
            "click \"" + D + "_D_PushSetting/Main/Scroll View/Viewport/Content/Night/Switch\"\nuntil 已关闭此推送\nshow all\nclick " + D + "_D_PushSetting/__BtnClose\nwait 10\n" +
            "click " + Set + "10\"\nclick " + Set + "11\"\nclick " + Set + "08\"\nwait 60\nclick " + Set + "12\"\nwait 60\nshow\n" +
            "@state\n", at =>
            {
                // All world edits happen under the world lock because the run's server is live.
                lock (RunA.Server.World.Lock)
                {
                    var p = P(RunA, "events_a");
                    // Any marker other than knocked takes the snapshot branch. Here that is only
                    // state, taken after logout.
                    if (at == "knocked") { p["base_rebuild"]["reward"] = "1|2000,2|1500"; p["base_rebuild"]["type"] = 1; }
                    else { Rebuild = p["base_rebuild"]; AppPush = p["app_push"]; Items = p["items"]; }
                }
                // The push goes out after the lock is released and after the reward is stored, so
                // the client's fetch already sees the compensation.
                if (at == "knocked") RunA.Server.Push(P(RunA, "events_a").Uid, 2045, "");
            });
        // Read after run A has finished, so the file holds the settings the client saved,
        // including the sound switch.
        Prefs = System.IO.File.ReadAllText(System.IO.Path.Combine(RunA.Data, "persistent", "PlayerPrefs.json"));

        const string Act = "Dialogs/_D_Activity/Main/", Page33 = "\"Dialogs/_D_Activity/Main/Pages/_Activity_2033_UI(Clone)/";
        // The tickets hook runs before the account loads, so the client opens the lottery with
        // three tickets.
        B = RunB.Run(string.Format(PlayerRun.NewAccount, "events_b").Replace(Confirm, "@tickets\n" + Confirm) +
            // G60 the event centre: 2019 tasks, 2029 power rank and its reward, 2033 lottery and a real-money gift
            "click Loading/QuickButtonSwitch/_QuickButtons/List/ActivityButton\nuntil " + Act + "Tabs/Viewport/Content/Item[3]\nshow\n" +
            "click " + Act + "Tabs/Viewport/Content/Item[1]\nuntil 本周为势力建设1次\nshow\n@built\nuntil =1/1 6000\nfind 1/1\n" +
            "click " + Act + "Tabs/Viewport/Content/Item[2]\nuntil 3档\n" +
            "click \"" + Act + "Pages/_Activity_2029_UI(Clone)/MainView/_Activity_Rank_Inf(Clone)/Scroll View/Viewport/Content/Item(Clone)[2]/BtnGet\"\nuntil MessageRoot/HintReward(Clone)\nuntil =氪晶\nshow\n" +
            "click " + Act + "Tabs/Viewport/Content/Item[3]\nuntil \"抽奖剩余次数: 3\"\nclick " + Page33 + "Button\"\nwait 30\n" +
            "click " + Page33 + "MainLottery/lottery\"\nuntil 恭喜 6000\nwait 2s\nclick " + Page33 + "MainLottery/confirm_btn\"\nuntil \"抽奖剩余次数: 2\"\nshow\n" +
            "click " + Page33 + "MainLottery/UpGift\"\nwait 30\nclick " + Page33 + "MainView/Scroll View/Viewport/Content/Item/price\"\nwait 30\n" +
            "click " + D + "_D_Activity/__BtnClose\nwait 10\n" +
            // G59 rankings: galaxy tab, a commander; G65 the ranking's help, paged back
            "click " + More + "Button_Rank\nuntil " + D + "_D_Rank/Tab_01/ScrollView_1/Viewport/Content/Item/Busy\nclick " + D + "_D_Rank/Btn_Tab2\nuntil " + D + "_D_Rank/Tab_02/ScrollView_2/Viewport/Content/Item/Busy\nshow\n" +
            "click " + D + "_D_Rank/Tab_02/ScrollView_2/Viewport/Content/Item/Busy\nuntil " + D + "_D_CheckPlayerInfo/GameObject/Text/_txtName\nuntil 战力:\nshow\nclick " + D + "_D_CheckPlayerInfo/__BtnClose\nwait 10\n" +
            "click " + D + "_D_Rank/__BtnHelp\nuntil " + D + "_D_Top_HelpDesc/introduce/Title\nshow\nclick " + D + "_D_Top_HelpDesc/introduce/ButtonLeft\nwait 5\nshow\n" + string.Concat(System.Linq.Enumerable.Repeat("click " + D + "_D_Top_HelpDesc/introduce/ButtonLeft\nwait 5\n", 4)) + "show\n" +
            "@paid\nuntil 星空商人礼包\nshow\nclick " + D + "_D_OnGiftBag/Main_01/Button\nwait 30\n" +
            "@state\n", at =>
            {
                // p is declared outside the lock so that MarkPaid, called after the lock is
                // released, can use its Uid.
                PlayerState p;
                lock (RunB.Server.World.Lock)
                {
                    p = P(RunB, "events_b");
                    if (at == "tickets")
                    {
                        p.AddItem(30008, 3);
                        RunB.Server.World.Rules["act2029_settle"] = 0;   // the week's power rank is settled
                        // Ticket prizes are replaced with item 1 worth 1000, so one draw moves the
                        // remaining count from 3 to exactly 2.
                        var board = RunB.Server.World.Rules["lottery"];   // no ticket among the prizes: a draw leaves exactly one ticket fewer
                        for (int i = 0; i < board.Count; i++) if (J.I(board[i][0]) == 30008) board[i] = J.Arr(1, 1000);
                    }
                    else if (at == "built")   // a faction construction while the task page is open
                    {
                        p.Res["num_metal"] = 100000L; p.Res["num_crystal"] = 100000L;
                        // The construction is made directly on the server while the client has the
                        // task page open. The transcript must then show 1/1 without the page being
                        // reopened.
                        RunB.Server.Rpc.Get("doStateBuild")(p, J.Arr());
                    }
                    else if (at == "paid")
                    {
                        // Captured before the paying-platform order below, so it shows only what
                        // the local platform's attempt left. The ?. gives null when there is no
                        // orders section.
                        Orders = J.F(p.D, "orders")?.ToJson();   // what the local platform's buy left behind
                        // An order on a paying platform creates the unpaid order for product 40102
                        // that MarkPaid then settles.
                        RunB.Server.Rpc.Get("buyActShopGift")(p, J.Arr("googleplay", 3000, 1));   // an order made on a paying platform
                    }
                }
                // The payment report runs outside the lock, after the hook has released it.
                if (at == "paid") RunB.Server.MarkPaid(p.Uid, 40102);   // the test's own payment report
            });

        // G58 the own galaxy: NPC planets by name, other players shown, help, the locked universe; G66 the battle guide on entering the world at level 6
        const string Map = "Galaxy/Star_map/";
        // The lv hook raises the level to 6 before the account loads, so entering the world starts
        // the battle guide.
        C = RunC.Run(string.Format(PlayerRun.NewAccount, "events_c").Replace(Confirm, "@lv\n" + Confirm) +
            "click Loading/pfb_MainMenuBottom/CanvasHigher/ButtonWorld\nuntil 欢迎来到星际战场\nshow\n" +
            "click Dialogs/_D_NoviceBoot/Btn_Next\nuntil 占领星球可以为势力带来资源\nclick Dialogs/_D_NoviceBoot/Btn_Next\nuntil 派出舰队前\n" +
            "click Dialogs/_D_NoviceBoot/Btn_Next\nuntil 祝你旗开得胜\nclick Dialogs/_D_NoviceBoot/Btn_Next\nwait 30\nshow\n" +
            "click World/WorldWithoutCamera/pfb_WorldMainMenu/_btnWorldMap\nuntil 天狼星\nclick " + Map + "_btn_ShowPlayer\nwait 100\nshow\n" +
            "click " + Map + "_btn_UniverseUnlock\nwait 10\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\nclick " + Map + "_btn_Help\nuntil " + D + "_D_Top_HelpDesc/introduce/Title\nshow\n" +
            // map step 50 (push 2035) opens the universe: its sector picker, sector 7 picked and entered with a second tap
            "@step\nclick " + D + "_D_Top_HelpDesc/__BtnClose\nclick " + Map + "_btn_Close\nuntil World/WorldWithoutCamera/pfb_WorldMainMenu/_btnWorldMap\nwait 30\n" +
            "click World/WorldWithoutCamera/pfb_WorldMainMenu/_btnWorldMap\nuntil " + Map + "_btn_Universe\nclick " + Map + "_btn_Universe\nuntil " + D + "_D_Galaxy/_galaxyRoot/Area7\nshow\n" +
            "click " + D + "_D_Galaxy/_galaxyRoot/Area7\nfind 7星区\nclick " + D + "_D_Galaxy/_galaxyRoot/Area7\nwait 30\nshow\n" +
            "@state\n", at =>
            {
                lock (RunC.Server.World.Lock)
                {
                    if (at == "lv") P(RunC, "events_c").Info["ulevel"] = 6;   // icon 32 (the battle guide) opens at level 6
                    // Kit.Sec fetches the map section, creating an empty object if it is absent,
                    // and step 50 is stored before the push announces it.
                    if (at == "step") Kit.Sec(P(RunC, "events_c"), "map", () => J.Obj())["step"] = 50;
                }
                // The push carries the new step as its payload.
                if (at == "step") RunC.Server.Push(P(RunC, "events_c").Uid, 2035, "50");
            });
    }

    /// <summary>
    /// Disposes all three runs together once the test class finishes.
    /// </summary>
    public void Dispose() { RunA.Dispose(); RunB.Dispose(); RunC.Dispose(); }
}

/// <summary>
/// xUnit runs the fixture's three scripts once for the class, and each fact here only reads their
/// transcripts and snapshots.
/// </summary>
public class GalaxyEventsJobsPlayerTests : IClassFixture<EventsRunFixture>
{
    readonly EventsRunFixture _f;
    public GalaxyEventsJobsPlayerTests(EventsRunFixture f) => _f = f;

    [Fact]
    public void G62_the_knocked_out_base_gets_its_compensation_once()
    {
        Assert.Contains("TittleText \"基地重建\"", _f.A);
        Assert.Contains("content/ScrollView/Viewport/Content/Item[1]/Text \"1,500\"", _f.A);
        Assert.Contains("HintReward(Clone)", _f.A);
        // The snapshot taken at the end of run A shows the compensation cleared after the claim.
        Assert.Equal("", J.S(_f.Rebuild, "reward"));
    }

    [Fact]
    public void G61_the_daily_reward_is_claimed_and_the_button_goes_off()
    {
        Assert.Contains("_Mall_003/TextLeft \"今日剩余次数: 0\"", _f.A);
        Assert.Contains("_Mall_003/BtnGet [Button disabled]", _f.A);
        Assert.Contains("Text_Name \"氪晶\"", _f.A);
    }

    [Fact]
    public void G64_paste_of_an_empty_clipboard_keeps_the_text_an_unknown_code_is_refused_a_known_one_pays()
    {
        Assert.Contains("Dialogs/_D_Cdkey/Input_Field [Input \"nope\"]", _f.A);
        Assert.Contains("[alert] AlertRoot/AlertOK(Clone): 兑换码无效", _f.A);
        Assert.Contains("\"x3\"", _f.A);
        // The items snapshot holds exactly the three tickets from the code. The failed unknown
        // code added nothing.
        Assert.Equal(3, J.I(J.Find(_f.Items, "itemid", 30008), "count"));
    }

    [Fact]
    public void G63_settings_switch_sound_and_a_push_open_the_links_and_log_out_to_the_login_screen()
    {
        Assert.Contains("\"_gs_sound\"", _f.Prefs);
        // The pattern accepts the value saved either as the number 0 or as the string "0".
        Assert.Matches("\"_gs_sound\"\\s*:\\s*\"?0", _f.Prefs);
        Assert.Equal(0, J.I(_f.AppPush, "night"));
        Assert.Equal(1, J.I(_f.AppPush, "spy_by"));
        Assert.Contains("Content/Night/Switch/Off", _f.A);
        Assert.Contains("[OpenURL] http://www.studio.example/company/policy.html", _f.A);
        Assert.Contains("[OpenURL] http://www.studio.example/company/terms.html", _f.A);
        // Only the text after the last click on Content/12 is searched, so the login button must
        // appear after signing out. If that click is absent, LastIndexOf gives -1 and Substring
        // throws.
        Assert.Contains("pfb_LocalAccount(Clone)/_btnLogin [Button]", _f.A.Substring(_f.A.LastIndexOf("Content/12")));   // signed out
        Assert.DoesNotContain("[exception]", _f.A);
    }

    [Fact]
    public void G60_events_tasks_power_rank_lottery_and_an_unpaid_gift_on_the_local_platform()
    {
        Assert.Contains("Tabs/Viewport/Content/Item[3]/Text \"星空商人\"", _f.B);
        Assert.Contains("TextProgress \"0/1\"", _f.B);                         // 2019: not done yet
        Assert.Contains("Item/BtnGet [Button disabled]", _f.B);
        Assert.Contains("MainView/Me/reward \"3档\"", _f.B);                   // rank 5 is tier 3
        Assert.Contains("Text_Name \"氪晶\"", _f.B);                           // tier 3 paid
        Assert.Contains("MainLottery/left_times \"抽奖剩余次数: 2\"", _f.B);  // one ticket spent
        Assert.Contains("MainLottery/reward_title \"恭喜您，获得\"", _f.B);
        Assert.Contains("[alert] AlertRoot/AlertYesNo(Clone): local平台无法购买", _f.B);
        // With no orders section, Orders is null. An empty list serialises as [].
        Assert.True(_f.Orders == null || _f.Orders == "[]");                  // no order from the local platform
        Assert.Contains("_D_OnGiftBag/Main_01/Text_Title \"星空商人礼包\"", _f.B);   // a paid order (the test's report) pops the gift up
        Assert.Matches("_D_OnGiftBag/Main_01/Scroll View/.*\"x300\"", _f.B);
        Assert.DoesNotContain("[exception]", _f.B);
    }

    [Fact]
    public void G60_a_task_shows_its_progress_when_it_is_done_push_2043()
    {
        Assert.Contains("TextProgress  \"1/1\"", _f.B);   // the open task page refetched the activity
    }

    [Fact]
    public void G59_rankings_show_the_galaxy_list_and_a_commander()
    {
        Assert.Contains("Tab_02/ScrollView_2/Viewport/Content/Item/Busy/Player \"Vega\"", _f.B);
        Assert.Contains("Dialogs/_D_Rank/Text_RankNum2 \"5\"", _f.B);
        Assert.Contains("_D_CheckPlayerInfo/GameObject/Text/_txtPower \"战力:4300\"", _f.B);
    }

    [Fact]
    public void G65_help_shows_the_dialog_topic_and_pages_back()
    {
        Assert.Contains("_D_Top_HelpDesc/introduce/Title \"世界排行\"", _f.B);
        Assert.Contains("_D_Top_HelpDesc/introduce/ButtonLeft [Button] \"邮件\"", _f.B);   // the topic before
        Assert.Contains("_D_Top_HelpDesc/introduce/Title \"邮件\"", _f.B);
        Assert.Contains("_D_Top_HelpDesc/introduce/Title \"官职\"", _f.B);                  // four more back
        Assert.Contains("view/Text \"\\n\\n帝国的官员可获得额外加成。\"", _f.B);       // the office topic names the player's faction
        Assert.Contains("_D_Top_HelpDesc/introduce/ButtonRight [Button] \"荣誉排行\"", _f.B);
    }

    [Fact]
    public void G58_the_galaxy_map_names_the_npc_planets_and_refuses_the_locked_universe()
    {
        Assert.Contains("Galaxy/Star_map/Text_Galaxy \"6星区\"", _f.C);
        foreach (var name in new[] { "天狼星", "织女星", "北落师门", "参宿四" }) Assert.Contains("_txtName \"" + name + "\"", _f.C);
        Assert.Contains("Galaxy/Star_map/_btn_UnShowPlayer [Button]", _f.C);   // other players shown
        Assert.Contains("[alert] AlertRoot/AlertOK(Clone): 攻占6星区后开启宇宙!", _f.C);
        Assert.Contains("_D_Top_HelpDesc/introduce/Title \"星图\"", _f.C);
        // step 50: the universe's sector picker opens on the own sector; a tap picks sector 7, a second tap enters it
        Assert.Contains("Dialogs/_D_Galaxy/_txtGalaxy \"6星区\"", _f.C);
        Assert.Contains("Dialogs/_D_Galaxy/_galaxyRoot/Area24 [Button]", _f.C);
        Assert.Contains("Dialogs/_D_Galaxy/_tagTxtLeft  \"7星区\"", _f.C);
        // Keeps only the transcript from its last screen frame on, so the map must end on sector 7
        // with the sector picker closed.
        var last = _f.C.Substring(_f.C.LastIndexOf("[screen] frame", StringComparison.Ordinal));
        Assert.Contains("Galaxy/Star_map/Text_Galaxy \"7星区\"", last);
        Assert.DoesNotContain("Dialogs/_D_Galaxy", last);
        Assert.DoesNotContain("click failed", _f.C);
    }

    [Fact]
    public void G66_the_novice_guide_speaks_its_four_lines_in_order()
    {
        // a > 0 requires the first line to be found. The chained comparisons require each later
        // line to appear after the one before it.
        int a = _f.C.IndexOf("欢迎来到星际战场"), b = _f.C.IndexOf("占领星球可以为势力带来资源"), c = _f.C.IndexOf("祝你旗开得胜");
        Assert.True(a > 0 && a < b && b < c, "guide lines in order");
        Assert.Contains("Text_Title \"向导\"", _f.C);
        // Reads run C's preferences file, where the client records that the battle guide was
        // shown.
        Assert.Contains("\"DisplayBattleGuide", System.IO.File.ReadAllText(System.IO.Path.Combine(_f.RunC.Data, "persistent", "PlayerPrefs.json")));
    }
}
