/*
 * Exercises the city job rules in two ways. The rule tests call the server's handlers directly on
 * one player's state `_p` and read the changed JSON back through small lookup helpers. Each run
 * fixture drives one scripted client session, in which every "@name" step calls the fixture's
 * callback with that name. The fixture keeps the session's Output and a snapshot taken at the
 * final "@state" step. Each player test class receives its fixture through its constructor and
 * checks only that Output and those captured fields, so the session is not repeated per test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The jobs of the city G01-G07. Rules and error paths, through the server's handlers, the p16.sql rows and the client's rules.
public class CityJobsTests : ServerRules
{
    public CityJobsTests() : base("city-rules") { }

    /// <summary>
    /// The helpers read the live player state, so each call after a handler Call sees that
    /// handler's changes; Team and Building find the first entry whose team_id or building_pos
    /// matches.
    /// </summary>
    long Res(string key) => J.L(_p.Res, key);
    int Gold => J.I(_p.Info, "ugold");
    JsonData Team(int id) => J.Find(_p["building_teams"], "team_id", id);
    JsonData Building(int pos) => J.Find(_p["buildings"], "building_pos", pos);

    // ---- G04 upgrades and queues

    [Fact]
    public void Upgrade_costs_and_time_come_from_the_level_row_and_one_team_builds_one_thing()
    {
        // In these tests code 1 is the accepted result, and r[1] echoes the cost charged for the
        // level row.
        var r = Call("doBuildingLvUp", 10, 10);   // HQ 1 -> 2: cfg_lv_building (10, 2) 400/400/200, 60 s
        Assert.Equal(1, Code(r));
        Assert.Equal("[400,400,200]", r[1].ToJson());
        Assert.Equal(20000 - 400, Res("num_metal"));
        Assert.Equal(60, J.I(Team(1), "total_time"));
        Assert.Equal(2, J.I(Team(1), "building_level"));
        Assert.Equal(5, Code(Call("doBuildingLvUp", 10, 10)));   // already being upgraded
        Assert.Equal(2, Code(Call("doBuildingLvUp", 101, 1)));   // the only team is busy: "建筑队列繁忙！"
        // The two refused calls leave metal at 19,600, so a refusal charges nothing.
        Assert.Equal(20000 - 400, Res("num_metal"));
    }

    [Fact]
    public void Upgrade_is_refused_without_resources_at_top_level_and_for_a_locked_building()
    {
        // With crystal one short of 400, the upgrade fails with code 100. The asserts after it
        // show that nothing was charged and team 1 is still idle (used 0).
        _p.Res["num_crystal"] = 399L;
        Assert.Equal(100, Code(Call("doBuildingLvUp", 10, 10)));
        Assert.Equal(20000L, Res("num_metal"));
        Assert.Equal(0, J.I(Team(1), "used"));
        Building(9)["building_level"] = 1;   // the shop has one level only
        Assert.Equal(4, Code(Call("doBuildingLvUp", 9, 9)));
        Assert.Equal(3, Code(Call("doBuildingLvUp", 22, 22)));   // still locked
    }

    [Fact]
    public void Second_builder_needs_commander_level_15_and_lasts_the_items_days()
    {
        // Code 3 here comes from the commander level check; raising ulevel to 15 on the next line
        // lets the same item through.
        Assert.Equal(3, Code(Call("addBuildingTeam", 15001)));   // Lv 5
        _p.Info["ulevel"] = 15;
        int gold = Gold;
        var r = Call("addBuildingTeam", 15001);   // 200 crystals (cfg_item_price), 1 day (_D_BuyProp's day list)
        Assert.Equal(1, Code(r));
        Assert.Equal(gold - 200, Gold);
        long end = J.L(Team(2), "team_endts");
        // The five-second slack covers the time between the server stamping the end and the test
        // reading J.Now.
        Assert.InRange(end - J.Now, 86400 - 5, 86400);
        var use = Call("useBuildingTeamItem", 15001, 1);   // the owned item extends from the current end
        Assert.Equal(1, Code(use));
        // Using the item adds its day to the existing end: end + 86,400, not now + 86,400.
        Assert.Equal(end + 86400, J.L(use[1], "team_end_ts"));
        Assert.Equal(0, _p.ItemCount(15001));
        // The only item was used up on the previous call (count 0), so a second use returns 100.
        Assert.Equal(100, Code(Call("useBuildingTeamItem", 15001, 1)));
        Assert.Equal(3, Code(Call("addBuildingTeamTsByGold", 13001, 1)));   // not a builder item
        // two teams build two things at once
        Assert.Equal(1, Code(Call("doBuildingLvUp", 10, 10)));
        Assert.Equal(1, Code(Call("doBuildingLvUp", 101, 1)));
        Assert.Equal(101, J.I(Team(2), "building_pos"));
    }

    [Fact]
    public void An_expired_commercial_builder_takes_no_work()
    {
        // Team 2 is appended with team_endts one second in the past. It counts as expired, so only
        // team 1 can build, and the second upgrade is refused as busy with code 2.
        _p["building_teams"].Add(J.Obj("team_id", 2, "building_pos", 0, "building_type", 0, "building_level", 0, "used", 0, "do_free", false,
            "other_free", 0, "team_endts", J.Now - 1, "total_time", 0, "left_time", 0));
        Assert.Equal(1, Code(Call("doBuildingLvUp", 10, 10)));
        Assert.Equal(2, Code(Call("doBuildingLvUp", 101, 1)));
    }

    [Fact]
    public void Auto_build_starts_the_lowest_level_building_first_then_by_order()
    {
        Building(10)["building_level"] = 3;
        Building(101)["building_level"] = 2;
        // Auto build is open with one start left; calling AutoBuild directly spends that start.
        _p.D["auto_build"] = J.Obj("is_open", true, "left_count", 1, "max_count", 5);
        CityRpc.AutoBuild(_p);
        // used 2 marks a team that is building; idle teams show 0 in these tests.
        Assert.Equal(2, J.I(Team(1), "used"));
        Assert.Equal(201, J.I(Team(1), "building_pos"));   // level 1 and auto_seq 2, before the energy field (3)
        Assert.Equal(0, J.I(_p["auto_build"], "left_count"));
    }

    // ---- G05 speed-ups

    [Fact]
    public void Speed_ups_free_five_minutes_once_then_items_then_crystals_by_minutes_left()
    {
        // At HQ level 2 the next upgrade's row takes 1,800 s.
        Building(10)["building_level"] = 2;
        Call("doBuildingLvUp", 10, 10);   // 1800 s
        Assert.Equal(1, Code(Call("BuildingLvUpNowFree", 1)));
        // 1,800 − 300 free seconds leaves 1,500, with up to five seconds of slack for elapsed
        // time.
        Assert.InRange(J.L(Team(1), "build_end") - J.Now, 1495, 1500);
        Assert.Equal(3, Code(Call("BuildingLvUpNowFree", 1)));   // the free 300 s is spent
        // The 5-minute item brings the remaining time from 1,500 to 1,200 s, and the owned count
        // drops from 3 to 2.
        var item = Call("useAccTimeItem", 13001, 1, 100, 1);     // owned 5-minute item
        Assert.Equal(1, Code(item));
        Assert.Equal(2, _p.ItemCount(13001));
        int gold = Gold;
        var now = Call("BuildingLvUpNowCharge", 1);              // ceil(1200 s / 60) x 1
        // 1,200 s is 20 whole minutes at one crystal each. 21 is allowed in case a second ticks
        // past a minute boundary before the price is taken.
        Assert.InRange(J.I(now[1], "gold"), 20, 21);
        Assert.Equal(gold - J.I(now[1], "gold"), Gold);
        Assert.Equal(3, J.I(Building(10), "building_level"));
        Assert.Equal(2, Code(Call("BuildingLvUpNowCharge", 1)));  // "该建筑未在建造中"
    }

    [Fact]
    public void Crystal_price_of_time_is_whole_minutes_times_the_kind()
    {
        // Worked prices: 1 s rounds up to 1 minute, 1,200 s is 20, and 1,201 s is 21 for buildings
        // and soldiers. Tech costs twice as much: 1,201 s gives 42 and 60 s gives 2. Mat also
        // costs twice as much, so 300 s gives 10.
        Assert.Equal(1, DataItem.GetGoldConsumeBuyTime(1, ProduceType.Building));
        Assert.Equal(20, DataItem.GetGoldConsumeBuyTime(1200, ProduceType.Building));
        Assert.Equal(21, DataItem.GetGoldConsumeBuyTime(1201, ProduceType.Soldier));
        Assert.Equal(42, DataItem.GetGoldConsumeBuyTime(1201, ProduceType.Tech));
        Assert.Equal(1, DataItem.GetGoldConsumeBuyTime(60, ProduceType.Soldier));
        Assert.Equal(2, DataItem.GetGoldConsumeBuyTime(61, ProduceType.Soldier));
        Assert.Equal(2, DataItem.GetGoldConsumeBuyTime(60, ProduceType.Tech));
        Assert.Equal(10, DataItem.GetGoldConsumeBuyTime(300, ProduceType.Mat));
        // The client's price and the server's Jobs.SpeedGold are checked to agree for the same
        // seconds and kind.
        Assert.Equal(Jobs.SpeedGold(1201, 1), DataItem.GetGoldConsumeBuyTime(1201, ProduceType.Building));
        _p.Info["ugold"] = 0;
        Call("doBuildingLvUp", 10, 10);
        // With no crystals the charge is refused. The build keeps running (used 2) and the level
        // stays at 1.
        Assert.Equal(100, Code(Call("BuildingLvUpNowCharge", 1)));   // 60 s = 1 crystal, none owned
        Assert.Equal(2, J.I(Team(1), "used"));
        Assert.Equal(1, J.I(Building(10), "building_level"));
    }

    // ---- G02 / G03 unlocks

    [Fact]
    public void Command_centre_level_2_opens_the_locked_buildings_and_their_first_build_is_level_1()
    {
        // Position 22 is refused with code 3 while the command centre is still at level 1.
        Assert.Equal(3, Code(Call("unlockBuilding", 22)));
        Call("doBuildingLvUp", 10, 10);
        Call("BuildingLvUpNowFree", 1);   // 60 s build, the free 300 s finishes it
        Assert.Equal(2, J.I(Building(10), "building_level"));
        foreach (int pos in new[] { 22, 23, 26 }) Assert.Equal(1, J.I(Building(pos), "is_unlock"));
        // The first unlock returns 1 and sets level 1; a second unlock of the same position
        // returns 4.
        Assert.Equal(1, Code(Call("unlockBuilding", 22)));
        Assert.Equal(1, J.I(Building(22), "building_level"));
        Assert.Equal(4, Code(Call("unlockBuilding", 22)));
    }

    [Fact]
    public void Land_blocks_open_when_the_main_story_reaches_their_mission()
    {
        var r = Call("missionUnlockSomeLand");                  // first main mission 30 (seq 3): the Res block
        Assert.Equal("[30]", r[1].ToJson());
        Assert.Equal(2, Code(Call("missionUnlockSomeLand")));   // nothing new before the next main mission
        // Marking missions 30 and 320 as got moves the main story on. The reply then lists every
        // open block, old ones included.
        _p.D["mission_got"] = J.Arr(30, 320);                  // main mission 420 (seq 5): Factory and WareHouse
        Assert.Equal("[30,320,420]", Call("missionUnlockSomeLand")[1].ToJson());
    }

    // ---- G06 command centre

    [Fact]
    public void Tax_adds_one_collection_an_hour_up_to_12_and_pays_by_command_centre_level()
    {
        // Ten collections, last topped up 3 h 10 s ago, gives 10 + 3 = 13, held at the cap of 12.
        _p["tax"]["free_count"] = 10;
        _p["tax"]["last_ts"] = (int)(J.Now - 3 * 3600 - 10);
        var t = Call("getGovTaxInfo");
        Assert.Equal(12, J.I(t[1], "free_count"));   // three hours passed, capped at 12
        // The returned last_ts is 0 when the count is at its cap.
        Assert.Equal(0, J.L(t[1], "last_ts"));
        Building(10)["building_level"] = 2;
        var g = Call("gainTax");
        // At command centre level 2 one collection pays 2,000/2,000/1,000, twice the level-1
        // amounts shown in the player run.
        Assert.Equal("1|2000,2|2000,3|1000", J.S(g[1], "get_res"));
        Assert.Equal(11, J.I(g[1]["u_tax"], "free_count"));
        // 20,000 metal + 2,000 from the collection = 22,000; free_count drops from 12 to 11.
        Assert.Equal(22000L, Res("num_metal"));
        _p["tax"]["free_count"] = 0;
        // With no collections left and the timer just restarted, gainTax returns code 2.
        _p["tax"]["last_ts"] = (int)J.Now;
        Assert.Equal(2, Code(Call("gainTax")));
    }

    [Fact]
    public void A_robot_tier_is_free_once_then_costs_crystals_and_needs_the_building_level()
    {
        // The first hire of tier 1 costs 0 crystals, which r[1] reports.
        var first = Call("employTalent", 1);
        Assert.Equal(1, Code(first));
        Assert.Equal(0, (int)first[1]);
        Assert.Equal(5, Code(Call("employTalent", 1)));   // still working
        Assert.Equal(4, Code(Call("employTalent", 2)));   // tier 2 needs HQ Lv 2
        var info = J.Find(_p["talents"], "talent", 1);
        // Moving end_ts into the past expires the robot, so the next hire of the same tier is
        // paid: 100 crystals.
        info["end_ts"] = J.Now - 1;
        int gold = Gold;
        var again = Call("employTalent", 1);
        Assert.Equal(100, (int)again[1]);
        Assert.Equal(gold - 100, Gold);
        // Gold stays at the post-hire value, showing that tier 3's first hire charged nothing.
        Assert.Equal(1, Code(Call("employTalent", 3)));   // the research robot's first tier is free too
        Assert.Equal(gold - 100, Gold);
    }

    // ---- G07 warehouse

    [Fact]
    public void Warehouse_capacity_is_the_store_row_of_its_level()
    {
        // Capacity is looked up by store type and level from the rows given to Init.
        var w = new DataWarehouse();
        w.Init(new List<cfg_lv_store>
        {
            new cfg_lv_store { store_type = 31, store_lv = 1, store_max = 50000, fight_mod = 10 },
            new cfg_lv_store { store_type = 31, store_lv = 2, store_max = 100000, fight_mod = 20 },
            new cfg_lv_store { store_type = 33, store_lv = 1, store_max = 25000, fight_mod = 10 },
        });
        Assert.Equal(50000, w.GetStorage(31, 1));
        Assert.Equal(100000, w.GetStorage(31, 2));
        Assert.Equal(25000, w.GetStorage(33, 1));
    }
}

// One player run from a new account through the HUD, building taps, two land blocks, the command centre and a warehouse (G01-G03, G06, G07).
public class CityRunFixture : RunFixture
{
    public JsonData Lands, Talents, Tax;

    public CityRunFixture()
    {
        // Path prefixes for dialogs (D), the bottom menu's main row (M) and the first mission
        // item's Busy part (L).
        const string D = "Dialogs/", M = "Loading/pfb_MainMenuBottom/Canvas/Menu/Button_Root_Main/", L = "Dialogs/_D_Mission/Tab_01/Scroll View/Viewport/Content/Item/Busy/";
        // J1 is the jump-confirm text area. Hq taps building 10, waits for the command centre's
        // second tab and opens it; the script uses it twice.
        const string J1 = D + "_D_JumpConfirm/Inf_01/", Hq = "click City/Scene/Buildings/10/Root/Model\nuntil " + D + "_D_CommandCenter/Btn_Tab2\nclick " + D + "_D_CommandCenter/Btn_Tab2\nwait 10\n";
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "city_a") +
            "show\n" +
            "click " + M + "Button_State\nwait 5\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "click " + M + "Button_Hide2nd\nwait 5\nfind 帝国\n" +
            "click City/Scene/Buildings/10/Root/Model\nuntil " + D + "_D_CommandCenter/__TextLvTitle\nfind Lv.1 指挥中心\nclick " + D + "_D_CommandCenter/__BtnClose\nwait 10\n" +
            "click City/Scene/Buildings/101/Root/Model\nuntil " + D + "_D_Top_Building\nfind 金属矿场\nclick " + D + "_D_Top_Building/__BtnClose\nwait 10\n" +
            "click City/Scene/Buildings/31/Root/Model\nuntil " + D + "_D_Warehouse\nfind </Color>/\nfind 会被掠夺\nclick " + D + "_D_Warehouse/__BtnClose\nwait 10\n" +
            "click City/Scene/Buildings/33/Root/Model\nuntil " + D + "_D_Warehouse\nfind Lv.1 能源仓库\nclick " + D + "_D_Warehouse/__BtnClose\nwait 10\n" +
            "click City/Scene/Ground/Ground_res_fr/Child0\nwait 5s\n" +
            Hq + "click " + D + "_D_CommandCenter/Tab_2/Tax/BtnCollect\nuntil 21,000\nuntil \"可征收次数: 2/12\"\nfind 可征收次数\nfind 21,000\n" +
            // no robot gift bought: each robot tab shows where its gift is sold; with the resource robot's gift (@gift) the first one is hired
            "click " + D + "_D_CommandCenter/Tab_2/Banner/ButtonStart\nuntil " + J1 + "Text\nfind 机器人礼包\nclick " + D + "_D_JumpConfirm/__BtnClose\nwait 10\n" +
            "click " + D + "_D_CommandCenter/Btn_Tab3\nwait 10\nclick " + D + "_D_CommandCenter/Tab_3/Banner/ButtonStart\nuntil " + J1 + "Text\nfind 机器人礼包\n@gift\n" +
            "click \"" + J1 + "Buttons/Scroll View/Viewport/Content/ButtonBuy\"\nuntil Dialogs/_D_Mall\nwait 30\nclick Dialogs/_D_Mall/__BtnClose\nwait 10\n" + Hq +
            "click " + D + "_D_CommandCenter/Tab_2/Banner/ButtonStart\nuntil " + D + "_D_BuffBot\nfind 征收机器人\nclick " + D + "_D_BuffBot/Main_01/02/Button_01\nwait 30\n" +
            // main mission 30 done and rewarded: the Factory block opens in the same session
            "@mine\nclick " + D + "_D_CommandCenter/__BtnClose\nwait 10\nclick " + M + "Button_Show2nd\nwait 10\nclick Loading/pfb_MainMenuBottom/MoreButton/Button_Root_2nd/Button_Task\nuntil \"" + L + "ButtonGet\"\n" +
            "click \"" + L + "ButtonGet\"\nuntil 升级科研中心\nclick " + D + "_D_Mission/__BtnClose\nwait 10\nclick City/Scene/Ground/Ground_factroy_fr/Child0\nwait 5s\n" +
            "@state\n", at =>
            {
                var a = Run.Server.World.ByAccount("city_a");
                if (at == "gift")
                {
                    // The server keeps running during the session, so the state change and the
                    // direct buyVipShopItem call are made while holding World.Lock.
                    lock (Run.Server.World.Lock) { a["vip_mall"]["shop_info"]["shop_level"] = 3; Run.Server.Rpc.Get("buyVipShopItem")(a, J.Arr(71, 1)); }
                    return;
                }
                if (at == "mine")
                {
                    lock (Run.Server.World.Lock) J.Find(a["buildings"], "building_type", 3)["building_level"] = 2;   // energy mine Lv 2
                    Run.Server.Push(a.Uid, 2032, "");   // the client reads its missions again
                    return;
                }
                // Any other marker, which in this script is only "@state", takes the snapshot.
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("city_a");
                    PlayerRun.Until(Run.Server.World, () => J.L(J.Find(p["talents"], "talent", 1), "end_ts") > J.Now);   // the robot's reply may still be on its way
                    Lands = p["lands"]; Talents = p["talents"]; Tax = p["tax"];
                }
            });
    }
}

public class CityJobsPlayerTests : RunTests<CityRunFixture>
{
    public CityJobsPlayerTests(CityRunFixture f) : base(f) { }

    [Fact]
    public void G01_the_HUD_lays_out_its_rows_and_refuses_the_faction_below_level_40()
    {
        // Each Has looks for its text in the session Output captured by the fixture.
        Has(PlayerRun.InCity);
        Has("Canvas/Menu/Button_Root_Main/Button_Fleet [Button]");          // main row
        Has("MoreButton/Button_Root_2nd/Button_Setting [Button]");          // sixth and later buttons fold out
        Has("MoreButton/Button_Root_2nd/Button_Rank [Button]");             // rank_open = 1
        Has("City/UI/pfb_CityMainMenu(Clone)/Res/Metal/Text \"20,000\"");
        Has("[alert] AlertRoot/AlertOK(Clone): 指挥官等级40级才可进入!");
    }

    [Fact]
    public void G02_a_tap_opens_the_building_dialog_of_its_position()
    {
        Has("[player] tap City/Scene/Buildings/10/Root/Model");
        Has("_D_CommandCenter/__TextLvTitle  \"Lv.1 指挥中心\"");
        Has("_D_Top_Building/BuildingInfo/Text_Name  \"Lv.1 金属矿场\"");   // mines (101-399) share the top-building dialog
        Assert.DoesNotContain("[exception]", _f.Output);
    }

    [Fact]
    public void G03_the_land_block_of_the_current_main_mission_unlocks_on_tap_and_the_next_once_it_is_rewarded()
    {
        Has("[player] tap City/Scene/Ground/Ground_res_fr/Child0");
        Has("[player] tap City/Scene/Ground/Ground_factroy_fr/Child0");
        // Both blocks opened in one session: the Res block on the first tap, and the Factory block
        // once mission 30's reward was taken.
        Assert.Equal("[30,320]", _f.Lands?.ToJson());
    }

    [Fact]
    public void G06_tax_is_collected_and_the_first_resource_robot_is_free()
    {
        Has("Tab_2/Tax/TextCount  \"可征收次数: 2/12\"");
        Has("Inf_01/Text  \"商店亲密度达到Lv.3后有几率贩卖征收机器人礼包\"");   // the robots need the shop's gifts (functions 20, 22)
        Has("Inf_01/Text  \"商店亲密度达到Lv.4后有几率贩卖智能机器人礼包\"");
        Has("Res/Metal/Text  \"21,000\"");                                    // 1000 metal × command centre Lv 1
        // The server snapshot agrees with the shown "2/12" count.
        Assert.Equal(2, J.I(_f.Tax, "free_count"));
        var robot = J.Find(_f.Talents, "talent", 1);
        Assert.Equal(1, J.I(robot, "id"));
        // The free hire left the resource robot working, with an end time still ahead of now.
        Assert.True(J.L(robot, "end_ts") > J.Now);
    }

    [Fact]
    public void G07_the_warehouse_shows_stock_against_capacity_and_the_plunder_share()
    {
        Has("_D_Warehouse/resName_1  \"<Color=#00ff00>20,000</Color>/50K\"");
        Has("_D_Warehouse/resName_3  \"<Color=#00ff00>10,000</Color>/25K\"");
        Has("<Color=#ffcc00ff>35%</Color>会被掠夺");
        Has("_D_Warehouse/__TextLvTitle  \"Lv.1 能源仓库\"");
    }

    [Fact] // with the command centre closed: the expired robot is hired again from the city outline, for its crystals
    public void G06_a_robot_hired_from_the_city_outline_takes_its_crystals_off_the_shown_balance()
    {
        const string Row = "City/UI/pfb_CityOutline(Clone)/Main/Layout/";
        // A separate PlayerRun with its own server, so this account's setup does not affect the
        // shared fixture.
        using var run = new PlayerRun();
        var w = run.Server.World;
        PlayerState me;
        lock (w.Lock)
        {
            // The account is prepared under World.Lock before sign-in. Its gift is bought and the
            // free first hire used, then the hire is expired and gold is set to 1,000, so the hire
            // in the session must be paid.
            me = w.Login("robot_again", "pw", out _);
            me.IsNew = false;
            run.Server.Rpc.Get("getVipShopInfo")(me, J.Arr());
            me["vip_mall"]["shop_info"]["shop_level"] = 3;
            run.Server.Rpc.Get("buyVipShopItem")(me, J.Arr(71, 1));   // the resource robot's gift starts function 20
            run.Server.Rpc.Get("employTalent")(me, J.Arr(1));         // the free first hire
            J.Find(me["talents"], "talent", 1)["end_ts"] = J.Now - 10;
            me.Info["ugold"] = 1000;
        }
        var output = run.Run(string.Format(PlayerRun.SignIn, "robot_again") + "click City/UI/pfb_CityOutline(Clone)/Button\nuntil " + Row + "104/LockTip/Button\nclick " + Row + "104/LockTip/Button\n" +
            "until Dialogs/_D_BuffBot/Main_01/02/Button_02\nclick Dialogs/_D_BuffBot/Main_01/02/Button_02\nuntil AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" +
            "click AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\nwait 30\nclick City/Scene/Buildings/10/Root/Model\nuntil Dialogs/_D_CommandCenter/__TextLvTitle\nshow\n");
        // The confirm prompt names the 100-crystal price; after the hire the shown balance and the
        // server both hold 1,000 − 100 = 900.
        Assert.Contains("是否花费100氪晶雇佣征收机器人？", output);
        Assert.Contains("_D_CommandCenter/__BtnRecharge [Button] \"900\"", output);
        lock (w.Lock) Assert.Equal(900, J.I(me.Info, "ugold"));
    }
}

// One player run: upgrades, the busy queue and the commercial builder, then the free, item and crystal speed-ups (G04, G05).
public class BuildRunFixture : RunFixture
{
    public int HqLevel, Gold, Items13001;
    public JsonData Team2;

    public BuildRunFixture()
    {
        // Bar is the speed-up button on building 10's progress bar.
        const string D = "Dialogs/", CC = "Dialogs/_D_CommandCenter/", Bar = "City/UI/BuildingUI/BuildingUI_10/ProgressBar/Icon/SpeedUp/SpeedUpBtn";
        // The script uses upgradeHq twice: first 1 → 2 (60 s), later 2 → 3 (1,800 s).
        string upgradeHq = "click City/Scene/Buildings/10/Root/Model\nuntil " + CC + "BuildingTab(Clone)/BuildingInfo/Btn_Upgrade\n" +
            "click " + CC + "BuildingTab(Clone)/BuildingInfo/Btn_Upgrade\nuntil 建造中\nfind 建造中\nclick " + CC + "__BtnClose\nwait 10\n";
        // While team 1 is busy with the command centre, the mine's upgrade opens the buy dialog
        // for the commercial builder instead of starting.
        string upgradeMine = "click City/Scene/Buildings/101/Root/Model\nuntil " + D + "_D_Top_Building\nclick " + D + "_D_Top_Building/BuildingInfo/Btn_Upgrade\nuntil " + D + "_D_BuyProp/_itemList0/Button\n";
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "city_b") +
            upgradeHq +
            upgradeMine + "find 商用建造队列\nclick " + D + "_D_BuyProp/_itemList0/Button\nuntil 增加1天\nfind 商用建造队\n" +
            "click " + D + "_D_BuyProp/__BtnClose\nwait 5\nclick " + D + "_D_Top_Building/BuildingInfo/Btn_Upgrade\nuntil 开始升级\n" +
            "click " + D + "_D_Top_Building/__BtnClose\nwait 10\n" +
            "until " + Bar + "\nclick " + Bar + "\nuntil 免费加速\nfind 免费加速\nwait 90\n" +   // the hint is gone (2 s)
            upgradeHq +
            "until " + Bar + "\nclick " + Bar + "\nuntil 免费加速\nwait 5\nclick " + Bar + "\nuntil " + D + "_D_SelectSpeedUp/Main/List/02/Button\nfind 剩余数量\n" +
            "click " + D + "_D_SelectSpeedUp/Main/List/02/Button\nuntil \"剩余数量： 2\"\n" +
            "click " + D + "_D_SelectSpeedUp/Main/List/01/Button\nuntil 氪晶立即完成\nfind 氪晶立即完成\nclick AlertRoot[1]/AlertYesNoWithPrompt(Clone)/Main/Button/BtnYes\nwait 30\n" +
            "@state\n", _ =>
            {
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("city_b");
                    // The crystal finish may still be on its way, so the snapshot waits until the
                    // server shows level 3.
                    PlayerRun.Until(Run.Server.World, () => Jobs.BuildingLv(p, 10) == 3);
                    HqLevel = Jobs.BuildingLv(p, 10); Gold = J.I(p.Info, "ugold"); Items13001 = p.ItemCount(13001);
                    Team2 = J.Find(p["building_teams"], "team_id", 2);
                }
            });
    }
}

public class BuildJobsPlayerTests : RunTests<BuildRunFixture>
{
    public BuildJobsPlayerTests(BuildRunFixture f) : base(f) { }

    [Fact]
    public void G04_a_busy_queue_offers_the_commercial_builder_which_then_takes_the_second_upgrade()
    {
        // 00:01:00 is the 60-second level-2 build of the first upgradeHq.
        Has("BuildingInfo/Constructing/Text  \"建造中 00:01:00\"");
        Has("_D_BuyProp/_titleText  \"商用建造队列\"");
        Has("增加1天商用建造队时间");
        // The second team, bought in the session, is the one building the mine at 101.
        Assert.Equal(101, J.I(_f.Team2, "building_pos"));
        Assert.Equal(2, J.I(_f.Team2, "used"));
    }

    [Fact]
    public void G05_free_then_item_then_crystal_speed_ups_finish_the_command_centre()
    {
        Has("免费加速5分钟完毕");
        // Three items before the one used in the session; Items13001 reads 2 afterwards.
        Has("Main/List/02/Nub/LeftText  \"剩余数量： 3\"");
        Has("确定花费20氪晶立即完成加速指挥中心吗？");     // 30 min - 5 free - 5 item = 20 min left, 1 crystal a minute
        Assert.Equal(3, _f.HqLevel);
        Assert.Equal(2, _f.Items13001);
        // The 20 crystals for the last 20 minutes come off a balance of 500.
        Assert.Equal(500 - 20, _f.Gold);
    }
}
