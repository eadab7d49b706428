/*
 * Tests the ship, fleet, radar and radar-shop jobs in two ways. ShipJobsTests calls the handlers
 * directly on a new world with one account. Each test checks the reply code in element 0, the
 * payload in element 1 and the player state the call changed. It also feeds the client's data
 * classes hand-built rows. ShipRunFixture plays one scripted client session on a new account, then
 * copies parts of that player's state as parsed JSON. ShipJobsPlayerTests checks the printed texts
 * through Has and checks those copies. The script's sections run in the order G11, G13, G15, G16,
 * G14, G12, so later checks depend on earlier steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The jobs of ships and fleets G11-G16 (shipyard guards, fleets, warships, the unlock reveal, radars, the radar shop).
// Rules and error paths through the server's handlers, the p16.sql rows and the client's rules; then one player run.
public class ShipJobsTests : ServerRules
{
    /// <summary>
    /// The map is not brought up first, so the account's uids come before any commander's.
    /// </summary>
    public ShipJobsTests() : base("ship-rules") { }

    /// <summary>
    /// These helpers read the live player state, so each read reflects every call made so far in
    /// the test.
    /// </summary>
    int Gold => J.I(_p.Info, "ugold");
    long Metal => J.L(_p.Res, "num_metal");
    JsonData Ship(int id) => Ships.Ship(_p, id);
    JsonData Radar(int id) => J.Find(_p["radars"], "id", id);

    // ---- G11 harbour guards

    [Fact]
    public void A_guard_search_starts_an_hour_cooldown_that_crystals_skip_and_the_yard_level_caps_the_guards()
    {
        // The first guard comes at the lowest yard model, with its soldiers at full.
        var g = Call("getNewShipMonst");
        Assert.Equal(200001, J.I(g[1], "ship_id"));
        Assert.Equal(100, J.I(g[1], "soldier"));   // full: cfg_monst_yard hp_max
        Assert.Equal(2, Code(Call("getNewShipMonst")));   // "搜索冷却中"
        // The cooldown is one hour. The lower bound leaves a few seconds for the time the test
        // itself takes before the countdown is read.
        Assert.InRange(J.I(Call("getReflushCountdown")[1]), 3595, 3600);
        // Traced with the formula: 3600 s left gives 3600/60 = 60, /2 = 30, +1 = 31. 3595 s gives
        // 59/2 = 29, +1 = 30 in integer division. So either price can come back.
        int gold = J.I(Call("makeShipMonstAcced")[1]);   // the client's price: left s / 60 / 2 + 1
        Assert.InRange(gold, 30, 31);
        // The account starts with 500 crystals, and the skip is charged exactly the price the
        // reply reports.
        Assert.Equal(500 - gold, Gold);
        // The cooldown is gone now, so this rejection comes only from the guard limit.
        Assert.Equal(3, Code(Call("getNewShipMonst")));   // yard Lv 1 holds one guard
        Assert.Equal(2, Code(Call("makeShipMonstAcced"))); // nothing to skip
    }

    [Fact]
    public void A_guard_upgrades_for_the_yards_crystal_price_up_to_its_level_limit_and_repairs_for_metal()
    {
        // The guard's instance id from the search reply is what the upgrade and repair handlers
        // take, not its ship_id.
        int id = J.I(Call("getNewShipMonst")[1], "id");
        // An upgrade moves the guard to the next model id, 200001 to 200002, and charges 15
        // crystals: 500 to 485.
        var up = Call("upgradeShipMonst", id);
        Assert.Equal(200002, J.I(up[1], "ship_id"));
        Assert.Equal(485, Gold);   // cfg_lv_yard Lv 1 lvup_cost 15
        Assert.Equal(3, Code(Call("upgradeShipMonst", id)));   // 200003 is Lv 10 > monst_lv_max 5
        Assert.Equal(3, Code(Call("repairShipMonsts", id)));   // undamaged
        // Writing the soldier count into the state is how the test damages the guard, since repair
        // refuses a full one.
        J.Find(_p["shipyard_monsts"]["all"], "id", id)["soldier"] = 20;
        // The reply lists the cost as an id|amount pair, here 500 off the metal. The guard is then
        // back at 200, the full count of its upgraded model.
        Assert.Equal("1|-500", J.S(Call("repairShipMonsts", id)[1]));
        Assert.Equal(20000 - 500, Metal);
        Assert.Equal(200, J.I(J.Find(_p["shipyard_monsts"]["all"], "id", id), "soldier"));
    }

    // ---- G12 fleets and soldiers

    [Fact]
    public void Refilling_a_ship_takes_soldiers_from_the_barracks_up_to_its_carry_limit()
    {
        // Only 20 soldiers are available, so all of them move aboard and the ship stops at 70,
        // under its cap.
        var r = Call("addSoldierForShip", 101001);   // 50/200 aboard, 20 in barracks 21
        Assert.Equal(70, J.I(r[1], "soldier"));
        Assert.Equal(0, Jobs.SoldierTotal(_p));
        // Code 100 is the shortage code the handlers use throughout these tests.
        Assert.Equal(100, Code(Call("addSoldierForShip", 101001)));   // none left: the client opens _D_JumpConfirm(Soldier)
        // This adds 500 soldiers so the automatic refill can reach the cap.
        Jobs.AddSoldiers(_p, 22, 500);
        // Trace: the ship needs 200 - 70 = 130, so 500 - 130 = 370 remain afterwards.
        Assert.Equal(200, J.I(Call("autoGiveSoldierForTeam", 1)[1], "soldier"));
        Assert.Equal(370, Jobs.SoldierTotal(_p));
        Assert.Equal(2, Code(Call("autoGiveSoldierForTeam", 2)));   // an empty fleet
    }

    [Fact]
    public void Swapping_ships_keeps_the_slot_and_can_strip_the_leaving_ships_equipment()
    {
        // A second ship to swap in. It starts outside any fleet.
        Ships.AddShip(_p, 102001);
        // Equipment 1 goes into slot 1 of the flagship. The cannon rises by the item's 10, which
        // the strip later removes again.
        Assert.Equal(1, Code(Call("putOnEquip", 1, 101001, 1, 0)));
        Assert.Equal(110, J.I(Ship(101001), "cannon"));
        // Arguments: incoming ship, leaving ship, fleet, and 1 to strip the leaving ship's
        // equipment. The newcomer takes the leaving ship's fleet and position.
        Assert.Equal(1, Code(Call("battleShipEnableAtk", 102001, 101001, 1, 1)));
        Assert.Equal((1, 1, 1), (J.I(Ship(102001), "team_id"), J.I(Ship(102001), "seq"), J.I(Ship(102001), "status")));
        Assert.Equal((0, 0), (J.I(Ship(101001), "team_id"), J.I(Ship(101001), "status")));
        // With stripping on, the item is detached (uship_id 0) and the cannon falls back to its
        // base 100.
        Assert.Equal(0, J.I(J.Find(_p["ship_equips"], "ue_id", 1), "uship_id"));
        Assert.Equal(100, J.I(Ship(101001), "cannon"));
        // Ship id 0 as the leaving ship puts a ship into a fleet without replacing one. Fleet 3 is
        // refused while fleet 2 is accepted.
        Assert.Equal(3, Code(Call("battleShipEnableAtk", 101001, 0, 3, 0)));   // two fleets unlocked
        Assert.Equal(1, Code(Call("battleShipEnableAtk", 101001, 0, 2, 0)));
        Assert.Equal(2, J.I(Ship(101001), "team_id"));
        Assert.Equal(1, Code(Call("openAutoGiveSoldier", 1)));
        // The flag set by openAutoGiveSoldier is read back as 1 through getAutoGiveSoldier.
        Assert.Equal(1, J.I(Call("getAutoGiveSoldier")[1]));
        // The fleet order is stored as the same comma string the client sent.
        Assert.Equal(1, Code(Call("changeShipTeamSeq", "2,1")));
        Assert.Equal("2,1", J.S(_p["shipyard"], "team_seq"));
    }

    // ---- G13 warship level, equipment, reform, tech-clone

    [Fact]
    public void Exp_books_raise_the_ship_along_the_level_curve_but_never_past_the_commander()
    {
        // Arguments: ship, book item, mode (1 uses owned books, 2 buys them) and count. Exp is
        // cumulative, so 5000 stays on the ship and counts toward 6000.
        var r = Call("upgradeShipLv", 101001, 14007, 1, 1);   // 5000 exp: past 2000 (Lv 2), short of 6000
        Assert.Equal((2, 5000), (J.I(r[1]["ship_info"], "ship_lv"), J.I(r[1]["ship_info"], "ship_exp")));
        // The account starts with five of these books, and one was used.
        Assert.Equal(4, _p.ItemCount(14007));
        Assert.Equal(110, J.I(Ship(101001), "cannon"));   // stats grow 10% a level
        // Trace: 5000 + 25000 = 30000 would pass level 5, but the commander's level 5 stops it
        // there. The reply's gold is 4 × 5 = 20.
        r = Call("upgradeShipLv", 101001, 14007, 2, 4);   // buy 4 at 5 crystals: 25000 exp, capped at commander Lv 5
        Assert.Equal(20, J.I(r[1], "gold"));
        Assert.Equal(5, J.I(Ship(101001), "ship_lv"));
        Assert.Equal(3, Code(Call("upgradeShipLv", 101001, 14007, 1, 1)));   // "战舰等级不能超过指挥官等级"
        // Raising the commander to 30 lifts the level cap, so the next two rejections come from
        // the item checks alone.
        _p.Info["ulevel"] = 30;
        Assert.Equal(100, Code(Call("upgradeShipLv", 101001, 14008, 1, 1)));   // no mid books owned: "道具不足"
        Assert.Equal(2, Code(Call("upgradeShipLv", 101001, 14005, 1, 1)));     // not an exp book
    }

    [Fact]
    public void Equipment_slots_open_with_ship_level_and_an_upgrade_pays_the_next_models_needs()
    {
        // Code 3 is the level refusal. Slot 1 is open at level 1, so the same equipment goes in
        // there.
        Assert.Equal(3, Code(Call("putOnEquip", 2, 101001, 1, 0)));   // slot 2 opens at ship Lv 11
        Assert.Equal(1, Code(Call("putOnEquip", 1, 101001, 1, 0)));
        // The equipment's model id goes from 1001 to 1002. The cannon climbs from 110 to 120
        // because the new model gives 20.
        var r = Call("upgradeEquip", 1);   // 1001 -> 1002 costs row 1002's needitem: 1000 metal + one 1002 material
        Assert.Equal(1, Code(r));
        Assert.Equal("1|-1000,1002|-1", J.S(r[1], "need_items"));
        Assert.Equal(120, J.I(r[1]["ship_detail"], "cannon"));
        Assert.Equal(100, Code(Call("upgradeEquip", 1)));   // no 1003 material
        var top = J.Find(_p["ship_equips"], "ue_id", 1);
        // Setting the model id straight to 1003 puts the item at its top model without paying for
        // the upgrade.
        top["id"] = 1003;
        Assert.Equal("装备已满级", J.S(Call("upgradeEquip", 1)[1]));
        Assert.Equal(1, Code(Call("takeOffEquip", 1)));
        // The second take-off is refused because nothing is equipped any more.
        Assert.Equal(2, Code(Call("takeOffEquip", 1)));
    }

    [Fact]
    public void Reform_needs_commander_level_20_and_the_parts_of_the_star_and_a_tech_clone_its_stage_order()
    {
        // Refused at the account's starting commander level, which is below 20.
        Assert.Equal(3, Code(Call("upgradeShip", 101001)));
        _p.Info["ulevel"] = 20;
        Assert.Equal(100, Code(Call("upgradeShip", 101001)));   // 10 parts 1101001 for star 1 -> 2
        _p.AddItem(1101001, 10);
        // The 10 parts are all consumed, leaving none.
        Assert.Equal(2, J.I(Call("upgradeShip", 101001)[1], "star_lv"));
        Assert.Equal(0, _p.ItemCount(1101001));
        // A key names one tech-clone. Activating it stores "1|0" on the ship.
        var c = Call("openShipTechClone", 101001, "101001_1_0");
        Assert.Equal(1, Code(c));
        Assert.Equal("1|0", J.S(Ship(101001), "tech_clone"));
        // These rejections return code 0, not the 2 or 3 used elsewhere.
        Assert.Equal(0, Code(Call("openShipTechClone", 101001, "101001_1_0")));   // already active
        Assert.Equal(0, Code(Call("openShipTechClone", 102001, "101001_1_0")));   // another ship's clone
    }

    [Fact]
    public void The_client_reads_slots_parts_and_equipment_openings_from_its_rows()
    {
        // DataShip gets only the two tables these checks read. Every other table is passed empty.
        var ship = new DataShip();
        // step_item_num_set holds one part count per star: 0, 10, 20, 40.
        ship.Init(new Dictionary<int, cfg_battle_ship> { [101001] = new cfg_battle_ship { ship_id = 101001, itemid = 1101001, itemno = 10, equip_slot_type = "1|1,2|6,3|8", step_item_num_set = "0|10|20|40" } },
            new List<cfg_lv_ship> { new cfg_lv_ship { ship_type = 1, lv = 1, exp = 0 }, new cfg_lv_ship { ship_type = 1, lv = 2, exp = 2000 } },
            new Dictionary<int, cfg_dungeon_monst>(), new Dictionary<int, cfg_monst>(), new Dictionary<int, cfg_special_monst>(), new Dictionary<int, cfg_monst_yard>(),
            new Dictionary<int, cfg_ship_qua>(), new Dictionary<int, Data.cfg_ship_trait>(), new Dictionary<int, cfg_fight>());
        Assert.Equal(101001, ship.ItemRefShip[1101001]);
        // Star 1 reads the second entry, 10. Star 4 is past the four entries, and the test expects
        // 0.
        Assert.Equal(10, ship.GetNextLvPickNum(101001, 1));   // star 1 -> 2, as the server's reform takes
        Assert.Equal(0, ship.GetNextLvPickNum(101001, 4));
        Assert.Equal(1, ship.GetEquipPos(101001, 1));
        // These expectations come from equip_slot_type "1|1,2|6,3|8". The test expects slot 2 to
        // be a Shield slot.
        Assert.Equal(3, ship.GetEquipSlot(101001, 3));
        Assert.Equal(EquipType.Shield, ship.GetEquipType(101001, 2));
        // The exp for a level is the cumulative value of its cfg_lv_ship row, 2000 for level 2 of
        // ship type 1.
        Assert.Equal(2000, ship.GetShipLvUpExp(1, 2));
        Assert.False(GLobal.IsShip(1101001));   // parts are bag items, not ships
        Assert.True(GLobal.IsShip(101001));
        var equip = new DataEquip();
        // The slot rows are given out of index order. The counts expected below match counting the
        // rows whose lv is at most the given level.
        equip.Init(new List<cfg_equip>(), new List<cfg_equip_slot> { new cfg_equip_slot { equip_index = 1, lv = 11 }, new cfg_equip_slot { equip_index = 0, lv = 1 }, new cfg_equip_slot { equip_index = 2, lv = 21 } });
        Assert.Equal(1, equip.UnlockEquipSlotNum(10));
        Assert.Equal(2, equip.UnlockEquipSlotNum(11));
        Assert.Equal(3, equip.UnlockEquipSlotNum(99));
    }

    // ---- G14 unlock with parts

    [Fact]
    public void Parts_unlock_the_ship_once_and_a_ship_already_owned_comes_as_parts()
    {
        // All 20 parts are consumed and the ship is added to the account.
        Assert.Equal(1, Code(Call("unlockShipByItem", 1102001)));   // 20 parts = itemno
        Assert.NotNull(Ship(102001));
        Assert.Equal(0, _p.ItemCount(1102001));
        Assert.Equal(3, Code(Call("unlockShipByItem", 1102001)));   // owned
        Assert.Equal(2, Code(Call("unlockShipByItem", 14007)));     // not a part
        // Jobs.Give with an owned ship id yields parts instead of a second ship, 5 of 1101001.
        var got = Jobs.Give(_p, new List<(int, long)> { (101001, 1) });
        Assert.Equal((1101001, 5L), got[0]);   // turn_to_item_num
        Assert.Equal(5, _p.ItemCount(1101001));
        _p.AddItem(1101001, -5);
        // Clearing every ship lets 101001 be unlocked again, so the shortage path can be reached
        // with 9 parts.
        _p["ships"].Clear();
        _p.AddItem(1101001, 9);
        Assert.Equal(100, Code(Call("unlockShipByItem", 1101001)));   // 9 of 10
    }

    // ---- G15 radars

    [Fact]
    public void A_radar_replaces_the_ships_radar_and_upgrades_with_antennas_to_its_max_level()
    {
        // Radars are addressed by their instance id, and the ship by its ship id.
        Assert.Equal(1, Code(Call("putRadarOnShip", 1, 101001)));
        Assert.Equal(1, Code(Call("putRadarOnShip", 2, 101001)));   // one radar a ship (RadarInfo.PutRadarOnShip): radar 1 comes off
        Assert.Equal(0, J.I(Radar(1), "ship_id"));
        Assert.Equal(101001, J.I(Radar(2), "ship_id"));
        // The radar starts at upgrade level 0. Each step costs 10 antennas per level reached: 10,
        // then 20.
        Assert.Equal(1, Code(Call("upgradeRadar", 1)));   // 10 antennas (cfg_radar_upgrade Lv 1)
        Assert.Equal(1, Code(Call("upgradeRadar", 1)));   // 20
        // Trace: the account starts with 50 antennas, and 50 - 10 - 20 = 20.
        Assert.Equal(20, _p.ItemCount(50002));
        Assert.Equal(100, Code(Call("upgradeRadar", 1)));   // Lv 3 needs 30
        // Trace: 20 + 200 = 220. Then levels 3, 4 and 5 cost 30, 40 and 50, so 100 are left.
        _p.AddItem(50002, 200);
        for (int lv = 3; lv <= 5; lv++) Assert.Equal(1, Code(Call("upgradeRadar", 1)));
        Assert.Equal(3, Code(Call("upgradeRadar", 1)));     // upgrade_max_level 5
        Assert.Equal(220 - 30 - 40 - 50, _p.ItemCount(50002));
        Assert.Equal(1, Code(Call("takeRadarFromShip", 2)));
        // The second take-off is refused because radar 2 is no longer on a ship.
        Assert.Equal(2, Code(Call("takeRadarFromShip", 2)));
    }

    [Fact]
    public void Dismantling_takes_one_to_six_free_radars_and_returns_their_antennas()
    {
        // The ids are a comma string. An empty one gets this text back.
        Assert.Equal("您需要至少放置一个雷达", J.S(Call("resolveRadar", "")[1]));
        // Seven ids are one more than six, so this is refused.
        Assert.Equal(3, Code(Call("resolveRadar", "1,2,3,4,5,6,7")));
        Call("putRadarOnShip", 1, 101001);
        Assert.Equal(4, Code(Call("resolveRadar", "1,2")));   // radar 1 is on a ship
        Call("takeRadarFromShip", 1);
        // This upgrade costs 10 antennas, which dismantling returns only in part.
        Call("upgradeRadar", 1);   // Lv 1 returns 5 more
        var r = Call("resolveRadar", "1,2");
        Assert.Equal("50002|20", J.S(r[1], "get_items"));   // 5 + 5 (radar 1) + 10 (radar 2)
        // Trace: 50 at start, 10 spent on the upgrade, 20 returned, for 60.
        Assert.Equal(50 - 10 + 20, _p.ItemCount(50002));
        // These two were the account's only radars, so the list ends empty.
        Assert.Empty(J.Items(_p["radars"]));
    }

    // ---- G16 radar shop

    static List<int> Ids(JsonData sell) => J.Items(sell).Select(e => J.I(e, "id")).OrderBy(i => i).ToList();

    [Fact]
    public void The_radar_shop_sells_each_row_once_for_its_price_and_its_exp_raises_the_shop_level_and_the_stock()
    {
        // Opening the shop fills its stock for shop level 1.
        var shop = Call("getRadarShopInfo")[1];
        Assert.Equal(new List<int> { 1, 2, 3, 4 }, Ids(shop["sell_info"]));   // row 5 needs shop Lv 2
        Assert.Equal(2, J.I(J.Find(shop["sell_info"], "id", 3), "type"));      // the waveguide tab
        // Row 1 costs 20 waveguide (item 50001), taking the starting 100 down to 80.
        var r = Call("buyRadarShopItem", 1);   // 300|1 for 20 waveguide
        Assert.Equal(1, J.I(r[1]["radar"], "radar_id"));
        Assert.Equal(80, _p.ItemCount(50001));
        // Each row sells once until a restock.
        Assert.Equal(2, Code(Call("buyRadarShopItem", 1)));     // sold out
        Assert.Equal(100, Code(Call("buyRadarShopItem", 2)));   // 150 waveguide
        // Row 3 sells waveguide for 20 crystals, so 500 becomes 480.
        Assert.Equal("50001|10", J.S(Call("buyRadarShopItem", 3)[1], "get_item"));
        Assert.Equal((90, 480), (_p.ItemCount(50001), Gold));
        var info = _p["radar_shop"]["shop_info"];
        // Two successful buys gave 10 exp each. The failed buy gave none.
        Assert.Equal((1, 20), (J.I(info, "shop_level"), J.I(info, "shop_exp")));   // 10 a buy, Lv 1 needs 100
        // Setting the exp to 95 makes the next buy cross the level-1 threshold of 100.
        info["shop_exp"] = 95;
        Call("buyRadarShopItem", 4);
        // Trace: 95 + 10 = 105. Level 1 takes 100, so level 2 starts with 5.
        Assert.Equal((2, 5), (J.I(info, "shop_level"), J.I(info, "shop_exp")));
        // A forced refresh restocks the rows sold, and shop level 2 adds row 5.
        Assert.Equal(new List<int> { 1, 2, 3, 4, 5 }, Ids(Call("refreshForce")[1]));
    }

    [Fact]
    public void A_paid_refresh_costs_10_crystals_five_times_until_the_timed_restock()
    {
        // The shop is opened first so its stock and refresh counter exist before the purchase.
        Call("getRadarShopInfo");
        Call("buyRadarShopItem", 1);
        Assert.Contains(1, Ids(Call("refreshForce")[1]));   // restocked
        Assert.Equal(490, Gold);
        // Five refreshes at 10 each bring 500 down to 450 and use up the day's count.
        for (int i = 0; i < 4; i++) Call("refreshForce");
        Assert.Equal(450, Gold);
        Assert.Equal(2, Code(Call("refreshForce")));   // "今日刷新次数已用完"
        var info = _p["radar_shop"]["shop_info"];
        // Moving the restock time into the past makes the next shop read restore five refreshes
        // and set a new restock time.
        info["next_refresh_ts"] = (int)J.Now - 1;
        Assert.Equal(5, J.I(Call("getRadarShopInfo")[1]["shop_info"], "refresh_times"));
        // The new restock time lies more than 21000 past J.Now.
        Assert.True(J.L(info, "next_refresh_ts") > J.Now + 21000);
        _p.Info["ugold"] = 9;
        // With 9 crystals the 10-crystal refresh fails, and the counter stays at 5.
        Assert.Equal(100, Code(Call("refreshForce")));
        Assert.Equal(5, J.I(info, "refresh_times"));
    }

    [Fact]
    public void The_radar_catalogue_lists_only_radar_rows_and_a_top_shop_level_keeps_the_last_exp()
    {
        // Row 1 sells item 300 and row 3 sells waveguide. GetBaseRadar is expected to keep only
        // row 1.
        var shop = new DataRadarShop();
        shop.Init(new Dictionary<int, cfg_radar_shop> { [1] = new cfg_radar_shop { id = 1, sell_item = "300|1", cost_item = "50001|20" }, [3] = new cfg_radar_shop { id = 3, sell_item = "50001|10", cost_item = "10|20" } });
        Assert.Equal(new[] { 1 }, shop.GetBaseRadar().Select(r => r.id));
        var lv = new DataLvRadarShop();
        lv.Init(new List<cfg_lv_radar_shop> { new cfg_lv_radar_shop { lv = 1, exp = 100 }, new cfg_lv_radar_shop { lv = 2, exp = 200 } });
        Assert.Equal(200, lv.GetExp(2));
        // A level past the last row gives the last row's exp, 200.
        Assert.Equal(200, lv.GetExp(9));
    }
}

// One player run: shipyard guard search and upgrade, idle ships and rebuild count (G11); the flagship's level, equipment
// and tech-clone (G13); radar equip, reform and dismantle (G15); unlock 导弹舰 from parts and its reveal (G14); refill
// soldiers, auto refill and the swap into the fleet (G12); buy in the radar shop (G16).
public class ShipRunFixture : RunFixture
{
    /// <summary>
    /// YesNo ends with a slash, so the button names are appended to it. The paths with spaces are
    /// written in quotes inside the script.
    /// </summary>
    const string Yes = "AlertRoot[1]/AlertYesNoWithPrompt(Clone)/Main/Button/BtnYes", YesNo = "AlertRoot/AlertYesNo(Clone)/Main/Button/";
    const string Def = "Dialogs/_D_Shipyard/Tab_Def/Scroll View/Viewport/Content/Item";
    const string Fl = "Dialogs/_D_Fleet/Tab_1/List/Viewport/Content/List_1/Busy/";
    const string Air = "Dialogs/_D_Airship/_D_Airship02/";
    const string Bag = "Dialogs/_D_Bag/Tap_T1/Scroll_root/Viewport/ContentsAll/Content_2/List_01/Type2/";
    const string Menu = "Loading/pfb_MainMenuBottom/Canvas/Menu/Button_Root_Main/";
    const string Shop = "Dialogs/_D_RadarShop/Tab_01/Scroll View/Viewport/Content/";
    /// <summary>
    /// These fields are filled once the script ends, as parsed JSON copies of the player's state.
    /// </summary>
    public JsonData Guards, Ships, Equips, Radars, Items, Info, RadarShop;

    public ShipRunFixture()
    {
        // The script is a new-account run for "ships_a", then one command per line: click, until,
        // find, wait, show. G13 runs before G12 because the 240 soldier cap checked there needs
        // G13's level and cannon. G14 unlocks 导弹舰 before G12 swaps it in.
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "ships_a") +
            // G11
            "click City/Scene/Buildings/8/Root/Model\nuntil Dialogs/_D_Shipyard/Btn_Tab2\nclick Dialogs/_D_Shipyard/Btn_Tab2\n" +
            "until Dialogs/_D_Shipyard/Tab_Def/Bottom/Copy/ButtonGet\nclick Dialogs/_D_Shipyard/Tab_Def/Bottom/Copy/ButtonGet\n" +
            "until \"" + Def + "/ButtonUpgrade\"\nfind 级军港守卫\nfind 军港2级解锁\nclick " + Def + "/ButtonUpgrade\n" +
            "until " + Yes + "\nfind 升级守卫\nclick " + Yes + "\nuntil 升级成功\nfind 升级成功\n" +
            "click Dialogs/_D_Shipyard/Btn_Tab3\nuntil \"Dialogs/_D_Shipyard/Tab_Idle/Scroll View/Viewport/Content/Item/Busy/Text_01\"\nfind 歼击舰\nfind 当前上阵战舰数量\n" +
            "click Dialogs/_D_Shipyard/Btn_Tab4\nuntil Dialogs/_D_Shipyard/Tab_Rebuild/Text_times\nfind 高级重建基地次数\n" +
            "click Dialogs/_D_Shipyard/__BtnClose\nwait 30\n" +
            // G13: level with an exp book (a hold of one frame), equip the cannon, open the tech-clone and activate it
            "click " + Menu + "Button_Fleet\nuntil " + Fl + "Btn_detail\nclick " + Fl + "Btn_detail\nuntil " + Air + "Button/01\n" +
            "click " + Air + "Button/01\nuntil Dialogs/_D_ShipUpgrade/Main/Main/Exp01/Button\nclick Dialogs/_D_ShipUpgrade/Main/Main/Exp01/Button\n" +
            "until 战舰升级成功\nwait 10\nfind Lv.2\nfind 3000\nclick Dialogs/_D_ShipUpgrade/__BtnClose\nwait 30\n" +
            "click " + Air + "Equip/Equip01/03\nuntil \"Dialogs/_D_Top_Airship_Equip/ScaleRoot/Main_02/Scroll View/Viewport/Content/Item/Button\"\n" +
            "click Dialogs/_D_Top_Airship_Equip/ScaleRoot/Main_02/Scroll View/Viewport/Content/Item/Button\nuntil \"秒伤 +10\"\nfind 秒伤\n" +
            "click " + Air + "Equip/Equip01/03\nuntil Dialogs/_D_Top_Airship_Equip/ScaleRoot/Main_01/Button\nfind 中级火炮\n" +
            "click Dialogs/_D_Top_Airship_Equip/ScaleRoot/Main_01/Button\nwait 60\nclick Dialogs/_D_Top_Airship_Equip/__BtnClose\nwait 30\n" +
            "click " + Air + "Button/03\nuntil \"Dialogs/_D_Top_TechClone/Main/Scroll View/Viewport/Content/Item/Button\"\nfind 火控克隆\n" +
            "click Dialogs/_D_Top_TechClone/Main/Scroll View/Viewport/Content/Item/Button\nuntil 已达成\nfind 已达成\n" +
            "click Dialogs/_D_Top_TechClone/__BtnClose\nclick Dialogs/_D_Airship/__BtnClose\nclick Dialogs/_D_Fleet/__BtnClose\nwait 30\n" +
            // G15: the first radar of the bag (精良雷达, the higher quality) onto the ship, reform it once; dismantle: first with nothing placed, then the free 初级雷达
            "click City/Scene/Buildings/11/Root/Model\nuntil \"Dialogs/_D_Radar/Bag/Scroll View/Viewport/Content/Item/ImageIcon\"\n" +
            "click Dialogs/_D_Radar/Bag/Scroll View/Viewport/Content/Item/ImageIcon\nuntil Dialogs/_D_RadarDetail/Main/02/Btns/Btn_equip\nfind 护盾提高\n" +
            "click Dialogs/_D_RadarDetail/Main/02/Btns/Btn_equip\nuntil Dialogs/_D_Radar/Inf/RadarInfo/ButtonReform\nfind 防空提高\n" +
            "click Dialogs/_D_Radar/Inf/RadarInfo/ButtonReform\nuntil Dialogs/_D_RadarReform/Inf/WireObj/Btn_reform\nfind 消耗天线\n" +
            "click Dialogs/_D_RadarReform/Inf/WireObj/Btn_reform\nuntil \"精良雷达 +1\"\nfind 精良雷达 +1\nfind 消耗天线\n" +
            "click Dialogs/_D_RadarReform/__BtnClose\nwait 30\n" +
            "click Dialogs/_D_Radar/CloseBtn/ButtonResolve\nuntil Dialogs/_D_RadarResolve/Main/Main/Btn_resolve\n" +
            "click Dialogs/_D_RadarResolve/Main/Main/Btn_resolve\nwait 5\nfind 您需要\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "click Dialogs/_D_RadarResolve/Main/Main/Btn_place\nwait 5\nclick Dialogs/_D_RadarResolve/Main/Main/Btn_resolve\n" +
            "until Dialogs/_D_MissionAccomplished/Main/ButtonGet\nfind 拆解获得\nfind x5\nclick Dialogs/_D_MissionAccomplished/Main/ButtonGet\nwait 30\n" +
            "click Dialogs/_D_RadarResolve/__BtnClose\nclick Dialogs/_D_Radar/__BtnClose\nwait 30\n" +
            // G16: 初级雷达 for waveguide; 精良雷达 (150) is short of waveguide: the jump to the waveguide tab, 10 bought for crystals; a paid refresh
            "click City/Scene/Buildings/11/Root/Model\nuntil Dialogs/_D_Radar/CloseBtn/ButtonBuy\nclick Dialogs/_D_Radar/CloseBtn/ButtonBuy\n" +
            "until \"" + Shop + "Item[1]/Button\"\nfind 雷达\nclick \"" + Shop + "Item[1]/Button\"\nuntil Dialogs/_D_BuyRadar/Main/Main/Btn\n" +
            "click Dialogs/_D_BuyRadar/Main/Main/Btn\nuntil Dialogs/_D_GetRadarItem/Close\nfind 火力提高\nclick Dialogs/_D_GetRadarItem/Close\nwait 30\n" +
            "click \"" + Shop + "Item/Button\"\nuntil Dialogs/_D_BuyRadar/Main/Main/Btn\nclick Dialogs/_D_BuyRadar/Main/Main/Btn\nuntil Dialogs/_D_JumpConfirm/Inf_04/Button\n" +
            "find 波导不足\nclick Dialogs/_D_JumpConfirm/Inf_04/Button\nuntil \"Dialogs/_D_RadarShop/Tab_02/Scroll View/Viewport/Content/Item/Button\"\nfind 波导x10\n" +
            "click \"Dialogs/_D_RadarShop/Tab_02/Scroll View/Viewport/Content/Item/Button\"\nuntil " + YesNo + "BtnYes\nclick " + YesNo + "BtnYes\nwait 30\n" +
            "click Dialogs/_D_RadarShop/Btn_Tap/Btn_Tab1\nwait 30\nclick Dialogs/_D_RadarShop/Tab_01/Banner_02/Button\nuntil " + YesNo + "BtnYes\nfind 氪晶刷新\n" +
            "click " + YesNo + "BtnYes\nuntil 剩余刷新次数：4\nuntil 20/100\nfind 剩余刷新次数\nfind /100\nclick Dialogs/_D_RadarShop/__BtnClose\nclick Dialogs/_D_Radar/__BtnClose\nwait 30\n" +
            // G14
            "click " + Menu + "Button_Bag\nuntil Dialogs/_D_Bag/Btn_Tap/Btn_02\nclick Dialogs/_D_Bag/Btn_Tap/Btn_02\nuntil " + Bag + "Btn_use\nfind /20\n" +
            "click " + Bag + "Btn_use\nuntil " + YesNo + "BtnYes\nfind 零件解锁\nclick " + YesNo + "BtnYes\nuntil Dialogs/_D_ShipDisplay/UI/Btn_finish\nfind 恭喜获得\n" +
            "click Dialogs/_D_ShipDisplay/UI/Btn_finish\nuntil Dialogs/_D_ShipDisplay/__BtnClose\nfind 士兵载量\nshow\nclick Dialogs/_D_ShipDisplay/__BtnClose\nwait 30\n" +
            "click Dialogs/_D_Bag/__BtnClose\nwait 30\n" +
            // G12: refill (20 soldiers in the barracks), refill again with none left, auto refill on, swap 导弹舰 in (keep the equipment)
            "click " + Menu + "Button_Fleet\nuntil " + Fl + "Btn_addsoldier\nuntil 50/240\nfind /24\nclick " + Fl + "Btn_addsoldier\nuntil 士兵补充完毕\nuntil 70/240\nfind /24\n" +
            "click " + Fl + "Btn_addsoldier\nuntil Dialogs/_D_JumpConfirm/Inf_01/Text\nfind 士兵不足\nclick Dialogs/_D_JumpConfirm/__BtnClose\nwait 30\n" +
            "click Dialogs/_D_Fleet/AutoRepair/Btn_enable\nuntil Dialogs/_D_Fleet/AutoRepair/Btn_disenable\n" +
            "click " + Fl + "Btn_exchange\nuntil \"Dialogs/_D_Top_ChangeFleet/Main/Main/Busy/Main_02/Viewport/Content/Item/Busy/Btn_01\"\nfind 导弹舰\n" +
            "click Dialogs/_D_Top_ChangeFleet/Main/Main/Busy/Main_02/Viewport/Content/Item/Busy/Btn_01\nuntil " + YesNo + "BtnNo\nfind 是否将下阵\nclick " + YesNo + "BtnNo\n" +
            "wait 60\nfind 导弹舰\n" +
            "@state\n", _ =>
            {
                // Holding the world lock keeps the server from changing the player while its state
                // is read and copied.
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("ships_a");
                    // The copies are taken only once ship 102001 sits in fleet 1, so G12's swap is
                    // included.
                    PlayerRun.Until(Run.Server.World, () => J.I(J.Find(p["ships"], "ship_id", 102001), "team_id") == 1);   // the exchange's reply may be on its way
                    // Serialising and parsing again gives the tests objects separate from the
                    // server's live data.
                    Guards = J.Parse(p["shipyard_monsts"].ToJson()); Ships = J.Parse(p["ships"].ToJson()); Equips = J.Parse(p["ship_equips"].ToJson());
                    Radars = J.Parse(p["radars"].ToJson()); Items = J.Parse(p["items"].ToJson()); Info = J.Parse(p.Info.ToJson()); RadarShop = J.Parse(p["radar_shop"].ToJson());
                }
            });
    }
}

/// <summary>
/// Each test here reads the same finished run through _f instead of playing it again.
/// </summary>
public class ShipJobsPlayerTests : RunTests<ShipRunFixture>
{
    public ShipJobsPlayerTests(ShipRunFixture f) : base(f) { }
    /// <summary>
    /// Unlike the rules tests, these helpers read the copies made after the run.
    /// </summary>
    JsonData Ship(int id) => J.Find(_f.Ships, "ship_id", id);
    /// <summary>
    /// An item's count is found by its itemid in the copied bag.
    /// </summary>
    int Item(int id) => J.I(J.Find(_f.Items, "itemid", id), "count");

    [Fact]
    public void G11_a_guard_is_found_and_upgraded_and_the_idle_and_rebuild_tabs_show()
    {
        Has(PlayerRun.InCity);
        Has("Lock/Text  \"军港2级解锁\"");
        Has("\"是否花费15氪晶升级守卫\"");   // the full cfg_lv_yard Lv 1 lvup_cost, which is taken
        Has("Busy/Text_01  \"<Color=#CCCCCCFF>[炮艇]歼击舰 +1</Color>\"");
        Has("TextNum  \"当前上阵战舰数量：1/1\"");
        Has("Text_times  \"高级重建基地次数：0\"");
        // Model 200002 shows the upgrade was applied, not only offered.
        Assert.Equal(200002, J.I(_f.Guards["all"][0], "ship_id"));
    }

    [Fact]
    public void G12_soldiers_are_refilled_auto_refill_is_on_and_the_new_ship_takes_the_slot()
    {
        // This count was read before the refill.
        Has("Text_solider  \"50/240\"");   // since G13: Lv 2 (200 × 1.1) and the 中级火炮 (+20)
        Has("Text_solider  \"70/240\"");
        Has("指挥官，您战舰的士兵不足！");
        Has("是否将下阵战舰的装备全部卸下？");
        // The flag comes from clicking the enable button in G12.
        Assert.Equal(1, J.I(_f.Info, "auto_give_soldier"));
        Assert.Equal(1, J.I(Ship(102001), "team_id"));
        Assert.Equal(0, J.I(Ship(101001), "team_id"));
        // This is the opposite of the rules test, where passing 1 detached the item.
        Assert.Equal(101001, J.I(J.Find(_f.Equips, "ue_id", 1), "uship_id"));   // "No": the equipment stays on
    }

    [Fact]
    public void G13_the_flagship_levels_up_takes_and_upgrades_a_cannon_and_activates_its_clone()
    {
        Has("战舰升级成功");
        // Trace: one book gives 5000 exp. Level 2 starts at 2000, so 3000 falls into a span of
        // 6000 - 2000 = 4000.
        Has("Slider/Text  \"3000/4000\"");
        Has("NameAfter  \"中级火炮\"");
        Has("Actived/Text  \"已达成\"");
        var s = Ship(101001);
        Assert.Equal(2, J.I(s, "ship_lv"));
        Assert.Equal("1|0", J.S(s, "tech_clone"));
        // The cannon was upgraded once, from model 1001 to 1002, which used up the one 1002
        // material.
        Assert.Equal(1002, J.I(J.Find(_f.Equips, "ue_id", 1), "id"));
        Assert.Equal(0, Item(1002));
        // One of the five starting exp books was used.
        Assert.Equal(4, Item(14007));
    }

    [Fact]
    public void G14_parts_unlock_the_ship_and_the_reveal_shows_its_stats()
    {
        Has("Text_partNum  \"<Color=#00ff00ff>20</Color>/20\"");
        Has("确定使用20个零件解锁战舰导弹舰吗?");
        Has("Text_title  \"恭喜获得\"");
        Has("Text_hp  \"士兵载量:\"");
        foreach (var v in new[] { "Text_damage \"150\"", "Text_shield \"40\"", "Text_antiair \"30\"", "Text_hp \"300\"" })
            Has("ship_data/Text_value/" + v);   // 导弹舰's own stat_mod, not its type's cfg_fight row
        Assert.NotNull(Ship(102001));
        // All 20 parts were spent on the unlock.
        Assert.Equal(0, Item(1102001));
    }

    [Fact]
    public void G15_a_radar_is_equipped_with_a_locked_attribute_naming_the_quality_it_needs_reformed_and_another_dismantled()
    {
        Has("防空提高2%(<Color=#00CCFFFF>精良</Color>)");   // locked on the quality-1 flagship: the quality it needs
        Has("Text_cost  \"消耗天线 10\"");
        Has("TextName  \"精良雷达 +1\"");
        Has("您需要至少放置一个雷达");
        Has("TextType  \"拆解获得\"");
        Has("CountText  \"x5\"");   // 初级雷达: resolve_wire 5
        var r = J.Find(_f.Radars, "id", 2);
        // The equipped radar is instance 2, reformed once. Radar 1 was dismantled.
        Assert.Equal((101001, 1), (J.I(r, "ship_id"), J.I(r, "upgrade_lv")));
        Assert.Null(J.Find(_f.Radars, "id", 1));
        // Trace: 50 antennas, 10 spent on the reform, 5 back from dismantling radar 1 at level 0.
        Assert.Equal(50 - 10 + 5, Item(50002));
        Assert.DoesNotContain("[exception]", _f.Output);
    }

    [Fact]
    public void G16_a_radar_is_bought_for_waveguide_the_shortfall_jumps_to_the_waveguide_tab_and_a_refresh_is_paid()
    {
        Has("Tab_01/Scroll View/Viewport/Content/Item/Text_Name  \"精良雷达\"");   // place 1 before 初级雷达's 2
        Has("Tab_01/Scroll View/Viewport/Content/Item[1]/Text_Name  \"初级雷达\"");
        Has("指挥官，您的波导不足!");
        Has("Item/Text_Name  \"波导x10\"");
        Has("是否花费10氪晶刷新");
        Has("TextCount  \"剩余刷新次数：4\"");
        Has("Text_intimacyProcText  \"20/100\"");
        // The radar bought in G16 has radar_id 1.
        Assert.Contains(J.Items(_f.Radars), r => J.I(r, "radar_id") == 1);   // the G15 one is dismantled
        // Trace: 100 waveguide, 20 for the radar, 10 bought with crystals, for 90.
        Assert.Equal(100 - 20 + 10, Item(50001));
        var info = _f.RadarShop["shop_info"];
        // One paid refresh leaves 4. Two successful buys at 10 exp each make 20.
        Assert.Equal((4, 20), (J.I(info, "refresh_times"), J.I(info, "shop_exp")));
    }
}
