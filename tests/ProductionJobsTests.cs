using System;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The jobs of production G08-G10 (robot factories, research, workshop). Rules and error paths through the
// server's handlers, the p16.sql rows and the client's rules; then one player run through all three buildings.
public class ProductionJobsTests : ServerRules
{
    public ProductionJobsTests() : base("produce-rules") { }

    long Res(string key) => J.L(_p.Res, key);
    int Gold => J.I(_p.Info, "ugold");
    JsonData Team(int pos) => Jobs_Produce.Team(_p, pos);
    int Soldiers(int pos) => J.I(J.Find(_p["soldiers"], "building_pos", pos), "soldier_count");
    void Finish(JsonData entry) { entry["end_ts"] = J.Now - 1; }

    // ---- G08 soldiers

    [Fact]
    public void Recruiting_makes_steps_times_speed_soldiers_for_as_much_energy_and_a_second_one_waits()
    {
        var r = Call("produceSoldier", 3, 21);   // 3 steps of 60 s, factory Lv 1 (barr_speed 1)
        Assert.Equal(1, Code(r));
        Assert.Equal(3, J.I(r[1]["produce"], "count"));
        Assert.Equal(180, J.I(r[1]["produce"], "total_time"));
        Assert.Equal("3|3", J.S(r[1], "cost_items"));
        Assert.Equal(10000 - 3, Res("num_energy"));
        Assert.Equal(2, Code(Call("produceSoldier", 1, 21)));   // one free queue at Lv 1: "当前没有空闲队列"
        Assert.Equal(1, Code(Call("promoteBarrByGold", 21)));
        var second = Call("produceSoldier", 2, 21);
        Assert.Equal(CityRpc.Wait, J.I(second[1]["produce"], "used"));
        _p["buildings"][J.Items(_p["buildings"]).ToList().FindIndex(b => J.I(b, "building_pos") == 21)]["building_level"] = 2;
        Assert.Equal(2, Code(Call("produceSoldier", 1, 21)));   // both queues hold an entry
    }

    [Fact]
    public void Recruit_time_is_limited_by_the_time_level_and_room_by_the_barracks_capacity()
    {
        Assert.Equal(4, Code(Call("produceSoldier", 121, 21)));   // 121 min > 7200 s (cfg_lv_barr_upgrade Lv 1)
        Assert.Equal(4, Code(Call("produceSoldier", 0, 21)));
        Assert.Equal(3, Code(Call("produceSoldier", 1, 22)));     // factory B not built
        Jobs.AddSoldiers(_p, 21, 500 - 20 - 2);                  // 498 of 500 held
        Assert.Equal(5, Code(Call("produceSoldier", 3, 21)));     // "兵营容量不足"
        Assert.Equal(1, Code(Call("produceSoldier", 2, 21)));
    }

    [Fact]
    public void Only_a_waiting_recruit_can_be_cancelled_and_its_energy_comes_back()
    {
        Call("promoteBarrByGold", 21);
        int busy = J.I(Call("produceSoldier", 1, 21)[1]["produce"], "id");
        int waiting = J.I(Call("produceSoldier", 5, 21)[1]["produce"], "id");
        Assert.Equal(10000 - 6, Res("num_energy"));
        Assert.Equal(2, Code(Call("soliderProduceCancel", busy)));
        var r = Call("soliderProduceCancel", waiting);
        Assert.Equal("3|5", J.S(r[1], "get_items"));
        Assert.Equal(10000 - 1, Res("num_energy"));
        Assert.Single(J.Items(Team(21)));
    }

    [Fact]
    public void Finished_soldiers_go_into_the_barracks_of_their_factory_once()
    {
        int id = J.I(Call("produceSoldier", 4, 21)[1]["produce"], "id");
        Assert.Equal(2, Code(Call("gainSoldiers", id, 21)));   // still running
        Finish(J.Find(Team(21), "id", id));
        Assert.Equal("301|4", J.S(Call("gainSoldiers", id, 21)[1], "get_items"));
        Assert.Equal(24, Soldiers(21));
        Assert.Equal(2, Code(Call("gainSoldiers", id, 21)));
    }

    [Fact]
    public void Extra_queues_cost_the_gold_barr_row_and_stop_at_its_last_row()
    {
        Assert.Equal(1, Code(Call("promoteBarrByGold", 21)));
        Assert.Equal(1, Code(Call("promoteBarrByGold", 21)));
        Assert.Equal(500 - 50 - 100, Gold);
        var r = Call("promoteBarrByGold", 21);
        Assert.Equal("已经扩展到最大数目了！", J.S(r[1]));
        Assert.Equal(350, Gold);
        // the client's table agrees: two rows, each one's price and the capacity the next one adds
        var f = new DataRobotFactory();
        f.Init(new() { [1] = new cfg_lv_barr { barr_lv = 1, barr_max = 500, barr_speed = 1, free_queue = 1 } },
            new() { [1] = new cfg_lv_gold_barr { g_lv = 1, g_add_max = 100, need_gold = 50 }, [2] = new cfg_lv_gold_barr { g_lv = 2, g_add_max = 200, need_gold = 100 } });
        Assert.Equal(2, f.GetMaxTeamIncreaseCount());
        Assert.Equal(100, f.GetIncreaseTeamPrice(2));
        Assert.Equal(100, f.GetRobotIncreaseCap(0));   // the first bought queue adds 100
        Assert.Equal(0, f.GetRobotIncreaseCap(2));
        Assert.Equal(300, f.GetRobotCapByTeamNum(2));
    }

    [Fact]
    public void A_longer_recruit_time_needs_the_commander_level_and_the_next_rows_cost()
    {
        Assert.Equal(3, Code(Call("upgradeBarrBuyTime")));   // Lv 2 needs commander Lv 10
        _p.Info["ulevel"] = 10;
        Assert.Equal(1, Code(Call("upgradeBarrBuyTime")));
        Assert.Equal(20000 - 5000, Res("num_metal"));
        Assert.Equal(1, Code(Call("produceSoldier", 180, 21)));   // 3 h now allowed
        _p.Info["ulevel"] = 15;
        _p.Res["num_crystal"] = 9999L;
        Assert.Equal(100, Code(Call("upgradeBarrBuyTime")));
        var up = new DataRobotUpgrade();
        up.Init(new() { new cfg_lv_barr_upgrade { lv = 1, ulv = 5, tip_ulv = 3, need_item = "", total_ts = 7200 },
                        new cfg_lv_barr_upgrade { lv = 2, ulv = 10, tip_ulv = 8, need_item = "1|5000", total_ts = 10800 } });
        Assert.Equal(5000, up.GetUpgradeCost(1));
        Assert.Equal(1, up.GetUpgradeCostItem(1));
        Assert.Equal(10, up.GetUpgradeUlv(1));
        Assert.Equal(7200, up.GetMaxProduceTime(1));
    }

    [Fact]
    public void A_crystal_speed_up_finishes_the_recruit_at_a_crystal_a_minute()
    {
        int id = J.I(Call("produceSoldier", 2, 21)[1]["produce"], "id");
        Assert.Equal(2, J.I(Call("soldierProFinishNow", id, 21)[1], "gold"));
        Assert.Equal(498, Gold);
        Assert.Equal(CityRpc.Finish, J.I(J.Find(Team(21), "id", id), "used"));
    }

    // ---- G09 research

    [Fact]
    public void Research_needs_the_lab_level_the_earlier_tech_and_a_free_queue()
    {
        Assert.Equal(4, Code(Call("produceTech", 1002)));   // blvneed2 2, lab Lv 1
        J.Find(_p["buildings"], "building_pos", 6)["building_level"] = 2;
        Assert.Equal(5, Code(Call("produceTech", 1002)));   // tidneed 1001 not finished
        var r = Call("produceTech", 1001);
        Assert.Equal(1, Code(r));
        Assert.Equal(60, J.I(r[1]["produce"], "total_time"));
        Assert.Equal(20000 - 1000, Res("num_metal"));
        Assert.Equal(2, Code(Call("produceTech", 2001)));   // one research queue
        Assert.Equal(3, Code(Call("produceTech", 9999)));
    }

    [Fact]
    public void Each_collected_research_is_one_step_and_the_last_step_finishes_the_tech()
    {
        J.Find(_p["buildings"], "building_pos", 6)["building_level"] = 2;
        for (int step = 1; step <= 5; step++)
        {
            int id = J.I(Call("produceTech", 1001)[1]["produce"], "id");
            Assert.Equal(2, Code(Call("gainTech", id)));   // not done yet
            Finish(J.Find(Team(6), "id", id));
            var t = Call("gainTech", id)[1];
            Assert.Equal(step, J.I(t, "tstep"));
            Assert.Equal(step == 5 ? 1 : 0, J.I(t, "finished"));
        }
        Assert.Equal(6, Code(Call("produceTech", 1001)));    // already finished
        Assert.Equal(1, Code(Call("produceTech", 1002)));    // its successor opens
    }

    [Fact]
    public void The_scouting_tech_9001_and_its_level_9002_are_researched_at_lab_level_5()
    {
        J.Find(_p["buildings"], "building_pos", 6)["building_level"] = 5;
        Assert.Equal(5, Code(Call("produceTech", 9002)));   // tidneed 9001 not finished
        int id = J.I(Call("produceTech", 9001)[1]["produce"], "id");
        Finish(J.Find(Team(6), "id", id));
        Assert.Equal(1, J.I(Call("gainTech", id)[1], "finished"));
        Assert.Equal(1, Code(Call("produceTech", 9002)));
        Assert.Equal(10000 - 2000 - 4000, J.L(_p.Res, "num_energy"));
    }

    // ---- G10 workshop

    [Fact]
    public void A_blueprint_and_the_rows_resources_make_one_material_a_quality_higher()
    {
        var r = Call("produceMaterial", 2001, 3, 28);   // team type 3: a quality-1 blueprint, 1000 crystal + 1000 metal, 300 s
        Assert.Equal(1, Code(r));
        Assert.Equal(1002, J.I(r[1]["produce"], "pid"));
        Assert.Equal(300, J.I(r[1]["produce"], "total_time"));
        Assert.Equal(1, _p.ItemCount(2001));
        Assert.Equal(19000L, Res("num_crystal"));
        Assert.Equal(2, Code(Call("produceMaterial", 2001, 3, 28)));   // one workshop queue
        Assert.Equal(1, Code(Call("promoteBarrByGold", 28)));
        Assert.Equal(CityRpc.Busy, J.I(Call("produceMaterial", 2001, 3, 28)[1]["produce"], "used"));   // a bought queue runs at once: only recruits wait
        _p.AddItem(2001, 1);
        int id = J.I(r[1]["produce"], "id");
        Finish(J.Find(Team(28), "id", id));
        Assert.Equal("1002|1", J.S(Call("gainMaterials", id, 28)[1], "get_items"));
        Assert.Equal(2, _p.ItemCount(1002));   // one in the seed
        Assert.Equal(4, Code(Call("produceMaterial", 2002, 4, 28)));   // type 4 needs workshop Lv 2
        _p.AddItem(2001, -1);
        Assert.Equal(100, Code(Call("produceMaterial", 2001, 3, 28)));  // no blueprint left
    }

    [Fact]
    public void A_lacking_cost_is_refused_in_the_games_language()
    {
        _p.AddItem(2001, -_p.ItemCount(2001));
        Assert.Equal("道具不足", Text(Call("produceMaterial", 2001, 3, 28)));   // no blueprint
        _p.Res["num_crystal"] = 0L;
        Assert.Equal("资源不足！", Text(Call("produceMaterial", 2001, 3, 28)));
        _p.Info["ugold"] = 0;
        Assert.Equal("氪晶不足", Text(Call("promoteBarrByGold", 28)));
    }

    [Fact]
    public void The_workshop_rows_pick_the_type_of_the_factory_level_and_its_blueprint_quality()
    {
        var m = new DataWorkShop();
        m.Init(new()
        {
            [3] = new cfg_work_shop { team_type = 3, blv_need = 1, graph_qua = 1, produce_time = 300, product_need = "2|1000,1|1000" },
            [4] = new cfg_work_shop { team_type = 4, blv_need = 2, graph_qua = 2, produce_time = 600, product_need = "2|3000,1|3000" },
        });
        Assert.Equal(3, m.GetTeamTypeByNeedLv(1));
        Assert.Equal(4, m.GetTeamTypeByNeedLv(2));
        Assert.Equal(4, m.GetTeamTypeByNeedLv(5));   // above every row: the highest type
        Assert.Equal(2, m.GetGraphQua(4));
        var need = m.GetProductNeed(3);
        Assert.Equal((2, 1000), (need[0].id, need[0].count));   // crystal first, as the select dialog reads it
        Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() => m.GetData(7));
    }
}

// One player run: recruit in robot factory A (slider, item speed-up, collect), buy a queue, queue and cancel a recruit,
// the time upgrade's level lock; research a step in the tech centre; make a material in the workshop.
public class ProductionRunFixture : RunFixture
{
    public const string Fa = "Dialogs/_D_RobotFactory/Tab_2/Scroll View/Viewport/Content/Item";
    public const string Te = "Dialogs/_D_TechCenter/Tab_2/";
    public const string Wo = "Dialogs/_D_Workshop/Tab_2/Scroll View/Viewport/Content/Item";
    const string Yes = "AlertRoot[1]/AlertYesNoWithPrompt(Clone)/Main/Button/BtnYes";
    public JsonData Soldiers, Teams, Techs, Items, Res, Extra;

    public ProductionRunFixture()
    {
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "produce_a") +
            // G08: the slider at 0 is one 60 s step = 1 soldier for 1 energy; a 5-minute item finishes it
            "click City/Scene/Buildings/21/Root/Model\nuntil \"" + Fa + "/normal/Btn_02\"\n" +
            "slide \"" + Fa + "/normal/Slider\" 0\nfind 能源：\nclick " + Fa + "/normal/Btn_02\n" +
            "until \"" + Fa + "/Busy/BtnSpeedup\"\nclick " + Fa + "/Busy/BtnSpeedup\n" +
            "until Dialogs/_D_SelectSpeedUp/Main/List/02/Button\nclick Dialogs/_D_SelectSpeedUp/Main/List/02/Button\n" +
            "until \"" + Fa + "/Busy/ButtonHarvest\"\nclick " + Fa + "/Busy/ButtonHarvest\nuntil 士兵已编入\nfind 士兵已编入\nfind 本营现有兵力\n" +
            // a second queue for 50 crystals, a recruit at half the slider, a second one that waits and is cancelled
            "click " + Fa + "[1]/Extend/Button\nuntil Dialogs/_D_BarracksExtend/Main/ButtonBuy\nfind 兵营容量：\n" +
            "click Dialogs/_D_BarracksExtend/Main/ButtonBuy\nclick AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\n" +
            "until \"" + Fa + "[2]/Extend/Button\"\n" +
            "slide \"" + Fa + "/normal/Slider\" 0.5\nfind 消耗时间\nclick " + Fa + "/normal/Btn_02\nuntil 开始征召60\nfind 开始征召60\nuntil \"" + Fa + "/Busy/BtnSpeedup\"\n" +
            "slide \"" + Fa + "[1]/normal/Slider\" 0\nclick " + Fa + "[1]/normal/Btn_02\nuntil \"" + Fa + "[1]/Busy/BtnCancel\"\n" +
            "click " + Fa + "[1]/Busy/BtnCancel\nuntil 已取消此次征兵\nfind 已取消\n" +
            "click Dialogs/_D_RobotFactory/CloseBtn/ButtonAddTime\nuntil Dialogs/_D_BarracksBuff/Main/Text_Free\nfind 需要指挥官等级\n" +
            "@soldiers\n" +
            "click Dialogs/_D_BarracksBuff/__BtnClose\nwait 30\n" +
            // the quick recruit is locked until the shop's gift (cfg_vip_shop 72) is bought
            "click Dialogs/_D_RobotFactory/CloseBtn/Button_01Free\nwait 5\nfind 士兵强征礼包\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "click Dialogs/_D_RobotFactory/__BtnClose\nwait 30\n" +
            // G09: research one step of 资源产量 and finish it with crystals
            "click City/Scene/Buildings/6/Root/Model\nuntil \"" + Te + "Study/Scroll View/Viewport/Content/Item/Busy/Btn_02\"\n" +
            "click " + Te + "Study/Scroll View/Viewport/Content/Item/Busy/Btn_02\nuntil Dialogs/_D_Top_Research/Main/Btn/Button\nfind /1,000\n" +
            "click Dialogs/_D_Top_Research/Main/Btn/Button\nuntil " + Te + "Studying/TopInf/Busy/BtnSpeedup\nfind 开始研究\n" +
            "click " + Te + "Studying/TopInf/Busy/BtnSpeedup\nuntil " + Yes + "\nfind 氪晶进行加速\nclick " + Yes + "\n" +
            "until " + Te + "Studying/TopInf/Busy/BtnHarvest\nclick " + Te + "Studying/TopInf/Busy/BtnHarvest\nuntil 研究进度:1/5\nfind 研究进度:1/5\n" +
            "click Dialogs/_D_TechCenter/__BtnClose\nwait 30\n" +
            // G10: a quality-1 blueprint into a green material (a 2 s job, which the server then keeps busy for 300 s more:
            // the client's countdown ends first); finished with crystals and collected
            "click City/Scene/Buildings/28/Root/Model\nuntil \"" + Wo + "/normal/Button\"\nclick " + Wo + "/normal/Button\n" +
            "until Dialogs/_D_WorkshopSelect/Main/Button\nfind 材料生产消耗\nfind 生产时间\n@quick\nclick Dialogs/_D_WorkshopSelect/Main/Button\n" +
            "until \"" + Wo + "/Busy/BtnSpeedup\"\n@late\nwait 60\nuntil \"" + Wo + "/Busy/BtnSpeedup\"\nfind 精良零件\nclick " + Wo + "/Busy/BtnSpeedup\nuntil " + Yes + "\nfind 氪晶进行加速\nclick " + Yes + "\n" +
            "until \"" + Wo + "/Busy/ButtonHarvest\"\nclick " + Wo + "/Busy/ButtonHarvest\nwait 60\n" +
            "@state\n", at =>
            {
                lock (Run.Server.World.Lock)
                {
                    var p = Run.Server.World.ByAccount("produce_a");
                    if (at == "soldiers") { Soldiers = J.Parse(p["soldiers"].ToJson()); Extra = J.Parse(p["produce_extra"].ToJson()); }
                    else if (at == "quick") Run.Server.World.Rules["work_shop"]["3"]["produce_time"] = 2;
                    else if (at == "late")
                    {
                        foreach (var it in J.Items(p["produce_teams"]["28"])) it["end_ts"] = J.L(it, "end_ts") + 300;
                        PlayerRun.Idle(Run.Server.World, 3);   // the client's 2 s run out on its clock
                    }
                    else
                    {
                        PlayerRun.Until(Run.Server.World, () => !J.Items(p["produce_teams"]["28"]).Any());   // the harvest's reply may be on its way
                        Teams = J.Parse(p["produce_teams"].ToJson()); Techs = J.Parse(p["techs"].ToJson()); Items = J.Parse(p["items"].ToJson()); Res = J.Parse(p.Res.ToJson());
                    }
                }
            });
    }
}

public class ProductionJobsPlayerTests : RunTests<ProductionRunFixture>
{
    public ProductionJobsPlayerTests(ProductionRunFixture f) : base(f) { }

    [Fact]
    public void G08_recruit_collect_buy_a_queue_cancel_and_the_time_upgrade_lock()
    {
        Has(PlayerRun.InCity);
        Has("normal/Text  \"能源：1/10,000\"");                      // slider at 0: one soldier, one energy
        Has("1士兵已编入第1兵营");
        Has("Text_RobotNum  \"本营现有兵力：21\"");
        Has("Text_02  \"兵营容量：500<Color=#00ff00ff>+100</Color>\"");   // the next queue's capacity (cfg_lv_gold_barr row 1)
        Has("TextNeedTime  \"消耗时间：01:00:00\"");                  // half the slider: 3630 s snapped down to 60 min
        Has("开始征召60士兵");
        Has("已取消此次征兵");
        Has("需要指挥官等级10级开启");
        Has("商店店娘亲密度3级会出售该礼包");
        Assert.Equal(21, J.I(J.Find(_f.Soldiers, "building_pos", 21), "soldier_count"));
        Assert.Equal(1, J.I(_f.Extra, "21"));
    }

    [Fact] // the waiting recruit starts when the running one's countdown ends on the open screen, then is collected with it closed
    public void G08_a_second_recruit_waits_then_starts_counts_down_and_is_collected()
    {
        const string Fa = ProductionRunFixture.Fa, Tap = "click City/Scene/Buildings/21/Root/Model\n";
        using var run = new PlayerRun();
        var w = run.Server.World;
        JsonData team;
        lock (w.Lock)
        {
            var me = w.Login("recruit2", "pw", out _);
            me.IsNew = false;
            foreach (var (f, a) in new[] { ("promoteBarrByGold", J.Arr(21)), ("produceSoldier", J.Arr(1, 21)), ("produceSoldier", J.Arr(1, 21)) }) run.Server.Rpc.Get(f)(me, a);
            team = Jobs_Produce.Team(me, 21);
            team[1]["total_time"] = 3;   // the waiting one runs 3 s once started
        }
        var output = run.Run(string.Format(PlayerRun.SignIn, "recruit2") + Tap + "until \"" + Fa + "[1]/Busy/BtnCancel\"\nfind 等待前一队列完成\n@near\n" +
            "click " + Fa + "/Busy/BtnSpeedup\nuntil Dialogs/_D_SelectSpeedUp/Main/List/02/Button\nclick Dialogs/_D_SelectSpeedUp/Main/List/02/Button\nwait 30\n" +
            // reopened, the rows hold the entries the speed-up's reply brought, as a screen opened before the countdown ends does
            "click Dialogs/_D_RobotFactory/__BtnClose\n" + Tap + "until \"" + Fa + "[1]/Busy/BtnCancel\"\n@late\nwait 60\n" +
            "until \"" + Fa + "/Busy/ButtonHarvest\"\nclick " + Fa + "/Busy/ButtonHarvest\nuntil 士兵已编入\nfind 士兵已编入\nclick Dialogs/_D_RobotFactory/__BtnClose\n@late\nwait 60\n" + Tap + "until 招募成功\nfind 招募成功\n",
            at =>
            {
                lock (w.Lock)
                    if (at == "near") team[0]["end_ts"] = J.Now + 305;   // 5 s left after the 5-minute item
                    else PlayerRun.Idle(w, 6);
            });
        Assert.Contains("Item[1]/Busy/TextLeftTime  \"等待前一队列完成\"", output);
        Assert.DoesNotContain("[exception]", output);
        Assert.Contains("1士兵已编入第1兵营", output);
        Assert.Contains("士兵*1招募成功", output);
        lock (w.Lock) Assert.Equal(22, J.I(J.Find(w.ByAccount("recruit2")["soldiers"], "building_pos", 21), "soldier_count"));
    }

    [Fact]
    public void G09_a_research_step_is_started_sped_up_and_collected()
    {
        Has("开始研究资源产量 Lv.1");
        Has("\"是否花费2氪晶进行加速?\"");
        Has("TextTechStep  \"研究进度:1/5\"");
        var t = J.Find(_f.Techs, "tid", 1001);
        Assert.Equal(1, J.I(t, "tstep"));
        Assert.Equal(0, J.I(t, "finished"));
    }

    [Fact] // the outline's research row shows the free icon for other_free alone, and its click spends that, not crystals
    public void G09_the_city_outline_speeds_a_research_up_with_its_free_time()
    {
        const string Row = "City/UI/pfb_CityOutline(Clone)/Main/Layout/201/Unlock/Button";
        using var run = new PlayerRun();
        var w = run.Server.World;
        PlayerState me;
        lock (w.Lock)
        {
            me = w.Login("outline", "pw", out _);
            me.IsNew = false;
            run.Server.Rpc.Get("produceTech")(me, J.Arr(1001));
        }
        var output = run.Run(string.Format(PlayerRun.SignIn, "outline") + "click City/UI/pfb_CityOutline(Clone)/Button\nuntil " + Row + "\nclick " + Row + "\nuntil 免费加速\nfind 免费加速\nwait 30\n");
        Assert.Contains("免费加速5分钟完毕", output);
        Assert.DoesNotContain("是否花费", output);
        lock (w.Lock) Assert.Equal(0, J.I(J.Items(Jobs_Produce.Team(me, 6)).First(), "other_free"));
    }

    [Fact]
    public void G10_a_blueprint_becomes_a_material_in_the_bag()
    {
        Has("TextColor  \"绿色材料生产消耗：\"");
        Has("TextTime  \"生产时间 00:05:00\"");
        Has("\"是否花费10氪晶进行加速?\"");
        Assert.Equal(1, J.I(J.Find(_f.Items, "itemid", 2001), "count"));
        Assert.Equal(2, J.I(J.Find(_f.Items, "itemid", 1002), "count"));
        Assert.Empty(J.Items(_f.Teams["28"]));
        Assert.DoesNotContain("[exception]", _f.Output);
    }

    [Fact] // the client's countdown ends before the server's: the refresh updates the row, which stays busy
    public void G10_a_job_waited_out_on_the_client_first_stays_busy()
    {
        Has("Item/Busy/TextName  \"精良零件\"");
        Assert.DoesNotContain("The produceItem state should be Wait", _f.Output);
    }
}
