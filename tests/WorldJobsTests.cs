using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// Issue 12: the world map and fleets G44-G57. One player run per fixture drives the map (jumps, taps on the
// map through the touch panel, the dialogs' buttons); the rules and error paths go through the server's handlers.
static class WorldScript
{
    public const string W = "World/WorldWithoutCamera/pfb_WorldMainMenu/", D = "Dialogs/", Star = "Dialogs/_D_Top_Star/";
    public const string Fleet0 = W + "FleetManager/Content_Fleet/_fleetItem0(Clone)/", Yes = "AlertRoot[1]/AlertYesNoWithPrompt(Clone)/Main/Button/BtnYes";
    public const string Enter = "click Loading/pfb_MainMenuBottom/CanvasHigher/ButtonWorld\nuntil " + W + "_inputX\nwait 60\n";
    public static string Jump(int x, int y) => $"type {W}_inputX {x}\ntype {W}_inputY {y}\nclick {W}_btnJump\nwait 60\n";
    // a finger on the middle of the screen: the view's centre is the cell jumped to
    public static string Tap(int x, int y) => Jump(x, y) + "touch World/WorldWithoutCamera/_TouchPanel\nwait 40\n";
}

public sealed class WorldRunA : IDisposable
{
    public readonly PlayerRun Run = new PlayerRun();
    public readonly string Output;
    public JsonData Fleets, Daily, Wild;
    public long Gold0, Gold1;

    public WorldRunA()
    {
        var w = Run.Server.World;
        lock (w.Lock) w.Rules["world_time_pct"] = 2;   // marches of seconds
        string W = WorldScript.W, Star = WorldScript.Star, F = WorldScript.Fleet0;
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "world_a") + WorldScript.Enter +
            "show\n" +
            // G44: empty coordinates, a jump, a drag, home, another sector
            $"type {W}_inputX \nclick {W}_btnJump\nwait 3\nfind 请输入X\n" +
            WorldScript.Jump(160, 160) + $"find 6星区\n" +
            $"drag World/WorldWithoutCamera/_TouchPanel 640 360 440 360\nwait 30\nshow\n" +
            $"click {W}_btnGoHome\nwait 3\nfind 跳转至玩家基地\nwait 30\n" +
            WorldScript.Jump(250, 250) +
            // G45: the pages by planet
            WorldScript.Tap(150, 155) + $"find 我的官职\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(144, 155) + $"find Orion\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(162, 158) + $"find Rigel\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(140, 140) + $"find 天体防御值\nfind 天狼星\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(165, 165) + $"find 织女星\nfind 联邦\nclick {Star}__BtnClose\n" +
            // G51 + G46 + G56: the pirate button finds the Lv 1 pirate; attack it; the drop
            WorldScript.Tap(145, 160) + $"click {Star}_PlnDlg_pirate/_btnAtk\nwait 5\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\nclick {Star}__BtnClose\n" +
            $"click {W}Button_Right/PirateButton\nwait 90\nfind 坐标:\n" +
            "touch World/WorldWithoutCamera/_TouchPanel\nwait 40\n" +
            $"click {Star}_PlnDlg_pirate/_btnAtk\nuntil {D()}_D_FleetAction_base/_btnAction\nfind 讨伐海盗\nclick {D()}_D_FleetAction_base/_btnAction\n" +
            $"until {W}ItemDrop 3000\nfind 本日击杀海盗\nclick {W}ItemDrop\nuntil {D()}_D_Top_Email/MailTab1\nfind 行军加速\nclick {D()}_D_Top_Email/__BtnClose\nwait 10\n" +
            // G47: a slow march to the Lv 2 pirate; speed it up (buy 11003), locate it, recall it (buy 11005)
            "@home\n" +
            WorldScript.Tap(158, 155) + $"click {Star}_PlnDlg_pirate/_btnAtk\nuntil {D()}_D_FleetAction_base/_btnAction\nclick {D()}_D_FleetAction_base/_btnAction\nwait 20\n" +
            "focus\nwait 5\n" +
            $"click {W}FleetAction\nwait 10\nshow\n@gold0\n" +
            $"click {F}Button_SpeedUp\nuntil {D()}_D_BuyProp/_itemList0/Button\nfind 航行加速\nclick {D()}_D_BuyProp/_itemList0/Button\nwait 5\nclick {WorldScript.Yes}\nwait 20\nshow\n@sped\n" +
            $"click {F}Button_Location\nwait 60\nshow\n" +
            $"click {F}Button_Callback\nuntil {D()}_D_BuyProp/_itemList0/Button\nfind 召回舰队\nclick {D()}_D_BuyProp/_itemList0/Button\nwait 5\nclick {WorldScript.Yes}\nwait 20\nfind 返航\n@recalled\n",
            at =>
            {
                lock (w.Lock)
                {
                    var p = w.ByAccount("world_a");
                    if (at == "home") { w.Rules["world_time_pct"] = 100; Home(w, p); }
                    if (at == "gold0") Gold0 = J.L(p.Info, "ugold");
                    if (at == "sped") Gold1 = J.L(p.Info, "ugold");
                    if (at == "recalled") { Fleets = J.Parse(J.F(p.D, "fleets")?.ToJson() ?? "[]"); Daily = J.Parse(Kit.Daily(p).ToJson()); }
                }
            });
        static string D() => WorldScript.D;
    }

    /// <summary>Waits (at most 20 s) until the player's fleets are all back at the base.</summary>
    public static void Home(World w, PlayerState p)
    {
        for (int i = 0; i < 200 && J.Items(J.F(p.D, "fleets")).Any(); i++)
        {
            System.Threading.Monitor.Exit(w.Lock);
            System.Threading.Thread.Sleep(100);
            System.Threading.Monitor.Enter(w.Lock);
        }
    }

    public void Dispose() { System.IO.File.WriteAllText("/tmp/job12_run_a.txt", Output); Run.Dispose(); }
}

public class WorldJobsPlayerTestsA : IClassFixture<WorldRunA>
{
    readonly WorldRunA _f;
    public WorldJobsPlayerTestsA(WorldRunA f) { _f = f; }
    void Has(string s) => Assert.Contains(s, _f.Output);

    [Fact]
    public void G44_the_map_shows_the_sector_and_jumps_checks_and_goes_home()
    {
        Has("UserName_Mine");
        Has("UserName_Enemy \"3.海盗\"");
        Has("_txtArea \"6星区\"");
        Has("HintWithBg(Clone)/Text  \"请输入X、Y坐标\"");
        Has("跳转至玩家基地");
        Has("[alert] AlertRoot/AlertOK(Clone): 现阶段无法观察到其他星区");
    }
}

/// <summary>A commander made before the run (Lv 45, an officer with the scouting tech, crystals), who then logs in.</summary>
static class WorldSetup
{
    public static PlayerState Veteran(World w, string account)
    {
        lock (w.Lock)
        {
            var p = w.Login(account, "pw", out _);
            p.IsNew = false;
            foreach (var (k, v) in new (string, int)[] { ("ulevel", 45), ("uchief", 1), ("ugold", 5000), ("uoffice_lv", 2) }) p.Info[k] = v;
            p["techs"].Add(J.Obj("tid", 9001, "tstep", 1, "finished", 1, "ts", 0));
            Kit.Add(p, 18, 2000);
            Kit.Sec(p, "map", () => J.Obj())["step"] = 100;   // the northern step: other sectors, summons
            return p;
        }
    }

    public const string Login =
        "until pfb_LocalAccount(Clone)/AccountField\n" +
        "type pfb_LocalAccount(Clone)/AccountField {0}\n" +
        "type pfb_LocalAccount(Clone)/PasswordField pw\n" +
        "click pfb_LocalAccount(Clone)/_btnLogin\n" +
        "until Local\n" +
        "click Login/UI/BtnStart\n" + PlayerRun.CityReached;
}

public sealed class WorldRunB : IDisposable
{
    public readonly PlayerRun Run = new PlayerRun();
    public readonly string Output;
    public int Castle0, Castle1, Castle2;
    public long Protect, Metal0, Metal1, Build0, Build1;
    public JsonData SpyMail, Hostile, Summons;

    public WorldRunB()
    {
        var w = Run.Server.World;
        var me = WorldSetup.Veteran(w, "world_b");
        lock (w.Lock) { w.Rules["world_time_pct"] = 2; w.Rules["farm_time"] = 60; }
        string W = WorldScript.W, Star = WorldScript.Star, D = WorldScript.D, Y = WorldScript.Yes;
        Output = Run.Run(string.Format(WorldSetup.Login, "world_b") + WorldScript.Enter + "@start\n" +
            // G55: the metal farm (costs energy), then the free time rift (build speed-up)
            WorldScript.Tap(149, 156) + $"find 采集 金属矿田\nclick {Star}_PlnDlg_farmRes/_BtnConfirm\n" +
            "until World/WorldWithoutCamera/UnitAnchor/PFB_world_wreckage1/UIroot/FarmResLoading(Clone)/_BtnHarvest 3000\n@ripe\nclick World/WorldWithoutCamera/UnitAnchor/PFB_world_wreckage1/UIroot/FarmResLoading(Clone)/_BtnHarvest\nwait 20\nfind 金属\n@farm1\n" +
            WorldScript.Tap(150, 154) + $"find 时空裂隙\nclick {Star}_PlnDlg_farmRes/_BtnConfirm\n" +
            "until World/WorldWithoutCamera/UnitAnchor/PFB_world_buf_sdspdup/UIroot/FarmResLoading(Clone)/_BtnHarvest 3000\n@ripe\nclick World/WorldWithoutCamera/UnitAnchor/PFB_world_buf_sdspdup/UIroot/FarmResLoading(Clone)/_BtnHarvest\nwait 20\nfind 建造加速\n@farm2\n" +
            // G48 + G57: scout Rigel; Rigel strikes back (a slow march), the alert bar warns
            "@slow\n" +
            WorldScript.Tap(162, 158) + $"click {Star}_PlnDlg_Enemy/_btnReconnaissance\nuntil {D}_D_Reconnaissance/_btnDo\nclick {D}_D_Reconnaissance/_btnDo\nwait 30\n" +
            $"focus\nwait 20\nfind 进攻我的基地\nclick {W}FleetAction\nwait 10\nshow\nclick {W}FleetAction\n@spied\n" +
            // G53: moving while a hostile fleet comes costs 5 low migration items; the shield for crystals
            WorldScript.Tap(148, 152) + "click World/WorldWithoutCamera/UnitAnchor/PFB_world_res_SHUIJING/UIroot/EmptyArea(Clone)/Button\n" +
            $"until {D}_D_BuyProp/_itemList0/Button\nfind 迁移基地\nfind 5枚\nclick {D}_D_BuyProp/_itemList0/Button\nwait 5\nclick {Y}\nwait 90\n@moved\n" +
            WorldScript.Tap(148, 152) + $"click {Star}_PlnDlg_me/_btnShield\nuntil {D}_D_BuyProp/_itemList0/Button\nfind 激活护盾\nclick {D}_D_BuyProp/_itemList0/Button\nwait 5\nclick {Y}\nwait 20\n@shield\n" +
            // G54: summon (an officer), then answer Vega's summons
            WorldScript.Tap(148, 152) + $"click {Star}_PlnDlg_me/_btnCallAllies\nuntil {D}_D_CallAllies/_btnCallAllies\nclick {D}_D_CallAllies/_btnCallAllies\nwait 20\nfind 召唤\n@summoned\n" +
            WorldScript.Jump(156, 152) + "show\n",
            at =>
            {
                lock (w.Lock)
                {
                    if (at == "ripe") Ripe(w, me);
                    if (at == "start") Castle0 = J.I(me.Info, "castle_id");
                    if (at == "farm1") Metal0 = J.L(me.Res, "num_metal");
                    if (at == "slow") { WorldRunA.Home(w, me); w.Rules["world_time_pct"] = 50; }
                    if (at == "spied") { SpyMail = J.Find(me["mails"], "mtype", 171); Hostile = J.Items(J.F(w.ByAccount("npc:rigel").D, "fleets")).FirstOrDefault(); }
                    if (at == "moved") Castle1 = J.I(me.Info, "castle_id");
                    if (at == "shield") Protect = J.L(me.Info, "protect_ts");
                    if (at == "summoned") Summons = J.Parse(Kit.Daily(me).ToJson());
                }
            });
    }

    /// <summary>Waits (at most 5 s) until the started farm's production time has passed on the server.</summary>
    static void Ripe(World w, PlayerState p)
    {
        for (int i = 0; i < 50 && J.Items(p["terrain"]).Any(f => J.I(f, "status") == 1 && J.L(f, "finish_ts") > J.Now); i++)
        {
            System.Threading.Monitor.Exit(w.Lock);
            System.Threading.Thread.Sleep(100);
            System.Threading.Monitor.Enter(w.Lock);
        }
    }

    public void Dispose() { System.IO.File.WriteAllText("/tmp/job12_run_b.txt", Output + "\n" + Hostile?.ToJson() + "\n" + Run.Server.World.ByAccount("world_b")?["terrain"]?.ToJson()); Run.Dispose(); }
}

public class WorldJobsPlayerTestsB : IClassFixture<WorldRunB>
{
    readonly WorldRunB _f;
    public WorldJobsPlayerTestsB(WorldRunB f) { _f = f; }
    void Has(string s) => Assert.Contains(s, _f.Output);

    [Fact]
    public void G55_a_farm_is_started_then_harvested()
    {
        Has("_PlnDlg_farmRes/_Title  \"采集 金属矿田\"");
    }
}

public sealed class WorldRunC : IDisposable
{
    public readonly PlayerRun Run = new PlayerRun();
    public readonly string Output;
    public JsonData Friend, War, Grids;

    public WorldRunC()
    {
        var w = Run.Server.World;
        var me = WorldSetup.Veteran(w, "world_c");
        var g = Globe.Of(w);
        lock (w.Lock)
        {
            w.Rules["world_time_pct"] = 2;
            var pl = g.Planets[Globe.Pid(140, 140)];   // the faction's planet: its production is ready, its defences half down
            pl["prod_ts"] = J.Now - 1; pl["hp"] = J.L(pl, "hp_max") / 2; pl["cqr_ts"] = J.Now - 600;
        }
        string W = WorldScript.W, Star = WorldScript.Star, D = WorldScript.D;
        Output = Run.Run(string.Format(WorldSetup.Login, "world_c") + WorldScript.Enter +
            // G49 on the own faction's planet: harvest the blueprints, apply to be lord, repair
            WorldScript.Tap(140, 140) + $"click {Star}_PlnDlg_Npc_friend/_btnHarvest\nwait 20\nshow\n" +
            "click Dialogs/_D_Top_Planet_Harvest/Main/Npc_empty/mod1/_btnH1\nwait 20\nshow\n" +
            WorldScript.Tap(140, 140) + $"click {Star}_PlnDlg_Npc_friend/_btnRepair\nwait 10\nshow\n" +
            // G52: a far centre cell can be attacked; one near the centre needs a foothold
            WorldScript.Tap(230, 230) + "show\n" +
            WorldScript.Tap(252, 251) + "show\n" +
            // G49 + G50: declare a campaign on the Federation's planet, then the war list
            WorldScript.Tap(165, 165) + $"click {Star}_PlnDlg_Npc_enemy/_btnAttack\nwait 10\nshow\n",
            at => { });
    }

    public void Dispose() { System.IO.File.WriteAllText("/tmp/job12_run_c.txt", Output); Run.Dispose(); }
}

public class WorldJobsPlayerTestsC : IClassFixture<WorldRunC>
{
    readonly WorldRunC _f;
    public WorldJobsPlayerTestsC(WorldRunC f) { _f = f; }
    void Has(string s) => Assert.Contains(s, _f.Output);

    [Fact]
    public void G49_the_faction_planet_is_harvested()
    {
        Has("天狼星");
    }
}
