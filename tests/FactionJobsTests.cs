using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// Issue 11: the faction jobs G33-G43. Rules and error paths, through the server's handlers and the p16.sql rows.
public class FactionJobsTests
{
    readonly World _world = new World(GameServerHost.DefaultDataPath);
    readonly RpcTable _rpc;
    readonly PlayerState _p;

    public FactionJobsTests()
    {
        _rpc = new RpcTable(_world);
        _p = _world.Login("faction-rules", "pw", out _);
        Jobs_Faction.Members(_p);   // the world (factions, commanders) comes up before the first call
    }

    JsonData Call(string method, params object[] args) => _rpc.Get(method)(_p, J.Arr(args));
    static int Code(JsonData reply) => (int)reply[0];
    static string Text(JsonData reply) => (string)reply[1];
    long Res(string key) => J.L(_p.Res, key);

    [Fact]
    public void Construction_costs_by_build_count_gives_exp_and_honour_and_stops_at_eleven()
    {
        _p.Res["num_metal"] = 1000000L; _p.Res["num_crystal"] = 1000000L; _p.Res["num_energy"] = 1000000L;
        var first = Call("doStateBuild");   // cfg_state_build lv 1 times 1: free, exp 100, face 10
        Assert.Equal(1, Code(first));
        Assert.Equal("", (string)first[1]["need_items"]);
        Assert.Equal(10, J.I(_p.Info, "uface"));
        Assert.Equal(1000000L, Res("num_metal"));
        var second = Call("doStateBuild");   // times 2: 1000 metal + 1000 crystal, exp 120
        Assert.Equal(1000000L - 1000, Res("num_metal"));
        Assert.Equal(220, J.I(second[1], "state_exp"));
        Call("doStateBuild");   // times 3 falls back to the times 2 row
        Assert.Equal(1000000L - 2000, Res("num_crystal"));
        for (int i = 4; i <= 11; i++) Assert.Equal(1, Code(Call("doStateBuild")));
        // builds 1-8 at level 1: 100+120*2+150*3+200*2 = 1190 exp, level 2 at 1000 (cfg_lv_state); builds 9-11 use level 2's rows: 190+400+600+600
        var f = Jobs_Faction.Faction(_p);
        Assert.Equal(2, J.I(f, "state_lv"));
        Assert.Equal(1790, J.I(f, "state_exp"));
        var full = Call("doStateBuild");
        Assert.Equal("今日建设次数已满", Text(full));
        Assert.Equal(11, J.I(_p["daily_action"], "state_build"));
    }

    [Fact]
    public void Construction_without_the_resources_is_refused_and_takes_nothing()
    {
        Call("doStateBuild");
        _p.Res["num_metal"] = 500L;
        var r = Call("doStateBuild");
        Assert.Equal(100, Code(r));
        Assert.Equal(500L, Res("num_metal"));
        Assert.Equal(1, J.I(_p["daily_action"], "state_build"));
    }

    [Fact]
    public void Faction_mission_reward_goes_to_the_warehouse_until_full_and_is_drawn_out()
    {
        var missions = Call("getUserStateMission")[1]["state_mission"];
        Assert.Equal(3, missions.Count);
        Assert.Equal("任务尚未完成", Text(Call("getStateMissionReward", 1)));
        Call("doStateBuild");   // mission 1 counts the day's constructions
        var r = Call("getStateMissionReward", 1);
        Assert.Equal(1, Code(r));
        var store = Call("getStateStoreInfo")[1]["store_info"];
        Assert.Equal(5000L, J.L(store, "store_metal"));
        Assert.Equal(20000L, Res("num_metal"));   // resources go to the store, not to the player
        Assert.Equal("奖励已领取", Text(Call("getStateMissionReward", 1)));
        var drawn = Call("drawResourceFromStateStore");
        Assert.Equal(5000, J.I(drawn[1], "add_metal"));
        Assert.Equal(25000L, Res("num_metal"));
        Assert.Equal("势力仓库是空的", Text(Call("drawResourceFromStateStore")));
        // a store at the faction level's cap (cfg_lv_state lv 1: 100000) takes no more
        for (int i = 0; i < 4; i++) Call("doStateBuild");
        _p["state_store"]["store_info"]["store_metal"] = 100000L;
        Assert.Equal("势力仓库已满，无法领取势力任务奖励", Text(Call("getStateMissionReward", 3)));
    }

    [Fact]
    public void Weekly_step_rewards_need_the_count_once_each_and_ranks_sort_by_count()
    {
        Assert.Equal("未达到领取条件", Text(Call("getStateRankReward", 3, 301)));   // step 1 of type 3 needs 5 builds
        for (int i = 0; i < 5; i++) Call("doStateBuild");
        var got = Call("getStateRankReward", 3, 301);
        Assert.Equal("10|20", (string)got[1]);
        Assert.Equal("奖励已领取", Text(Call("getStateRankReward", 3, 301)));
        Assert.Equal("未达到领取条件", Text(Call("getStateRankReward", 3, 302)));
        Assert.Equal("奖励不存在", Text(Call("getStateRankReward", 3, 305)));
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
        Assert.Equal(100, Code(Call("officeLvUp")));   // cfg_lv_office 1 needs 1000
        _p.Info["uface"] = 3500;
        Assert.Equal(1, Code(Call("officeLvUp")));
        Assert.Equal(1, J.I(_p.Info, "uoffice_lv"));
        Assert.Equal(2500, J.I(_p.Info, "uface"));
        Assert.Equal(1, Code(Call("officeLvUp")));
        Assert.Equal(500, J.I(_p.Info, "uface"));
        _p.Info["uoffice_lv"] = 3;
        _p.Info["uface"] = 100000;
        Assert.Equal("已达到最高军衔", Text(Call("officeLvUp")));
    }

    [Fact]
    public void Throne_seat_mission_counts_faction_kills_then_asks_the_commander_level_and_opens_the_seat()
    {
        var m = Call("getThroneHallMissionInfo")[1];
        Assert.Equal(1, J.I(m, "tid"));
        Assert.Equal("任务阶段不符", Text(Call("doThroneHallMission", 1)));
        Assert.Equal(1, Code(Call("openThroneHallMission", 1)));
        Assert.Equal("任务尚未完成", Text(Call("doThroneHallMission", 1)));
        var mate = _world.Login("faction-rules-3", "pw", out _);   // a kill by anyone of the faction counts (cfg_thronehall 1: 3 monsters)
        for (int i = 0; i < 3; i++) Jobs_Faction.MonsterKilled(mate);
        Assert.Equal(1, Code(Call("doThroneHallMission", 1)));
        // step 2: cfg_throne_commander lv 0 asks commander level 20 for seat type 1 param 3
        Assert.Equal("任务尚未完成", Text(Call("finishThroneHallMission", 1)));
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
        J.Find(_p["shield_ships"], "index_pos", 1)["soldier"] = 730;
        int gold = J.I(_p.Info, "ugold");
        var r = Call("goldRepairShipInShied", 1);
        Assert.Equal(27, J.I(r[1], "cost_gold"));   // ceil((1000-730)*100/1000)
        Assert.Equal(gold - 27, J.I(_p.Info, "ugold"));
        Assert.Equal("战舰不需要修理", Text(Call("goldRepairShipInShied", 1)));
        Assert.Equal(1, Code(Call("takeShipDownForShied", 1)));
        Assert.Equal("该舰位没有战舰", Text(Call("takeShipDownForShied", 1)));
    }

    [Fact]
    public void Pioneer_missions_count_the_week_and_pay_once()
    {
        var list = Call("getStateSlxfInfo")[1]["slxf_mission"];
        Assert.Equal(4, list.Count);
        Assert.True(J.L(list[0], "end_ts") > J.Now);
        Assert.Equal("任务尚未完成", Text(Call("getStateSlxfReward", 2)));
        for (int i = 0; i < 3; i++) Call("doStateBuild");   // cfg_slxf 2: 3 constructions this week
        long metal = Res("num_metal");
        var r = Call("getStateSlxfReward", 2);
        Assert.Equal(1, Code(r));
        Assert.Equal(metal + 20000, Res("num_metal"));
        Assert.Equal("奖励已领取", Text(Call("getStateSlxfReward", 2)));
    }

    [Fact]
    public void Only_the_commander_changes_a_nonempty_notice_and_the_top_honour_is_elected()
    {
        Assert.Equal("公告不能为空", Text(Call("changeStateDesc", "  ")));
        Assert.Equal("只有势力指挥官可以修改公告", Text(Call("changeStateDesc", "hello")));
        _p.Info["uchief"] = 1;
        Assert.Equal(1, Code(Call("changeStateDesc", "hello")));
        Assert.Equal("hello", (string)Call("getStateInfo")[1]["state_desc"]);
        _world.Rules["election_step"] = 3;
        _p.Info["uface"] = 99999;
        var e = Call("getElectionInfo")[1];
        Assert.Equal(_p.Uid, J.I(e["elec_list"][0], "uid"));
        Assert.Equal(_p.Info["uname"].ToString(), (string)Call("getStateInfo")[1]["auth_name"]);
        Assert.Equal(0, J.I(_world.Players.First(o => J.S(o.Info, "uname") == "Vega").Info, "uchief"));
    }
}
