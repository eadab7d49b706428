/*
 * Tests the faction job handlers against the p16.sql rows, then replays two full client sessions
 * against the server. FactionJobsTests calls handlers by name through Call and checks the reply's
 * code (1 on success, 100 when refused in these tests) or its error text, along with state changed
 * in _p. FactionRun.Start seeds an account on the server under the world lock before the client
 * logs in. Each fixture runs one scripted session of click, until, type, wait, show and find steps
 * with @ hooks, and snapshots server state under the lock when a hook fires. The RunTests classes
 * then match lines of that session's output with Has, or check the snapshots.
 */
using System;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The faction jobs G33-G43. Rules and error paths, through the server's handlers and the p16.sql rows.
public class FactionJobsTests : ServerRules
{
    public FactionJobsTests() : base("faction-rules")
    {
        Jobs_Faction.Members(_p);   // the world (factions, commanders) comes up before the first call
    }

    /// <summary>
    /// Resources are stored as longs, so they are read with J.L.
    /// </summary>
    long Res(string key) => J.L(_p.Res, key);

    [Fact]
    public void Construction_costs_by_build_count_gives_exp_and_honour_and_stops_at_eleven()
    {
        // A million of each resource keeps cost from ever causing a refusal in this test.
        _p.Res["num_metal"] = 1000000L; _p.Res["num_crystal"] = 1000000L; _p.Res["num_energy"] = 1000000L;
        var first = Call("doStateBuild");   // cfg_state_build lv 1 times 1: free, exp 100, face 10
        Assert.Equal(1, Code(first));
        // The free first build replies with an empty need_items string.
        Assert.Equal("", (string)first[1]["need_items"]);
        Assert.Equal(10, J.I(_p.Info, "uface"));
        Assert.Equal(1000000L, Res("num_metal"));
        var second = Call("doStateBuild");   // times 2: 1000 metal + 1000 crystal, exp 120
        Assert.Equal(1000000L - 1000, Res("num_metal"));
        // 220 is the first build's 100 plus the second's 120.
        Assert.Equal(220, J.I(second[1], "state_exp"));
        Call("doStateBuild");   // times 3 falls back to the times 2 row
        Assert.Equal(1000000L - 2000, Res("num_crystal"));
        // Eight more builds, for eleven in all, each succeed.
        for (int i = 4; i <= 11; i++) Assert.Equal(1, Code(Call("doStateBuild")));
        // builds 1-8 at level 1: 100+120*2+150*3+200*2 = 1190 exp, level 2 at 1000 (cfg_lv_state); builds 9-11 use level 2's rows: 190+400+600+600
        var f = Jobs_Faction.Faction(_p);
        Assert.Equal(2, J.I(f, "state_lv"));
        // The 190 exp left over after reaching 1000 at level 2 is kept, and builds 9 to 11 add to
        // it.
        Assert.Equal(1790, J.I(f, "state_exp"));
        var full = Call("doStateBuild");
        Assert.Equal("今日建设次数已满", Text(full));
        // The refused twelfth call leaves the day's count at 11.
        Assert.Equal(11, J.I(_p["daily_action"], "state_build"));
    }

    [Fact]
    public void Construction_without_the_resources_is_refused_and_takes_nothing()
    {
        Call("doStateBuild");
        _p.Res["num_metal"] = 500L;
        var r = Call("doStateBuild");
        // With 500 metal the second build's 1000 cannot be paid, so it is refused with code 100
        // and neither metal nor the day's count changes.
        Assert.Equal(100, Code(r));
        Assert.Equal(500L, Res("num_metal"));
        Assert.Equal(1, J.I(_p["daily_action"], "state_build"));
    }

    [Fact]
    public void Faction_mission_reward_goes_to_the_warehouse_until_full_and_is_drawn_out()
    {
        var missions = Call("getUserStateMission")[1]["state_mission"];
        // The player has three faction missions.
        Assert.Equal(3, missions.Count);
        Assert.Equal("任务尚未完成", Text(Call("getStateMissionReward", 1)));
        Call("doStateBuild");   // mission 1 counts the day's constructions
        var r = Call("getStateMissionReward", 1);
        Assert.Equal(1, Code(r));
        var store = Call("getStateStoreInfo")[1]["store_info"];
        Assert.Equal(5000L, J.L(store, "store_metal"));
        // The player's metal stays at its starting 20000 until the store is drawn, which adds the
        // 5000.
        Assert.Equal(20000L, Res("num_metal"));   // resources go to the store, not to the player
        Assert.Equal("奖励已领取", Text(Call("getStateMissionReward", 1)));
        var drawn = Call("drawResourceFromStateStore");
        Assert.Equal(5000, J.I(drawn[1], "add_metal"));
        Assert.Equal(25000L, Res("num_metal"));
        // Drawing empties the store, so a second draw is refused.
        Assert.Equal("势力仓库是空的", Text(Call("drawResourceFromStateStore")));
        // a store at the faction level's cap (cfg_lv_state lv 1: 100000) takes no more
        for (int i = 0; i < 4; i++) Call("doStateBuild");
        // The store is set exactly to the level 1 cap, so a store at the cap already counts as
        // full.
        _p["state_store"]["store_info"]["store_metal"] = 100000L;
        Assert.Equal("势力仓库已满，无法领取势力任务奖励", Text(Call("getStateMissionReward", 3)));
    }

    [Fact]
    public void Weekly_step_rewards_need_the_count_once_each_and_ranks_sort_by_count()
    {
        Assert.Equal("未达到领取条件", Text(Call("getStateRankReward", 3, 301)));   // step 1 of type 3 needs 5 builds
        for (int i = 0; i < 5; i++) Call("doStateBuild");
        var got = Call("getStateRankReward", 3, 301);
        // The reply's payload is the reward string itself.
        Assert.Equal("10|20", (string)got[1]);
        Assert.Equal("奖励已领取", Text(Call("getStateRankReward", 3, 301)));
        Assert.Equal("未达到领取条件", Text(Call("getStateRankReward", 3, 302)));
        Assert.Equal("奖励不存在", Text(Call("getStateRankReward", 3, 305)));
        // A second player in the faction with 9 weekly builds comes before this player's 5,
        // putting this player second.
        var other = _world.Login("faction-rules-2", "pw", out _);
        Jobs_Faction.Week(other)["build"] = 9;
        var info = Call("getStateRankInfo")[1];
        Assert.Equal(other.Uid, J.I(info["build"][0], "uid"));
        Assert.Equal(2, J.I(info["me_build_rank"], "rank"));
        Assert.Equal(5, J.I(info["me_build_rank"], "count"));
        Assert.Equal(301, J.I(info["got_reward"][0], "id"));
        Assert.Equal("10|300", (string)info["cfg_state_rank_reward"][0]["reward"]);   // rank 1's band
    }

    [Fact]
    public void Promotion_takes_the_honour_of_the_next_rank_and_ends_at_the_top()
    {
        _p.Info["uface"] = 999;
        // 999 honour is one short of the 1000 needed, so the promotion is refused.
        Assert.Equal(100, Code(Call("officeLvUp")));   // cfg_lv_office 1 needs 1000
        _p.Info["uface"] = 3500;
        // 3500 minus 1000 leaves 2500; the next rank then costs 2000, leaving 500.
        Assert.Equal(1, Code(Call("officeLvUp")));
        Assert.Equal(1, J.I(_p.Info, "uoffice_lv"));
        Assert.Equal(2500, J.I(_p.Info, "uface"));
        Assert.Equal(1, Code(Call("officeLvUp")));
        Assert.Equal(500, J.I(_p.Info, "uface"));
        // Rank 3 is set directly as the highest rank, so even 100000 honour is refused.
        _p.Info["uoffice_lv"] = 3;
        _p.Info["uface"] = 100000;
        Assert.Equal("已达到最高军衔", Text(Call("officeLvUp")));
    }

    [Fact]
    public void Throne_seat_mission_counts_faction_kills_then_asks_the_commander_level_and_opens_the_seat()
    {
        var m = Call("getThroneHallMissionInfo")[1];
        Assert.Equal(1, J.I(m, "tid"));
        // Before openThroneHallMission, doThroneHallMission is refused because the mission is in
        // the wrong phase.
        Assert.Equal("任务阶段不符", Text(Call("doThroneHallMission", 1)));
        Assert.Equal(1, Code(Call("openThroneHallMission", 1)));
        Assert.Equal("任务尚未完成", Text(Call("doThroneHallMission", 1)));
        var mate = _world.Login("faction-rules-3", "pw", out _);   // a kill by anyone of the faction counts (cfg_thronehall 1: 3 monsters)
        for (int i = 0; i < 3; i++) Jobs_Faction.MonsterKilled(mate);
        Assert.Equal(1, Code(Call("doThroneHallMission", 1)));
        // step 2: cfg_throne_commander lv 0 asks commander level 20 for seat type 1 param 3
        Assert.Equal("任务尚未完成", Text(Call("finishThroneHallMission", 1)));
        // Before step 2 is finished, only one mine seat is open.
        Assert.Single(Call("getAllShipsForMine")[1]["all_gatherships"]);
        _p.Info["ulevel"] = 20;
        var done = Call("finishThroneHallMission", 1);
        Assert.Equal(2, J.I(done[1], "tid"));
        var seats = Call("getAllShipsForMine")[1]["all_gatherships"];
        Assert.Equal(new[] { 1, 3 }, J.Items(seats).Select(s => J.I(s, "index_pos")).ToArray());
    }

    [Fact]
    public void Defense_center_seats_take_one_free_ship_each_and_repair_costs_the_missing_percent()
    {
        var seats = Call("getAllShipsForShied")[1]["shieldships"];
        Assert.Single(seats);
        Assert.Equal(1, J.I(seats[0], "index_pos"));
        var ship = J.Items(_p["ships"]).First();
        int id = J.I(ship, "ship_id");
        Assert.Equal("该舰位尚未解锁", Text(Call("pickShipUpForShied", 2, id)));
        Assert.Equal(1, Code(Call("pickShipUpForShied", 1, id)));
        Assert.Equal("该舰位已有战舰", Text(Call("pickShipUpForShied", 1, id)));
        ship["hp_max"] = 1000;
        // 730 soldiers against an hp_max of 1000 leaves 27% missing.
        J.Find(_p["shield_ships"], "index_pos", 1)["soldier"] = 730;
        int gold = J.I(_p.Info, "ugold");
        var r = Call("goldRepairShipInShied", 1);
        Assert.Equal(27, J.I(r[1], "cost_gold"));   // ceil((1000-730)*100/1000)
        Assert.Equal(gold - 27, J.I(_p.Info, "ugold"));
        // Once repaired to full, the seat is refused a second repair.
        Assert.Equal("战舰不需要修理", Text(Call("goldRepairShipInShied", 1)));
        Assert.Equal(1, Code(Call("takeShipDownForShied", 1)));
        Assert.Equal("该舰位没有战舰", Text(Call("takeShipDownForShied", 1)));
    }

    [Fact]
    public void Pioneer_missions_count_the_week_and_pay_once()
    {
        var list = Call("getStateSlxfInfo")[1]["slxf_mission"];
        Assert.Equal(4, list.Count);
        // Each pioneer mission's end time is in the future.
        Assert.True(J.L(list[0], "end_ts") > J.Now);
        Assert.Equal("任务尚未完成", Text(Call("getStateSlxfReward", 2)));
        for (int i = 0; i < 3; i++) Call("doStateBuild");   // cfg_slxf 2: 3 constructions this week
        long metal = Res("num_metal");
        var r = Call("getStateSlxfReward", 2);
        Assert.Equal(1, Code(r));
        // Unlike faction missions, the pioneer reward goes straight to the player's metal, not to
        // the store.
        Assert.Equal(metal + 20000, Res("num_metal"));
        Assert.Equal("奖励已领取", Text(Call("getStateSlxfReward", 2)));
    }

    [Fact]
    public void Only_the_commander_changes_a_nonempty_notice_and_the_top_honour_is_elected()
    {
        // Text of only spaces counts as empty.
        Assert.Equal("公告不能为空", Text(Call("changeStateDesc", "  ")));
        Assert.Equal("只有势力指挥官可以修改公告", Text(Call("changeStateDesc", "hello")));
        _p.Info["uchief"] = 1;
        Assert.Equal(1, Code(Call("changeStateDesc", "hello")));
        Assert.Equal("hello", (string)Call("getStateInfo")[1]["state_desc"]);
        // Election step 3 makes the election read honour, so 99999 puts this player first.
        _world.Rules["election_step"] = 3;
        _p.Info["uface"] = 99999;
        var e = Call("getElectionInfo")[1];
        Assert.Equal(_p.Uid, J.I(e["elec_list"][0], "uid"));
        Assert.Equal(_p.Info["uname"].ToString(), (string)Call("getStateInfo")[1]["auth_name"]);
        // The commander before the election loses the uchief flag.
        Assert.Equal(0, J.I(_world.Players.First(o => J.S(o.Info, "uname") == "Vega").Info, "uchief"));
    }
}

// Player runs: an account made on the server before it logs in (commander level 45, the star meeting at level 3), so it skips the opening.
public static class FactionRun
{
    /// <summary>
    /// D prefixes dialog paths and M the main menu buttons in the scripts below.
    /// </summary>
    public const string D = "Dialogs/", M = "Loading/pfb_MainMenuBottom/Canvas/Menu/Button_Root_Main/";

    public static PlayerRun Start(string account, Action<PlayerState> seed)
    {
        var run = new PlayerRun();
        // Seeding takes the world lock because the server runs alongside the test.
        lock (run.Server.World.Lock)
        {
            run.Server.World.Rules["election_step"] = 1;   // sign-up, whatever the weekday (Sunday's count would make Vega the only commander)
            var p = run.Server.World.Login(account, "pw", out _);
            p.Info["ulevel"] = 45;
            p.Info["uface"] = 2500;
            // The building at position 26 is unlocked at level 3; the star meeting script opens it
            // later.
            J.Find(p["buildings"], "building_pos", 26)["building_level"] = 3;
            J.Find(p["buildings"], "building_pos", 26)["is_unlock"] = 1;
            // The seed runs after the defaults, so a fixture can change anything set above.
            seed?.Invoke(p);
        }
        return run;
    }
}

// One run through the faction hub: notice, construction, missions and warehouse, rankings, officials, promotion, planets, pioneer missions (G33-G40).
public class FactionHubFixture : RunFixture
{
    /// <summary>
    /// Copies of server state taken at the end of the session, read by the tests.
    /// </summary>
    public JsonData Player, Store, Faction, Daily, Slxf;

    public FactionHubFixture() : base(FactionRun.Start("fac_a", p => p.Info["uchief"] = 1))
    {
        const string D = FactionRun.D, M = FactionRun.M;
        // The first type step has nothing after the path, so it sends an empty notice and the
        // refusal alert is closed before the real notice is typed. The script then builds three
        // times, collects and draws a mission reward, opens ranks and officials, promotes, offers
        // a planet lordship and claims a pioneer reward, and ends with @state.
        Output = Run.Run(string.Format(PlayerRun.SignIn, "fac_a") +
            "click " + M + "Button_State\nuntil " + D + "_D_Country/Notice/TextDesc\nuntil 我的排名：\nuntil [总司令]\nshow\n" +
            "click " + D + "_D_Country/Notice/Button\nuntil " + D + "_D_ChangeNotice/Button/Btn_send\n" +
            "type " + D + "_D_ChangeNotice/InputField \nclick " + D + "_D_ChangeNotice/Button/Btn_send\nwait 5\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "type " + D + "_D_ChangeNotice/InputField 周五集结进攻\nclick " + D + "_D_ChangeNotice/Button/Btn_send\nuntil 公告已成功修改\nfind 周五集结\n" +
            "click " + D + "_D_Country/Button/BtnBuild\nuntil " + D + "_D_Top_CountryBuild/Main_01/Btn/BtnBuild\n" +
            "click " + D + "_D_Top_CountryBuild/Main_01/Btn/BtnBuild\nuntil 帝国经验+100\nfind 帝国经验+100\nclick " + D + "_D_Top_CountryBuild/Main_01/Btn/BtnBuild\nuntil 帝国经验+120\nclick " + D + "_D_Top_CountryBuild/Main_01/Btn/BtnBuild\nuntil 个人功勋x15\n" +
            "show\nclick " + D + "_D_Top_CountryBuild/__BtnClose\n" +
            "click " + D + "_D_Country/Button/BtnStateMission\nuntil 完成5次势力建设\n" +
            "wait 45\nuntil \"" + D + "_D_StateMission/Tab_01/Scroll View/Viewport/Content/Item/Busy/ButtonGet\"\nclick " + D + "_D_StateMission/Tab_01/Scroll View/Viewport/Content/Item/Busy/ButtonGet\nwait 2s\nuntil 资源已存入势力仓库\nuntil 5000/100000\nfind /100000\n" +
            "click " + D + "_D_StateMission/Tab_01/Banner/Button\nclick AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\nuntil =0/100000\nfind /100000\nclick " + D + "_D_StateMission/__BtnClose\n" +
            "click " + D + "_D_Country/Button/BtnRankList\nuntil " + D + "_D_Top_Country_Rank/UserInfo3/Count\nuntil \"当前次数: 3次\"\nfind 当前\nclick " + D + "_D_Top_Country_Rank/__BtnClose\n" +
            "click " + D + "_D_Country/Button/BtnOffice\nuntil " + D + "_D_Top_Country_Official/Tab_01/TextStep\nuntil \"" + D + "_D_Top_Country_Official/Tab_01/Scroll View/Viewport/Content/Item(Clone)[2]/Count\"\nshow\nclick " + D + "_D_Top_Country_Official/__BtnClose\n" +
            "click " + D + "_D_Country/UserInf/Button\nuntil " + D + "_Dialog_MilitaryRank/ScaleRoot/Button\nclick " + D + "_Dialog_MilitaryRank/ScaleRoot/Button\nuntil 恭喜指挥官提升\nfind 军衔\nclick " + D + "_Dialog_MilitaryRank/__BtnClose\n" +
            "click " + D + "_D_Country/Button/BtnPlanets\nuntil " + D + "_D_StatePlanets/Content/List_01(Clone)/TextName\nwait 10\nfind 所属\nuntil " + D + "_D_StatePlanets/Content/List_01(Clone)/Btn_BeLord\nclick " + D + "_D_StatePlanets/Content/List_01(Clone)/Btn_BeLord\nuntil 领主候选人\nshow\nclick " + D + "_D_Top_BeNpcPlanetLord/_btnBelord\nuntil AlertRoot/AlertYesNo(Clone)\nfind 领主\nclick " + D + "_D_StatePlanets/__BtnClose\nclick " + D + "_D_Country/__BtnClose\n" +
            "click Loading/QuickButtonSwitch/_QuickButtons/List/SlxfButton\nuntil " + D + "_D_ForcePioneer/Main/ScrollRect2/Viewport/Content/Item/GetBtn\n" +
            "click " + D + "_D_ForcePioneer/Main/ScrollRect2/Viewport/Content/Item/GetBtn\nwait 30\nshow\n" +
            "@state\n", _ =>
            {
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("fac_a");
                    // Waits for the pioneer reward flag, since the claim may still be in flight
                    // when @state arrives.
                    PlayerRun.Until(Run.Server.World, () => J.I(J.Find(p["slxf_week"], "tid", 2), "get_reward") == 1);   // the reward's reply may be on its way
                    // Round-tripping through ToJson and Parse gives copies that later server
                    // changes cannot alter.
                    Player = J.Parse(p.Info.ToJson()); Store = J.Parse(p["state_store"].ToJson()); Faction = J.Parse(Jobs_Faction.Faction(p).ToJson());
                    Daily = J.Parse(p["daily_action"].ToJson()); Slxf = J.Parse(p["slxf_week"].ToJson());
                }
            });
    }
}

public class FactionHubPlayerTests : RunTests<FactionHubFixture>
{
    public FactionHubPlayerTests(FactionHubFixture f) : base(f) { }

    [Fact]
    public void G33_the_hub_shows_the_faction_and_the_commander_changes_the_notice_but_not_to_nothing()
    {
        Has(PlayerRun.InCity);
        Has("_D_Country/UserInf/Text_Rank \"我的排名：<Color=#FFFFFFFF>3</Color>\"");   // faction 1 (Lv.1, 0 exp) behind 2 (Lv.2) and 3 (100 exp)
        Has("_D_Country/Notice/Leader \"[总司令]<Color=#00FFCCFF>Vega</Color>\"");
        Has("[alert] AlertRoot/AlertOK(Clone): 公告不能为空");
        Has("公告已成功修改");
        Has("_D_Country/Notice/TextDesc [Input \"周五集结进攻\"]");
        Assert.Equal("周五集结进攻", (string)_f.Faction["state_desc"]);
    }

    [Fact]
    public void G34_each_construction_takes_its_row_cost_and_gives_exp_and_honour()
    {
        // The optional index matches when several hint clones are on screen at once.
        Assert.Matches(@"MessageRoot/HintWithBg\(Clone\)(\[\d+\])?/Text  ""帝国经验\+100""", _f.Output);
        Has("_D_Top_CountryBuild/Main_01/Btn/Text/Left \"8\"");
        Has("_D_Top_CountryBuild/Main_01/Icon/Exp \"340\"");   // 100 + 120 + 120
        Has("A01/Ms/Prize \"<Color=#FFCC00FF>帝国经验x150</Color> <Color=#00CCFFFF>个人功勋x15</Color>\"");   // the 4th build's row
        // Three constructions were made during the session.
        Assert.Equal(3, J.I(_f.Daily, "state_build"));
    }

    [Fact]
    public void G35_a_finished_mission_fills_the_warehouse_which_is_drawn_out()
    {
        Has("Banner/SliderMetal/Text  \"5000/100000\"");
        Has("Banner/SliderMetal/Text  \"0/100000\"");
        Assert.Equal(0, J.I(_f.Store["store_info"], "store_metal"));
    }

    [Fact]
    public void G36_the_weekly_build_count_ranks_the_player_first()
    {
        Has("_D_Top_Country_Rank/UserInfo3/Count  \"当前次数: 3次\"");
        Has("_D_Top_Country_Rank/UserInfo3/Rank  \"当前排名: 1\"");
        Has("_D_Top_Country_Rank/UserInfo1/Count  \"当前次数: 0次\"");
    }

    [Fact]
    public void G37_the_election_lists_the_faction_by_honour()
    {
        Has("Content/Item(Clone)/Name \"Vega\"");
        Has("Content/Item(Clone)[1]/Name \"fac_a\"");
        Has("Content/Item(Clone)[1]/Count \"2534\"");   // 2500 + 10 + 12 + 12 from the constructions (the 3rd uses the 2nd row)
    }

    [Fact]
    public void G38_promotion_pays_the_honour_of_the_next_rank()
    {
        Has("恭喜指挥官提升到当前军衔：少尉");
        Assert.Equal(1, J.I(_f.Player, "uoffice_lv"));
        // 2534 honour minus the 1000 for the first rank leaves 1534.
        Assert.Equal(1534, J.I(_f.Player, "uface"));
    }

    [Fact]
    public void G39_the_faction_planet_list_offers_the_lordship_at_its_cost()
    {
        Has("_D_StatePlanets/Content/List_01(Clone)/TextName \"Lv.1 天狼星 [140,140]\"");
        Has("_D_Top_BeNpcPlanetLord/_txtPlanetName2 \"天狼星 领主候选人\"");
        Has("[alert] AlertRoot/AlertYesNo(Clone): 确定花费 金属x10000 晶体x10000,担任天狼星的领主么？");
    }

    [Fact]
    public void G40_a_pioneer_mission_done_this_week_pays_its_reward()
    {
        Has("ScrollRect2/Viewport/Content/Item/Title \"本周完成3次势力建设(<Color=#00ff00ff>3</Color>/3)\"");
        Has("ScrollRect2/Viewport/Content/Item[1]/Title \"本周击败5次海盗(<Color=#00ff00ff>0</Color>/5)\"");
        Has("_D_ForcePioneer/Main/GetBtn/Text \"未达成\"");   // the main mission needs 10
        Assert.Equal(1, J.I(J.Find(_f.Slxf, "tid", 2), "get_reward"));
    }
}

// One run through the star meeting: throne hall seat mission with the faction's kills, defense center guard and repair, mine bureau seats and a mine occupied from the world map (G41-G43).
public class StarMeetingFixture : RunFixture
{
    public JsonData Shield, Bureau, Meeting, Mined;

    /// <summary>
    /// The seed makes ship 101001 idle and adds a second idle ship, 102001 of type 2, with 400 of
    /// 400 hp.
    /// </summary>
    public StarMeetingFixture() : base(FactionRun.Start("fac_b", p => { var s = J.Find(p["ships"], "ship_id", 101001); s["status"] = 0; s["in_attack"] = 0; s["team_id"] = 0; p["ships"].Add(J.Obj("ship_id", 102001, "uid", p.Uid, "ship_lv", 1, "status", 0, "in_attack", 0, "team_id", 0, "type", 2,
            "qua", 2, "star_lv", 1, "cannon", 80, "shield", 40, "hp", 400, "hp_max", 400)); }))   // the starting ship idle too: one for the guard, one for the mine
    {
        // T is the throne hall mission button, clicked once for each step of the mission.
        const string D = FactionRun.D, T = "Dialogs/_D_ThroneHall/Main/Inf/Content/list (1)/Text/Mission/Btn_get";
        // The @kill, @hurt, @mine and @state hooks pause the script for the callback below. @kill
        // adds the faction kills, @hurt damages the guard before its repair, @mine records the
        // march after the metal mine is tapped, and @state takes the final snapshots.
        Output = Run.Run(string.Format(PlayerRun.SignIn, "fac_b") +
            "click City/Scene/Buildings/26/Root/Model\nuntil " + D + "_D_StarMeeting/Tab2/Button_03\n" +
            "click " + D + "_D_StarMeeting/Tab2/Button_03\nuntil 请开启舰位任务\nclick \"" + T + "\"\nuntil 本势力击杀\nwait 5\n" +
            "@kill\n" +
            "until 让我们进行下一步试炼\nclick \"" + T + "\"\nuntil 激活舰位\nwait 5\nfind 指挥官等级\nclick \"" + T + "\"\nuntil =已激活\nfind 已激活\nclick " + D + "_D_ThroneHall/__BtnClose\n" +
            "click " + D + "_D_StarMeeting/Tab2/Button_02\nuntil 王座统帅2级解锁\nclick " + D + "_D_DefenseCenter/Main/Viewport/Content/List_1/Free\n" +
            "until 总兵力\nfind 总兵力\n" +
            "click " + D + "_D_Top_ChangeFleet/Main/Main/Busy/Main_02/Viewport/Content/Item/Busy/Btn_01\nclick AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\nuntil 成功上阵\nwait 10\nshow\n" +
            "@hurt\n" +
            "click " + D + "_D_DefenseCenter/__BtnClose\nclick " + D + "_D_StarMeeting/Tab2/Button_02\nuntil 正在补兵\nclick " + D + "_D_DefenseCenter/Main/Viewport/Content/List_1/Busy/Btn_addsoldier\nwait 5\n" +
            "click AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\nuntil 400/400\nclick " + D + "_D_DefenseCenter/__BtnClose\n" +
            "click " + D + "_D_StarMeeting/Tab2/Button_01\nuntil " + D + "_D_MineManager/Main/Viewport/Content/Item/Free\nwait 5\nshow\nclick " + D + "_D_MineManager/Main/Viewport/Content/Item/Free\nuntil 更换部署战舰\nuntil " + D + "_D_Top_ChangeMineFleet/Main/Main/Busy/Main_02/Viewport/Content/Item/Busy/Btn_01\nshow\n" +
            "click " + D + "_D_Top_ChangeMineFleet/Main/Main/Busy/Main_02/Viewport/Content/Item/Busy/Btn_01\nuntil 成功部署\nuntil " + D + "_D_MineManager/Main/Viewport/Content/Item/Busy/Text_name\nshow\n" +
            "click " + D + "_D_MineManager/__BtnClose\nclick " + D + "_D_StarMeeting/__BtnClose\nclick Loading/pfb_MainMenuBottom/CanvasHigher/ButtonWorld\nuntil " + WorldScript.W + "_inputX\nwait 60\n" +
            WorldScript.Tap(147, 146, "金属矿") + "until 储量：\nclick " + D + "_D_Top_AtkMine/MainRoot/_mod_Detail/ButtonList/_btnHarvest\nuntil " + WorldScript.W + "_inputX\nwait 10\n@mine\n" +
            WorldScript.Tap(160, 142, "晶体矿") + "until 储量：\nclick " + D + "_D_Top_AtkMine/MainRoot/_mod_Detail/ButtonList/_btnHarvest\nuntil 未选择出征战舰\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\nclick " + D + "_D_Top_AtkMine/__BtnClose\n" +
            "click Loading/pfb_MainMenuBottom/CanvasHigher/ButtonBase\n" + PlayerRun.CityReached + "wait 30\nclick City/Scene/Buildings/26/Root/Model\nuntil " + D + "_D_StarMeeting/Tab2/Button_01\nclick " + D + "_D_StarMeeting/Tab2/Button_01\nuntil " + D + "_D_MineManager/Main/Viewport/Content/Item/Busy/Btn_exchange\nshow\nclick " + D + "_D_MineManager/Main/Viewport/Content/Item/Busy/Btn_exchange\nuntil 该战舰正在采矿中\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\nwait 2s\nshow\n" +
            "@state\n", cmd =>
            {
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("fac_b");
                    // Three kills by another player of the faction are enough for the seat
                    // mission's first step.
                    if (cmd == "kill") { var mate = Run.Server.World.Players.First(o => J.S(o.Info, "uname") == "Orion"); for (int i = 0; i < 3; i++) Jobs_Faction.MonsterKilled(mate); }
                    // Waits until the player has a fleet on the map before taking the snapshot.
                    if (cmd == "mine") { PlayerRun.Until(Run.Server.World, () => J.Items(Globe.Fleets(p)).Any()); Mined = WorldSetup.Snap(Globe.Fleets(p)); }   // the seat's ship on its way to the metal mine
                    if (cmd == "hurt") J.Find(p["shield_ships"], "index_pos", 1)["soldier"] = 100;   // a base attack took 300 of 400
                    if (cmd == "state") { Shield = J.Parse(p["shield_ships"].ToJson()); Bureau = J.Parse(p["bureau"].ToJson()); Meeting = J.Parse(p["meeting"].ToJson()); }
                }
            });
    }
}

public class StarMeetingPlayerTests : RunTests<StarMeetingFixture>
{
    public StarMeetingPlayerTests(StarMeetingFixture f) : base(f) { }

    [Fact]
    public void G41_the_faction_kills_then_the_commander_level_activate_a_throne_seat()
    {
        Has("[player] until 让我们进行下一步试炼: after");   // the 2067 push after three kills by a faction mate
        Has("Text/Mission/Text_mission  \"指挥官等级20级可激活\"");
        Has("list (1)/Text/Notice/Text_note  \"已激活\"");
        Assert.Equal(2, J.I(_f.Meeting, "tid"));
        Assert.Equal(0, J.I(_f.Meeting, "step"));
    }

    [Fact]
    public void G42_a_free_ship_guards_the_base_and_its_repair_costs_the_missing_percent()
    {
        Has("MessageRoot/HintWithBg(Clone)/Text \"成功上阵!\"");
        Has("List_1/Busy/Text_name \"导弹舰 +1\"");
        Has("List_2/Lock/Text_lockdesc \"王座统帅2级解锁\"");
        Has("[alert] AlertRoot/AlertYesNo(Clone): 是否花费75氪晶修复神盾局守卫？");   // ceil(300 * 100 / 400)
        var seat = J.Find(_f.Shield, "index_pos", 1);
        Assert.Equal(102001, J.I(seat, "ship_id"));
        // After the repair the guard is back to 400 of 400 soldiers.
        Assert.Equal(400, J.I(seat, "soldier"));
    }

    [Fact]
    public void G43_the_mine_bureau_opens_the_seat_the_throne_mission_activated()
    {
        Has("_D_MineManager/Main/Viewport/Content/Item[1]/Free [Button]");
        Has("Item[3]/Lock/Text_lockdesc \"星矿局舰位4 解锁\"");
        Has("_D_Top_ChangeMineFleet/Main/Bg/Text_Title \"更换部署战舰\"");
        Assert.Equal(new[] { 1, 3 }, J.Items(_f.Bureau).Select(b => J.I(b, "index_pos")).ToArray());
    }

    [Fact]
    public void G43_an_idle_ship_picked_for_a_mine_seat_occupies_a_mine_tapped_on_the_map()
    {
        Has("成功部署!");
        Has("_D_MineManager/Main/Viewport/Content/Item/Busy/Text_name \"<Color=#CCCCCCFF>[炮艇] 歼击舰 +1</Color>\"");
        // The first mine seat keeps ship 101001, the one sent to the mine.
        Assert.Equal(101001, J.I(J.Find(_f.Bureau, "index_pos", 1), "ship_id"));
        var march = J.Items(_f.Mined).Single();                            // the metal mine tapped on the map: the seat's ship goes to occupy it
        // The march aims at the position id of the map coordinates tapped in the script.
        Assert.Equal(Globe.Pid(147, 146), J.I(march, "aim_pos"));
        Assert.Equal("101001", J.S(march, "ship_ids"));
        Has("[alert] AlertRoot/AlertOK(Clone): 未选择出征战舰");             // the next mine: no idle ship left in the bureau
        Has("[alert] AlertRoot/AlertOK(Clone): 该战舰正在采矿中，无法下阵");
    }
}
