/*
 * Checks missions, rebel stages and battle reports in the same two ways. MissionBattleJobsTests
 * calls handlers for the base class's player and edits its JSON rows (level, a building, stars,
 * ships, stamina, items) to reach each case. MissionBattleRunFixture plays a new account through
 * one scripted session of attack, blueprint search, part purchase, sweep, mission claim and
 * mailbox replay. At its final '@' line it copies the stars, claimed missions, item counts and
 * stamina, and MissionBattleJobsPlayerTests asserts on that output and copy.
 */
using System;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The jobs of missions, rebel stages and battles G30-G32. Rules and error paths, through the server's handlers and the p16.sql rows.
public class MissionBattleJobsTests : ServerRules
{
    public MissionBattleJobsTests() : base("stage-rules") { }

    /// <summary>
    /// The current stamina, read again on each use so that every assertion sees the latest value.
    /// </summary>
    int Tili => J.I(_p.Info, "u_tili");
    /// <summary>
    /// The player's star row for a stage, which is null until the stage is first won.
    /// </summary>
    JsonData Star(int mid) => J.Find(_p["rebel_stars"], "mid", mid);
    JsonData Missions() => Call("getMissionInfo")[1];
    /// <summary>
    /// The first mission with that tid in a list, or null; the reward test uses null to see a
    /// claimed mission gone.
    /// </summary>
    static JsonData Tid(JsonData list, int tid) => J.Items(list).FirstOrDefault(m => J.I(m, "tid") == tid);

    // ---- G30 missions

    [Fact]
    public void Only_the_first_main_mission_shows_and_a_goal_counts_as_one_when_reached()
    {
        var list = Missions();
        // At the start the main mission is tid 30, and no branch mission with gtype 0 is listed.
        Assert.Equal(30, J.I(list["main_mission"], "tid"));
        Assert.DoesNotContain(J.Items(list["branch_mission"]), m => J.I(m, "gtype") == 0);
        Assert.Equal(new[] { 20010, 20020 }, J.Items(list["mission"]).Select(m => J.I(m, "tid")));   // the world mission bar
        // Tid 3 asks for commander level 10, so it shows no progress at level 5; once ulevel is 10
        // it is finished with do_number 1.
        var grow = Tid(list["branch_mission"], 3);   // commander level 10 (Lv 5 now)
        Assert.Equal(0, J.I(grow, "finished"));
        Assert.Equal(0, J.I(grow, "do_number"));
        _p.Info["ulevel"] = 10;
        grow = Tid(Missions()["branch_mission"], 3);
        Assert.Equal(1, J.I(grow, "finished"));
        Assert.Equal(1, J.I(grow, "do_number"));
    }

    [Fact]
    public void A_reward_is_given_once_and_only_for_a_finished_mission()
    {
        // Claiming before the goal is met gives the unfinished text; after level 10 the reward
        // lists item 10 first and ugold reaches 550.
        Assert.Equal("任务尚未完成", Text(Call("getMissionReward", 3)));
        _p.Info["ulevel"] = 10;
        var r = Call("getMissionReward", 3);
        Assert.Equal(10, J.I(r[1]["get_items"][0], "itemid"));
        Assert.Equal(550, J.I(_p.Info, "ugold"));
        // A second claim is refused, the mission leaves the branch list, and an unknown tid gets
        // the not-found text.
        Assert.Equal("奖励已领取", Text(Call("getMissionReward", 3)));
        Assert.Null(Tid(Missions()["branch_mission"], 3));
        Assert.Equal("任务不存在", Text(Call("getMissionReward", 99999)));
    }

    [Fact]
    public void The_main_mission_moves_on_when_its_reward_is_taken()
    {
        // Raising building type 3 to level 2 finishes main mission 30, and claiming it replaces it
        // with 320.
        J.Find(_p["buildings"], "building_type", 3)["building_level"] = 2;
        Assert.Equal(1, J.I(Missions()["main_mission"], "finished"));
        Call("getMissionReward", 30);
        Assert.Equal(320, J.I(Missions()["main_mission"], "tid"));
    }

    // ---- G31 rebel stages

    [Fact]
    public void An_attack_spends_stamina_won_or_lost_and_only_a_win_opens_the_next_stage()
    {
        // After the win stamina is 94, and after the later loss it is 88: each attack costs 6
        // whatever its result.
        var r = Call("atkDungeon", "1");
        Assert.Equal(1, J.I(r[1], "win"));
        Assert.Equal(3, J.I(r[1]["battle_report"], "star"));   // lost under a third of its soldiers
        Assert.Equal(94, Tili);
        Assert.Equal(2, J.I(_p["rebel"], "next_rebel"));
        Assert.Equal(1, J.I(Star(1), "win_count"));
        Assert.Equal(1, _p.ItemCount(34));                     // the prize's ship part
        // Stage 3 lies past next_rebel 2, so it is refused.
        Assert.Equal("未发现叛军", Text(Call("atkDungeon", "3")));   // beyond the next stage
        _p["ships"][0]["cannon"] = 10;                         // too weak for stage 2 now
        // The loss leaves next_rebel at 2 and writes no star row for stage 2.
        var lost = Call("atkDungeon", "2");
        Assert.Equal(0, J.I(lost[1], "win"));
        Assert.Equal(88, Tili);
        Assert.Equal(2, J.I(_p["rebel"], "next_rebel"));
        Assert.Null(Star(2));
        // 5 stamina is less than the 6 an attack costs, so the attack answers 100.
        _p.Info["u_tili"] = 5;
        Assert.Equal(100, Code(Call("atkDungeon", "2")));
    }

    [Fact]
    public void Sweeping_needs_three_stars_or_a_month_card_and_multiplies_cost_and_prize()
    {
        // Sweeping a stage that was never won, or won with only 2 stars, answers code 3.
        Assert.Equal(3, Code(Call("sweepDungeon", "1", 1)));
        Call("atkDungeon", "1");
        Star(1)["star"] = 2;
        Assert.Equal(3, Code(Call("sweepDungeon", "1", 1)));
        Star(1)["star"] = 3;
        long metal = J.L(_p.Res, "num_metal");
        // A sweep of 2 costs 12 stamina, 6 a sweep, and adds two wins to the first one for
        // win_count 3.
        var r = Call("sweepDungeon", "1", 2)[1];
        Assert.Equal(12, J.I(r, "tili_cost"));
        Assert.Equal("1|1000,2|1000,34|2", J.S(r, "prize"));
        Assert.Equal(metal + 1000, J.L(_p.Res, "num_metal"));
        Assert.Equal(3, J.I(Star(1), "win_count"));
        Star(1)["star"] = 1;
        // With a month card ending an hour from now, even a 1-star stage can be swept.
        _p.D["month_card"] = J.Obj("card_end_ts", J.Now + 3600);
        Assert.Equal(1, Code(Call("sweepDungeon", "1", 1)));
    }

    [Fact]
    public void Searching_needs_a_beaten_stage_and_its_price_in_ship_parts()
    {
        // Without a win the search is refused; one win gives only one of the two parts the
        // blueprint needs, so it answers 100 and the part is kept.
        Assert.Equal("请先击败该叛军", Text(Call("getRebelEquip", 1)));
        Call("atkDungeon", "1");                               // 1 part
        Assert.Equal(100, Code(Call("getRebelEquip", 1)));     // the blueprint costs 2
        Assert.Equal(1, _p.ItemCount(34));
        // One part is bought for one ugold, leaving 499; the search then takes both parts, gives
        // item 2002, and a repeat gets the already-found text.
        Assert.Equal(1, J.I(Call("buyComponent", 1)[1]));      // cfg_item_price 34: a crystal a part, as _D_JumpConfirm asks
        Assert.Equal(499, J.I(_p.Info, "ugold"));
        var r = Call("getRebelEquip", 1)[1];
        Assert.Equal(2, J.I(r, "cost_item"));
        Assert.Equal(2002, J.I(r["get_items"][0], "itemid"));
        Assert.Equal(0, _p.ItemCount(34));
        Assert.Equal("奖励已被找到", Text(Call("getRebelEquip", 1)));
        Assert.Equal(2, Code(Call("buyComponent", 0)));
    }

    [Fact]
    public void Of_two_reward_ships_the_first_search_is_free_and_the_second_costs_the_others_price()
    {
        // A 3-star row for stage 3 and 30 parts are added by hand so that both ship searches can
        // be paid.
        _p["rebel_stars"].Add(J.Obj("mid", 3, "win_count", 1, "star", 3, "get_first", 0, "get_second", 0));
        _p.AddItem(34, 30);
        var first = Call("getRebelShip", 3)[1];
        Assert.Equal(0, J.I(first, "cost_item"));
        // get_first shows which ship the free search gave, and the second search costs the
        // remaining ship's price, 20 if the first came and 10 otherwise.
        bool gotFirst = J.I(first, "get_first") == 1;
        var second = Call("getRebelShip", 3)[1];
        Assert.Equal(gotFirst ? 20 : 10, J.I(second, "cost_item"));   // ship_reward "101001|1|1|10,102001|1|1|20"
        // After two searches both flags are set, and a third search answers code 3.
        Assert.Equal(1, J.I(second, "get_first") & J.I(second, "get_second"));
        Assert.Equal(3, Code(Call("getRebelShip", 3)));
    }

    // ---- G32 battle reports

    [Fact]
    public void A_stage_fight_keeps_a_replay_whose_hits_add_up_to_the_losses()
    {
        // The stage's report is fetched by owner and report_id, the same way as a mail's report.
        var b = Call("atkDungeon", "1")[1]["battle_report"];
        var rep = Call("getBattleReport", J.I(b, "owner"), J.S(b, "report_id"))[1];
        var ships = J.Items(rep["atk_ships"]).Concat(J.Items(rep["def_ships"])).ToList();
        Assert.Equal(4, ships.Count);
        foreach (var s in ships)
        {
            // Each fire entry is summed as [damage, target uuid], and the damage aimed at a ship
            // must add up to its kill_hp.
            long hits = J.Items(rep["rounds"]).SelectMany(r => J.Items(r["fire"])).Where(f => J.I(f[1]) == J.I(s, "ship_uuid")).Sum(f => J.L(f[0]));
            Assert.Equal(J.L(s, "kill_hp"), hits);
        }
        // The player's ship keeps the hp it ended the fight with, hp_before minus kill_hp.
        Assert.Equal(J.L(_p["ships"][0], "hp"), J.L(rep["atk_ships"][0], "hp_before") - J.L(rep["atk_ships"][0], "kill_hp"));
    }
}

// One player run from a new account: beat rebel stage 1 (its battle plays), search its blueprint without enough parts, sweep it,
// search again; claim the mission the win finished and follow the main mission; replay the battle report in the mailbox (G30-G32).
public class MissionBattleRunFixture : RunFixture
{
    public JsonData Stars, Got;
    public int Parts, Blueprints, Tili;

    public MissionBattleRunFixture()
    {
        // Path prefixes: M is the bottom menu, S the stage-list entry the script attacks, D the
        // stage detail, Q the search dialog, L the mission list and E the mailbox.
        const string M = "Loading/pfb_MainMenuBottom/", S = "Dialogs/_D_Stages/Scroll View/Viewport/Content/Item[2]/StageItem(Clone)/Boss/",
            D = "Dialogs/_D_StageDetail/", Q = "Dialogs/_D_Top_SearchItem/", L = "Dialogs/_D_Mission/Tab_01/Scroll View/Viewport/Content/", E = "Dialogs/_D_Email/";
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "missions") +
            // G31/G32: attack stage 1; the battle scene plays the server's report, then the result
            "click " + M + "Canvas/Menu/Button_Root_Main/Button_Stages\nuntil \"" + S + "Button\"\n" +
            "click " + S + "Button\nuntil " + D + "Main/BtnAttack\nclick " + D + "Main/BtnAttack\n" +
            "until Battle/BattleUI/pfb_BattleShipUI(Clone)\nshow\nuntil 战斗胜利\nshow\n" +
            // G31: the blueprint search wants 2 parts (1 owned): the missing one is bought, then a sweep brings one more
            "click " + S + "RewardShipRight/Btn\nuntil " + Q + "Btn\nclick " + Q + "Btn\nuntil 机体组件不足\nfind 机体组件不足\nclick Dialogs/_D_JumpConfirm/Inf_04/Button\nuntil 购买成功\nclick " + Q + "__BtnClose\nwait 30\n" +
            "click " + S + "Button\nuntil " + D + "Main/BtnSweep\nclick " + D + "Main/BtnSweep\nuntil 已通关2次\nclick " + D + "__BtnClose\nwait 30\n" +
            "click " + S + "RewardShipRight/Btn\nuntil " + Q + "Btn\nclick " + Q + "Btn\nuntil 精良图纸\nwait 30\nclick Dialogs/_D_Stages/__BtnClose\nwait 10\n" +
            // G30: the beaten stage finished the rebel mission: claim it; then Go on the main mission
            "click " + M + "MoreButton/Button_Root_2nd/Button_Task\nuntil 剿灭叛军(1/1)\nshow\n" +
            "click " + L + "Item[4]/Busy/ButtonGet\nuntil x3,000\nwait 10\nshow\n" +
            "click " + L + "Item/Busy/ButtonGoto\nwait 10\n" +
            // G32: the mailbox's battle report replays and comes back
            "click " + M + "Canvas/Menu/Button_Root_Main/Button_Mail\nuntil " + E + "Btn_Tab2\nclick " + E + "Btn_Tab2\nwait 5\n" +
            "click " + E + "List_Normal/Viewport/Content/Item[1]/Btn_open\nuntil Dialogs/_D_Top_Email/MailTab3/FightInf/Btns/Btn_replay\n" +
            "click Dialogs/_D_Top_Email/MailTab3/FightInf/Btns/Btn_replay\nuntil Battle/BattleUI/pfb_BattleShipUI(Clone)\nshow\n" +
            "until Dialogs/_D_Top_Email/MailTab3/Victory/Text_title\nshow\n@state\n", _ =>
            {
                // At the final '@state' line the player is looked up by account under the world's
                // lock, and its rows are copied out.
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("missions");
                    Stars = J.Parse(p["rebel_stars"].ToJson()); Got = J.Parse(p["mission_got"].ToJson());
                    Parts = p.ItemCount(34); Blueprints = p.ItemCount(2002); Tili = J.I(p.Info, "u_tili");
                }
            });
    }
}

public class MissionBattleJobsPlayerTests : RunTests<MissionBattleRunFixture>
{
    public MissionBattleJobsPlayerTests(MissionBattleRunFixture f) : base(f) { }

    [Fact]
    public void G30_the_rebel_mission_finished_by_the_win_is_claimed_and_leaves_the_list()
    {
        Has("Item[4]/Busy/Title \"[支线]剿灭叛军(1/1)\"");
        Has("Item/Busy/Title \"[主线]升级能源矿场(0/1)\"");
        Has("Item[1]/Busy/Title \"[支线]指挥官成长(0/1)\"");   // unfinished first, growth before free missions
        // mission_got holds only tid 4, the claimed rebel mission.
        Assert.Equal("[4]", _f.Got.ToJson());
        Assert.Equal(3, _f.Parts);                               // 1 win + 1 bought + 1 sweep - 2 searched + 2 from the mission
    }

    [Fact]
    public void G31_stage_1_is_won_with_three_stars_swept_and_its_blueprint_found_once_the_missing_part_is_bought()
    {
        Has("战斗胜利");
        // The prompt holds a line break and asks for 1 crystal, the price of the one missing part.
        Has("_D_JumpConfirm/Inf_04/Text  \"机体组件不足\n是否花费1氪晶进行购买？\"");
        Has("购买成功");
        Has("已通关2次");
        Has("Content/Item[1]/StageItem(Clone)/Boss/Button [Button]");        // stage 4, the end of row 2, is its boss
        Has("Content/Item[1]/StageItem(Clone)[2]/Normal/Button [Button]");   // stage 2, its start, is not
        var st = J.Find(_f.Stars, "mid", 1);
        Assert.Equal(3, J.I(st, "star"));
        Assert.Equal(2, J.I(st, "win_count"));
        Assert.Equal(1, J.I(st, "get_first"));
        Assert.Equal(1, _f.Blueprints);
        // 6 for the attack and 6 for the single sweep, which also made win_count 2.
        Assert.Equal(100 - 12, _f.Tili);
    }

    [Fact]
    public void G32_the_stage_fight_and_the_mail_replay_play_in_the_battle_scene_and_come_back()
    {
        // Split gives more than one piece only when the text occurs somewhere in the output.
        Assert.True(_f.Output.Split("Battle/BattleUI/pfb_BattleShipUI(Clone)[3]/pfb_BattleUI/Root/Slider_02").Length > 1);   // 1 ship against 3 rebels
        // Three pieces mean exactly two waits for the battle scene ended, one for the stage fight
        // and one for the mail replay.
        Assert.True(_f.Output.Split("[player] until Battle/BattleUI/pfb_BattleShipUI(Clone): after").Length == 3);
        Has("Dialogs/_D_Top_Email/MailTab3/Victory/Text_title \"进攻胜利\"");
        Assert.DoesNotContain("[exception]", _f.Output);
    }
}
