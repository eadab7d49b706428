/*
 * Checks a game server's world map and fleet jobs (G44-G57) in two ways: scripted client runs and
 * direct handler calls. Each of the three RunFixture classes builds one script of client commands
 * (type, click, touch, until, find, wait) and passes it to Run.Run with a callback. A script line
 * '@name' hands 'name' to that callback, which takes the world lock, waits on or changes server
 * state and stores copies in public fields. The matching test classes then only read that one
 * run's Output and those fields. WorldJobsRulesTests skips the client and calls the handlers
 * through Call, checking codes, texts and state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GameServer;
using LitJson;
using Xunit;

// The world map and fleets G44-G57. One player run per fixture drives the map (jumps, taps on the
// map through the touch panel, the dialogs' buttons); the rules and error paths go through the server's handlers.
static class WorldScript
{
    /// <summary>
    /// Shared path prefixes: W is the world main menu, used both in script clicks and in the facts'
    /// expected texts; Star is the planet page, which every tap's page is closed with through its
    /// __BtnClose.
    /// </summary>
    public const string W = "World/WorldWithoutCamera/pfb_WorldMainMenu/", D = "Dialogs/", Star = "Dialogs/_D_Top_Star/";
    /// <summary>
    /// Fleet0 is the first row of the fleet list; Yes is the confirm button of the prompt that
    /// follows each item bought in a _D_BuyProp list.
    /// </summary>
    public const string Fleet0 = W + "FleetManager/Content_Fleet/_fleetItem0(Clone)/", Yes = "AlertRoot[1]/AlertYesNoWithPrompt(Clone)/Main/Button/BtnYes";
    /// <summary>
    /// Every fixture runs this right after sign-in: it opens the world and blocks until the X input
    /// exists, so the later types and jumps find the map loaded.
    /// </summary>
    public const string Enter = "click Loading/pfb_MainMenuBottom/CanvasHigher/ButtonWorld\nuntil " + W + "_inputX\nwait 60\n";
    /// <summary>
    /// Types both coordinates and presses jump; the 60-tick wait gives the view time to move before
    /// the next command. G44 instead types an empty X to get the input prompt.
    /// </summary>
    public static string Jump(int x, int y) => $"type {W}_inputX {x}\ntype {W}_inputY {y}\nclick {W}_btnJump\nwait 60\n";
    // a finger on the middle of the screen: the view's centre is the cell jumped to (once the map shows the unit named there)
    // a tap on a cell with no unit to wait for: '@map x y' (see WorldRunB) waits until the server has answered the jump's map request
    public static string TapSynced(int x, int y) => $"@mark\ntype {W}_inputX {x}\ntype {W}_inputY {y}\nclick {W}_btnJump\n@map {Globe.Pid(x, y)}\nwait 60\ntouch World/WorldWithoutCamera/_TouchPanel\nwait 40\n";
    /// <summary>
    /// With a unit name the touch waits until that unit is on the map; without one it relies on the
    /// jump's 60 ticks alone, which is why steps that need the map reply use TapSynced.
    /// </summary>
    public static string Tap(int x, int y, string unit = null) => Jump(x, y) + (unit == null ? "" : "until " + unit + "\n") + "touch World/WorldWithoutCamera/_TouchPanel\nwait 40\n";
}

/// <summary>
/// Runs a brand-new account through G44-G57 and keeps the run's Output plus snapshots taken at
/// script marks.
/// </summary>
public sealed class WorldRunA : RunFixture
{
    /// <summary>
    /// Daily is a copy of the daily counters after the pirate drop; Listed is the fleet list the
    /// map fetches once Rigel's strike is over; Castle is the base cell after answering Vega's
    /// summons and the target of both of Rigel's marches.
    /// </summary>
    public JsonData Daily, Listed;
    public int Castle;

    public WorldRunA()
    {
        var w = Run.Server.World;
        // Set before Run.Run starts, so every march in this run, including the pirate attack and
        // both of Rigel's, is timed under it.
        lock (w.Lock) w.Rules["world_time_pct"] = 2;   // marches of seconds
        // These locals shadow the WorldScript names with the same values. Vega is the summons
        // button on Vega's base unit, clicked once the jump to [156,152] shows it.
        string W = WorldScript.W, Star = WorldScript.Star, F = WorldScript.Fleet0, Vega = "World/WorldWithoutCamera/UnitAnchor/PFB_world_player_EMPIRE01[*]/UIroot/Button_CallAllies(Clone)";
        // The script runs in order: minimap and jumps (G44), planet pages (G45), the pirate attack
        // and drop (G46, G51, G56), Vega's summons (G54), then Rigel's two marches (G57). The
        // marks tie the callback to that order: '@vega' must follow the pirate fleet's return, and
        // '@early' starts a march that '@recall' then stops before it arrives.
        Output = Run.Run(string.Format(PlayerRun.NewAccount, "world_a") + WorldScript.Enter +
            $"show\nuntil {W}MiniMap/Root/Image_me(Clone)\nuntil {W}MiniMap/Root/npc_1165165_2\n" +
            // G44: the minimap of the sector; empty coordinates, a jump, a drag, home, another sector
            $"type {W}_inputX \nclick {W}_btnJump\nwait 3\nfind 请输入X\n" +
            WorldScript.Jump(160, 160) + $"find 6星区\n" +
            $"drag World/WorldWithoutCamera/_TouchPanel 640 360 440 360\nwait 30\nshow\n" +
            $"click {W}_btnGoHome\nwait 3\nfind 跳转至玩家基地\nwait 30\n" +
            WorldScript.Jump(250, 250) +
            // G45: the pages by planet
            WorldScript.Tap(150, 155) + $"find 我的官职\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(144, 155, "Orion") + $"find Orion\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(162, 158, "Rigel") + $"find Rigel\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(140, 140, "天狼星") + $"until 天体防御值 6000\nfind 天体防御值\nfind 天狼星\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(165, 165, "织女星") + $"find 织女星\nfind 联邦\nclick {Star}__BtnClose\n" +
            // G51 + G46 + G56: the pirate button finds the Lv 1 pirate; attack it; the drop
            WorldScript.Tap(145, 160, "海盗") + $"click {Star}_PlnDlg_pirate/_btnAtk\nwait 5\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\nclick {Star}__BtnClose\n" +
            $"click {W}Button_Right/PirateButton\nwait 90\nfind 坐标:\n" +
            "touch World/WorldWithoutCamera/_TouchPanel\nwait 40\n" +
            $"click {Star}_PlnDlg_pirate/_btnAtk\nuntil {D()}_D_FleetAction_base/_btnAction\nfind 讨伐海盗\nclick {D()}_D_FleetAction_base/_btnAction\n" +
            $"until {W}ItemDrop 3000\nfind 本日击杀海盗\nclick {W}ItemDrop\nuntil 行军加速 6000\nfind 行军加速\nclick {D()}_D_Top_Email/__BtnClose\nwait 10\n@recalled\n" +
            // G54: Vega (the same faction) summons; his base shows the call on the map, answering moves the base beside his
            "@vega\n" + WorldScript.Jump(156, 152) + $"until {Vega}\nclick {Vega}\nuntil {D()}_D_CallAllies/_btnHeedCall\nuntil =响应召唤\nfind 响应召唤\nclick {D()}_D_CallAllies/_btnHeedCall\nwait 3\n" +
            "click AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes\nuntil 基地已迁移至 3000\nfind 基地已迁移至\n@answered\n" +
            // G57: Rigel strikes the base; his way home is no new warning; called back on the way, his next attack's warning ends
            "@struck\nuntil 进攻我的基地 3000\n@hit\nwait 30\nfind 进攻我的基地\n@early\nuntil 进攻我的基地 3000\n@recall\nwait 30\nfind 进攻我的基地\n",
            at =>
            {
                // Every mark's work runs under the world lock, the same lock the constructor and
                // WorldSetup take before they touch world state.
                lock (w.Lock)
                {
                    var p = w.ByAccount("world_a");
                    // Taken at '@recalled', after the drop mail closed; the ToJson/Parse round
                    // trip makes a detached copy, so later daily changes do not alter what G46
                    // checks.
                    if (at == "recalled") Daily = J.Parse(Kit.Daily(p).ToJson());
                    // First waits until the player's fleets are all home after the pirate attack.
                    // Then it calls the singsSummons handler as npc:vega with no arguments, so
                    // Vega's base shows the call-allies button the script waits for.
                    if (at == "vega") { Home(w, p); Run.Server.Rpc.Get("singsSummons")(w.ByAccount("npc:vega"), J.Arr()); }
                    // The answer moves the base away from the start cell [150,155]; the loop waits
                    // for that change before Castle is read, so G54 never sees the old cell.
                    if (at == "answered") { PlayerRun.Until(w, () => J.I(p.Info, "castle_id") != Globe.Pid(150, 155)); Castle = J.I(p.Info, "castle_id"); }
                    var rigel = w.ByAccount("npc:rigel");
                    // '@struck': Rigel sends all his ships as team 1 against Castle with the
                    // player as defender, arriving 3 seconds from now, so the strike lands while
                    // the script is still waiting for the warning.
                    if (at == "struck") Globe.Of(w).March(rigel, Castle, J.Items(rigel["ships"]).ToList(), 1, defUid: p.Uid, arriveAt: (int)J.Now + 3);
                    // '@early' uses the same march but arrives 600 seconds out, so it is certainly
                    // still on its way when '@recall' runs a few steps later.
                    if (at == "early") Globe.Of(w).March(rigel, Castle, J.Items(rigel["ships"]).ToList(), 1, defUid: p.Uid, arriveAt: (int)J.Now + 600);
                    // The last entry in Rigel's fleets is the march '@early' just started, the one
                    // recalled here.
                    if (at == "recall") Globe.Of(w).Recall(rigel, J.Items(J.F(rigel.D, "fleets")).Last());
                    // '@hit' waits until each of Rigel's fleets has finished set to 1, meaning the
                    // strike is over, and only then asks for the player's battle list; G57 expects
                    // it to be empty.
                    if (at == "hit") { PlayerRun.Until(w, () => J.Items(J.F(rigel.D, "fleets")).All(f => J.I(f, "finished") == 1)); Listed = Run.Server.Rpc.Get("getMyShipBattleInfo")(p, J.Arr(""))[1]; }
                }
            });
        // A static local function, so the interpolated strings above read WorldScript.D through
        // D().
        static string D() => WorldScript.D;
    }

    /// <summary>Waits (at most 30 s) until the player's fleets are all back at the base.</summary>
    public static void Home(World w, PlayerState p) => PlayerRun.Until(w, () => !J.Items(J.F(p.D, "fleets")).Any());
}

/// <summary>
/// Each fact reads only what the one WorldRunA run recorded through _f; none of them drives the
/// client or the server itself.
/// </summary>
public class WorldJobsPlayerTestsA : RunTests<WorldRunA>
{
    public WorldJobsPlayerTestsA(WorldRunA f) : base(f) { }

    [Fact]
    public void G44_the_map_shows_the_sector_and_jumps_checks_and_goes_home()
    {
        // Both name labels on the map: the player's own, and an enemy label naming a pirate.
        Has("UserName_Mine");
        Has("UserName_Enemy \"3.海盗\"");
        Has("_txtArea \"6星区\"");
        Has("HintWithBg(Clone)/Text  \"请输入X、Y坐标\"");
        Has("跳转至玩家基地");
        Has("[player] until " + WorldScript.W + "MiniMap/Root/npc_1165165_2: after");   // the minimap marks the sector's planets
        // A new account gets no map step, unlike WorldSetup.Veteran's 100, so the jump to
        // [250,250] in another sector ends in this alert instead of a view.
        Has("[alert] AlertRoot/AlertOK(Clone): 现阶段无法观察到其他星区");
        Has("pfb_WorldMainMenu/_inputX [Input \"162\"]");                 // dragged 200 px left from [160,160]
    }

    [Fact]
    public void G45_a_tap_opens_the_page_of_the_planets_kind()
    {
        // One page kind per tapped cell: _PlnDlg_me for the own base, Friend for Orion, Enemy for
        // Rigel, Npc_friend for the faction's planet 天狼星 and Npc_enemy for the Federation's 织女星.
        Has("_PlnDlg_me/_textOffice  \"我的官职：<Color=#ffcc00ff>无</Color>\"");
        Has("_PlnDlg_Friend/_infoMod/_textPlayerName  \"Orion\"");
        Has("_PlnDlg_Enemy/_infoMod/_textPlayerName  \"Rigel\"");
        // The full defence reading, 10000/10000, is the hp_max that WorldRunC halves and the
        // repair cost in G49 rests on.
        Has("_PlnDlg_Npc_friend/_text_Def  \"天体防御值 10000/10000\"");
        Has("_PlnDlg_Npc_enemy/_infoMod/_txtState  \"联邦\"");
    }

    [Fact]
    public void G46_G51_G56_the_pirate_button_finds_the_pirate_the_fleet_beats_it_and_the_drop_mail_opens()
    {
        // The first attack, on the pirate at [145,160], is refused because no Lv 1 pirate has been
        // beaten yet; the pirate button then finds one that is allowed.
        Has("[alert] AlertRoot/AlertOK(Clone)[1]: 不可冒进,先击败1级海盗吧。");
        Has("_text_BattletypeReachtime  \"<color=#00FFFFFF>讨伐海盗</color>");
        // The daily cap of 10 is the same one G46_G51 hits by setting daily_pirate_count to 10.
        Has("Text_PirateCount  \"本日击杀海盗 1/10\"");
        Has("MailTab1/Prize/ScrollView/Viewport/Content/Item/Text_name  \"行军加速\"");
        // Read from the copy taken at '@recalled', which is after the win reached the server.
        Assert.Equal(1, J.I(_f.Daily, "daily_pirate_count"));
    }

    [Fact]
    public void G54_a_summons_on_the_map_is_answered_and_the_base_moves_beside_the_summoner()
    {
        Has("_D_CallAllies/_txtTitle  \"响应召唤\"");
        Has("基地已迁移至");
        // Dist from Vega's base at [156,152] must be between 1 and 3 cells: beside it, never on
        // it.
        Assert.InRange(Globe.Dist(_f.Castle, Globe.Pid(156, 152)), 1, 3);
    }

    [Fact]
    public void G57_once_the_strike_is_over_the_attackers_way_home_brings_no_new_warning()
    {
        Has("[player] until 进攻我的基地: after");
        // A warning naming Rigel at the player's own base coordinates could only come from his
        // fleet going home from the base.
        Assert.DoesNotContain($"Rigel[{Globe.X(_f.Castle)},{Globe.Y(_f.Castle)}]进攻我的基地", _f.Output);   // the returning fleet, from the base
        Assert.DoesNotContain("进攻我的基地", _f.Output.Substring(_f.Output.LastIndexOf("[player] until Main:")));   // recalled before it arrived
        Assert.Equal(0, _f.Listed.Count);                                   // nor in the fleet list the map fetches
    }
}

/// <summary>A commander made before the run (Lv 45, an officer with the scouting tech, crystals), who then logs in.</summary>
static class WorldSetup
{
    /// <summary>
    /// Sets up an account before its client signs in. Everything happens under the world lock, so
    /// no run sees it half set up. The caller gets the PlayerState it goes on to edit.
    /// </summary>
    public static PlayerState Veteran(World w, string account)
    {
        lock (w.Lock)
        {
            var p = w.Login(account, "pw", out _);
            // Cleared so the sign-in in the runs takes the returning-player path
            // (PlayerRun.SignIn) instead of the new-account script used by WorldRunA.
            p.IsNew = false;
            // Level 45 passes the campaign check in G49 and the 30 needed for a base war; uchief 1
            // makes the account an officer, which summons need in G54; ugold is the crystal
            // balance that speed-ups, moves and shields are paid from.
            foreach (var (k, v) in new (string, int)[] { ("ulevel", 45), ("uchief", 1), ("ugold", 5000), ("uoffice_lv", 2) }) p.Info[k] = v;
            p["techs"].Add(J.Obj("tid", 9001, "tstep", 1, "finished", 1, "ts", 0));
            // Item 18 is what the faction planet's harvest costs: G49 adds 100 and sees 0 left
            // after one Lv 1 harvest.
            Kit.Add(p, 18, 2000);
            Kit.Sec(p, "map", () => J.Obj())["step"] = 100;   // the northern step: other sectors, summons
            return p;
        }
    }

    /// <summary>A copy of a list of the server's state (a list's own ToJson keeps an old text once taken: its items are copied one by one).</summary>
    public static JsonData Snap(JsonData list)
    {
        // Each item goes through ToJson and Parse on its own, so the copy no longer follows the
        // server's list and the list's own ToJson is never used.
        var copy = J.Arr();
        foreach (var e in J.Items(list)) copy.Add(J.Parse(e.ToJson()));
        return copy;
    }
}

/// <summary>
/// Runs a returning level-45 officer through farms (G55), scouting and the strike-back warning
/// (G48, G57), base moves and the shield (G53) and a summons (G54).
/// </summary>
public sealed class WorldRunB : RunFixture
{
    /// <summary>
    /// Castle0 and Castle1 are the base cells before and after the move; Protect is protect_ts
    /// after the shield; Metal0 is the metal after the first harvest.
    /// </summary>
    public int Castle0, Castle1, Castle2;
    public long Protect, Metal0, Metal1, Build0, Build1;
    /// <summary>
    /// SpyMail is the scout report found in the mails; Hostile is Rigel's first fleet after
    /// scouting; Summons is a copy of the daily counters after the summons.
    /// </summary>
    public JsonData SpyMail, Hostile, Summons;

    public WorldRunB()
    {
        var w = Run.Server.World;
        var me = WorldSetup.Veteran(w, "world_b");
        // Holding 300 metal sets up the first step: the energy farm's 500-metal cost is more than
        // that, so its confirm opens the 不足 (not enough) dialog instead of starting.
        lock (w.Lock) { w.Rules["world_time_pct"] = 2; w.Rules["farm_time"] = 60; me.Res["num_metal"] = 300; }
        var maps = new List<string>();   // the cells of each map request the server has answered (the view moves on the reply)
        var getMap = Run.Server.Rpc.Get("getLocalMapByPos");
        // Registers a wrapper under the same name that calls the handler taken just before. It
        // records the reply's cells only after the reply has been built, so '@map' waits for a
        // finished answer.
        Run.Server.Rpc.Add("getLocalMapByPos", (p, a) => { var r = getMap(p, a); maps.Add(J.S(J.Arg(a, 0))); return r; });
        // The count of replies at the last '@mark'; only replies after it are searched.
        int marked = 0;
        string W = WorldScript.W, Star = WorldScript.Star, D = WorldScript.D, Y = WorldScript.Yes;
        // Order matters here. '@slow' waits for fleets home and then slows time, so the
        // strike-back scouting provokes is still coming during the move: that move needs five
        // items. The base is then at [148,152], so the later TapSynced calls on that cell open the
        // player's own page for the shield and the summons.
        Output = Run.Run(string.Format(PlayerRun.SignIn, "world_b") + WorldScript.Enter + "@start\n" +
            // G55: the energy farm (500 metal, 300 held) opens the metal dialog; the metal farm (costs energy), then the free time rift (build speed-up)
            WorldScript.Tap(149, 155, "能源矿田") + $"click {Star}_PlnDlg_farmRes/_BtnConfirm\nuntil {D}_D_JumpConfirm/__BtnClose\nfind 不足\nclick {D}_D_JumpConfirm/__BtnClose\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(149, 156, "金属矿田") + $"find 采集 金属矿田\nfind 500\nclick {Star}_PlnDlg_farmRes/_BtnConfirm\n" +
            "until World/WorldWithoutCamera/UnitAnchor/PFB_world_wreckage1/UIroot/FarmResLoading(Clone)/_BtnHarvest 3000\n@ripe\nclick World/WorldWithoutCamera/UnitAnchor/PFB_world_wreckage1/UIroot/FarmResLoading(Clone)/_BtnHarvest\nuntil MessageRoot/HintReward(Clone)/01/Text_Name 6000\nfind 金属\n@farm1\n" +
            WorldScript.Tap(150, 154, "时空裂隙") + $"find 时空裂隙\nclick {Star}_PlnDlg_farmRes/_BtnConfirm\n" +
            "until World/WorldWithoutCamera/UnitAnchor/PFB_world_buf_sdspdup/UIroot/FarmResLoading(Clone)/_BtnHarvest 3000\n@ripe\nclick World/WorldWithoutCamera/UnitAnchor/PFB_world_buf_sdspdup/UIroot/FarmResLoading(Clone)/_BtnHarvest\nuntil 建造加速10分钟 6000\n@farm2\n" +
            // G48 + G57: scout Rigel; Rigel strikes back (a slow march), the alert bar warns
            "@slow\n" +
            WorldScript.Tap(162, 158, "Rigel") + $"click {Star}_PlnDlg_Enemy/_btnReconnaissance\nuntil {D}_D_Reconnaissance/_btnDo\nclick {D}_D_Reconnaissance/_btnDo\nuntil {D}_D_Top_Email/MailTab2/Text_title 6000\n" +
            "@spied\nfocus\nwait 30\nfind 对<Color\nclick Dialogs/_D_Top_Email/__BtnClose\nclick Dialogs/_D_Top_Star/__BtnClose\nwait 5\nfind 进攻我的基地\n" +
            // G53: moving while a hostile fleet comes costs 5 low migration items; the shield for crystals
            WorldScript.TapSynced(148, 152) + "click World/WorldWithoutCamera/UnitAnchor/PFB_world_res_SHUIJING/UIroot/EmptyArea(Clone)/Button\n" +
            $"until {D}_D_BuyProp/_itemList0/Button\nfind 迁移基地\nfind 5枚\nclick {D}_D_BuyProp/_itemList0/Button\nwait 5\nclick {Y}\nwait 90\n@moved\n" +
            WorldScript.TapSynced(148, 152) + $"click {Star}_PlnDlg_me/_btnShield\nuntil {D}_D_BuyProp/_itemList0/Button\nfind 激活护盾\nclick {D}_D_BuyProp/_itemList0/Button\nwait 5\nclick {Y}\nwait 20\n@shield\n" +
            // G54: summon (an officer)
            WorldScript.TapSynced(148, 152) + $"click {Star}_PlnDlg_me/_btnCallAllies\nuntil 最大召唤人数\nclick {D}_D_CallAllies/_btnCallAllies\nuntil 召唤已发出 6000\nfind 召唤\n@summoned\n",
            at =>
            {
                lock (w.Lock)
                {
                    if (at == "mark") marked = maps.Count;
                    // The text after 'map ' is one Globe.Pid value, compared with each comma-split
                    // cell of the newer replies. Example: after '@mark' at count 3, only maps[3]
                    // onwards are searched.
                    if (at.StartsWith("map ")) PlayerRun.Until(w, () => maps.Skip(marked).Any(m => m.Split(',').Contains(at.Substring(4))));
                    if (at == "ripe") Ripe(w, me);
                    // Read at '@start', before anything can move the base; G53 expects the
                    // starting cell 1150155.
                    if (at == "start") Castle0 = J.I(me.Info, "castle_id");
                    if (at == "farm1") Metal0 = J.L(me.Res, "num_metal");
                    // Waiting for the fleets to come home first keeps the farm marches out of the
                    // slow clock.
                    if (at == "slow") { WorldRunA.Home(w, me); w.Rules["world_time_pct"] = 1000; }   // the strike-back takes minutes: it is still coming when the base moves, even on a slow machine
                    // Waits until Rigel has a fleet out, which is the strike-back scouting causes.
                    // It then picks the report mail by type 171, the type the G48 rules test
                    // expects spyEnemy to add.
                    if (at == "spied") { PlayerRun.Until(w, () => J.Items(J.F(w.ByAccount("npc:rigel").D, "fleets")).Any()); SpyMail = J.Find(me["mails"], "mtype", 171); Hostile = J.Items(J.F(w.ByAccount("npc:rigel").D, "fleets")).FirstOrDefault(); }
                    // The castle_id is read only after it differs from Castle0, so Castle1 cannot
                    // hold the old cell.
                    if (at == "moved") PlayerRun.Until(w, () => J.I(me.Info, "castle_id") != Castle0);
                    if (at == "moved") Castle1 = J.I(me.Info, "castle_id");
                    if (at == "shield") PlayerRun.Until(w, () => J.L(me.Info, "protect_ts") > J.Now);
                    if (at == "shield") Protect = J.L(me.Info, "protect_ts");
                    // summons_count above 0 shows the summons reached the server; the copy on the
                    // next line is what G54 checks equals 1.
                    if (at == "summoned") PlayerRun.Until(w, () => J.I(Kit.Daily(me), "summons_count") > 0);
                    if (at == "summoned") Summons = J.Parse(Kit.Daily(me).ToJson());
                }
            });
    }

    /// <summary>Waits (at most 30 s) until the started farm's production time has passed on the server.</summary>
    static void Ripe(World w, PlayerState p)
    {
        // Without this first wait the next condition is already true when no farm has status 1
        // yet, and the harvest would be clicked before the start reached the server.
        PlayerRun.Until(w, () => J.Items(p["terrain"]).Any(f => J.I(f, "status") == 1));    // the start has reached the server
        // Then waits until no started farm still has a finish_ts in the future, so a farm that
        // finishes later than the others still holds the wait.
        PlayerRun.Until(w, () => !J.Items(p["terrain"]).Any(f => J.I(f, "status") == 1 && J.L(f, "finish_ts") > J.Now));
    }
}

/// <summary>
/// Facts over the single WorldRunB run, read through _f.
/// </summary>
public class WorldJobsPlayerTestsB : RunTests<WorldRunB>
{
    public WorldJobsPlayerTestsB(WorldRunB f) : base(f) { }

    [Fact]
    public void G55_a_farm_is_started_then_harvested()
    {
        Has("_PlnDlg_farmRes/_Title  \"采集 金属矿田\"");
        // The spaces are part of the text as the label renders it; 500 is the metal farm's cost,
        // the amount G55's rules test takes from energy.
        Has("_PlnDlg_farmRes/_CountCost  \"      500\"");
        Has("_D_JumpConfirm/Inf_01/Text  \"指挥官，您的金属不足");
        Has("MessageRoot/HintReward(Clone)/01/Text_Name  \"金属\"");
        Has("[player] until 建造加速10分钟: after");                      // the hint "获得 : 建造加速10分钟"
    }

    [Fact]
    public void G48_G57_scouting_brings_the_report_and_the_target_strikes_back_under_a_warning()
    {
        Has("MailTab2/Text_title  \"对<Color=#ff9900ff>[联邦] Lv.38 Rigel [162,158]</Color>侦察，结果如下\"");
        Assert.NotNull(_f.SpyMail);
        Has("Bars/Alert/Mask/Text_Warning  \"<Color=#ff3333ff>[警报]</Color> Rigel[162,158]进攻我的基地");
        // 98 is the b_type the G46 rules test gets for a war on a commander's base, the kind of
        // fleet the defender is warned about.
        Assert.Equal(98, J.I(_f.Hostile, "b_type"));
    }

    [Fact]
    public void G57_the_warning_counts_down_to_the_hostile_fleets_arrival()
    {
        // Takes the first h:mm:ss after the warning text in Output. Without a match the group is
        // empty and TimeSpan.Parse throws, so the fact fails by exception.
        var left = TimeSpan.Parse(System.Text.RegularExpressions.Regex.Match(_f.Output, @"进攻我的基地 (\d+:\d\d:\d\d)").Groups[1].Value).TotalSeconds;
        // The countdown must be at least 1 second and no more than the march's whole length,
        // ts_arrive minus ts_start; this bounds it by the real fleet's times instead of a fixed
        // number.
        Assert.InRange(left, 1, J.I(_f.Hostile, "ts_arrive") - J.I(_f.Hostile, "ts_start"));
    }

    [Fact]
    public void G53_the_base_moves_to_the_tapped_cell_for_five_items_under_attack_and_the_shield_is_bought()
    {
        Has("_D_BuyProp/_titleText  \"迁移基地\"");
        // 1150155 is the start cell [150,155], and 1148152 the tapped [148,152]; the G53 rules
        // test shows castle_id equal to Globe.Pid(148,152) in the same format.
        Assert.Equal(1150155, _f.Castle0);
        Assert.Equal(1148152, _f.Castle1);
        Has("_D_BuyProp/_titleText  \"激活护盾\"");
        // Measured against the clock when the fact runs, not when the shield was bought, so the
        // range must still hold after the time the rest of the run took.
        Assert.InRange(_f.Protect - J.Now, 7 * 3600, 8 * 3600);
    }

    [Fact]
    public void G54_an_officer_summons_allies()
    {
        Has("[alert] AlertRoot/AlertOK(Clone): 召唤已发出，5名队友可响应召唤");
        Has("_D_CallAllies/_txtPlayerCount  \"最大召唤人数：<Color=#ffff66ff>5</Color>\"");
        // Exactly one summons counted for the day in the copy taken at '@summoned'.
        Assert.Equal(1, J.I(_f.Summons, "summons_count"));
    }
}

/// <summary>
/// Runs a level-45 officer through the faction planet (G49), a centre cell (G52), the fleet list
/// (G47) and a campaign that is declared and joined (G49, G50).
/// </summary>
public sealed class WorldRunC : RunFixture
{
    /// <summary>
    /// Friend is the faction planet after the last of its three steps; Grids, Fleets and Joined are
    /// fleet lists copied after the cell attack, the recall and the join; War is the first war;
    /// Gold0-2 are crystals around the two purchases.
    /// </summary>
    public JsonData Friend, War, Grids, Fleets, Joined;
    public long Gold0, Gold1, Gold2;

    public WorldRunC()
    {
        var w = Run.Server.World;
        var me = WorldSetup.Veteran(w, "world_c");
        var g = Globe.Of(w);
        lock (w.Lock)
        {
            w.Rules["world_time_pct"] = 2;
            var pl = g.Planets[Globe.Pid(140, 140)];   // the faction's planet: its production is ready, its defences half down
            // Each change opens one step the rules test guards: prod_ts in the past allows the
            // harvest ('生产尚未完成' otherwise), cqr_ts 600 s back passes the 300-second wait before a
            // lord can apply, and half hp lets the repair be more than a refusal.
            pl["prod_ts"] = J.Now - 1; pl["hp"] = J.L(pl, "hp_max") / 2; pl["cqr_ts"] = J.Now - 600;
        }
        bool yardHome = false;   // the client has reloaded its shipyard with no fleet out (push 2051 when a fleet is home)
        var getYard = Run.Server.Rpc.Get("getShipYardInfo");
        // A wrapper under the same name. It sets yardHome when the client reloads the shipyard at
        // a moment the player has no fleet out; the |= keeps it set until '@grid' clears it.
        Run.Server.Rpc.Add("getShipYardInfo", (p, a) => { yardHome |= !J.Items(J.F(me.D, "fleets")).Any(); return getYard(p, a); });
        string W = WorldScript.W, Star = WorldScript.Star, D = WorldScript.D, F = WorldScript.Fleet0, YN = "AlertRoot/AlertYesNo(Clone)/Main/Button/BtnYes";
        // The under-attack button on the Federation planet's unit, shown once the campaign exists;
        // clicking it opens the join dialog.
        string Mark = "World/WorldWithoutCamera/UnitAnchor/PFB_world_npc_YING01[*]/UIroot/Button_UnderAttack(Clone)";
        // After the campaign is declared, the script answers No to the prompt that follows and
        // waits for the war marker. '@war' holds the script until the recalled cell fleet is home
        // and the shipyard has reloaded, so the join uses the one team with nothing else out.
        Output = Run.Run(string.Format(PlayerRun.SignIn, "world_c") + WorldScript.Enter +
            // G49 on the own faction's planet: harvest the blueprints, become lord, then repair
            WorldScript.Tap(140, 140, "天狼星") + $"click {Star}_PlnDlg_Npc_friend/_btnHarvest\nuntil {D}_D_Top_Planet_Harvest/Main/Npc_empty/mod2/_btnH2\nfind 征收消耗\n" +
            $"click {D}_D_Top_Planet_Harvest/Main/Npc_empty/mod2/_btnH2\nwait 5\nclick {YN}\nwait 20\n@harvested\nclick {D}_D_Top_Planet_Harvest/__BtnClose\nwait 5\n" +
            WorldScript.Tap(140, 140, "天狼星") + $"click {Star}_PlnDlg_Npc_friend/_btn_BeLord\nuntil {D}_D_Top_BeNpcPlanetLord/_btnBelord\nfind 领主候选人\nclick {D}_D_Top_BeNpcPlanetLord/_btnBelord\nwait 5\nclick {YN}\nuntil 恭喜您成为天狼星的领主 6000\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\n@lord\n" +
            WorldScript.Tap(140, 140, "天狼星") + $"until {Star}_PlnDlg_Npc_friend/_btnRepair 6000\nfind 天体防御值\nclick {Star}_PlnDlg_Npc_friend/_btnRepair\nwait 5\nclick {YN}\nwait 20\n@repaired\nclick {Star}__BtnClose\n" +
            // G52: a cell with no foothold of the faction beside it is refused; one beside the faction's cell is attacked
            WorldScript.Tap(252, 251) + $"until {Star}_PlnDlg_Grid/_infoMod/_btnAttack\nclick {Star}_PlnDlg_Grid/_infoMod/_btnAttack\nwait 3\nfind 立足点\nclick {Star}__BtnClose\n" +
            WorldScript.Tap(241, 240) + $"until {Star}_PlnDlg_Grid/_infoMod/_btnAttack\nclick {Star}_PlnDlg_Grid/_infoMod/_btnAttack\nuntil {D}_D_FleetAction_base/_btnAction\nclick {D}_D_FleetAction_base/_btnAction\nwait 20\n@grid\n" +
            // G47: the march to the cell: speed it up (buy 11003), locate it, recall it (buy 11005)
            $"focus\nwait 5\nclick {W}FleetAction\nuntil {F}Button_SpeedUp\n@gold0\n" +
            $"click {F}Button_SpeedUp\nuntil {D}_D_BuyProp/_itemList0/Button\nfind 航行加速\nclick {D}_D_BuyProp/_itemList0/Button\nwait 5\nclick {WorldScript.Yes}\nwait 20\n@sped\n" +
            $"click {F}Button_Callback\nuntil {D}_D_BuyProp/_itemList0/Button\nfind 召回舰队\nclick {D}_D_BuyProp/_itemList0/Button\nwait 5\nclick {WorldScript.Yes}\nwait 20\n@recalled\nfocus\nwait 5\nshow\nclick {F}Button_Location\nwait 60\nfind _inputX\nshow\n" +
            // G49: declare a campaign on the Federation's planet
            WorldScript.Tap(165, 165, "织女星") + $"click {Star}_PlnDlg_Npc_enemy/_btnAttack\nwait 5\nfind 战役准备时间\nclick {YN}\nuntil 您已在该天体发起了战役\nclick AlertRoot/AlertYesNo(Clone)/Main/Button/BtnNo\n" +
            // G50: the planet's war marker on the map opens the war; join it
            $"until {Mark}\nclick {Mark}\nuntil {D}_D_JoinBattle/Content/warItem/_btnEngage\n@war\nwait 10\nshow\n" +
            $"click {D}_D_JoinBattle/Content/warItem/_btnEngage\nuntil {D}_D_FleetAction_base/_btnAction\nfind 参与进攻\nclick {D}_D_FleetAction_base/_btnAction\nwait 20\n@joined\n" +
            $"focus\nclick {W}PlanetWar\nwait 20\nshow\n",
            at =>
            {
                lock (w.Lock)
                {
                    var pl = g.Planets[Globe.Pid(140, 140)];
                    if (at == "harvested") PlayerRun.Until(w, () => J.L(pl, "prod_ts") > J.Now);
                    if (at == "lord") PlayerRun.Until(w, () => J.I(pl, "cqr_uid") == me.Uid);
                    if (at == "repaired") PlayerRun.Until(w, () => J.L(pl, "hp") == J.L(pl, "hp_max"));
                    // Overwritten at all three marks, so the facts see the planet after
                    // '@repaired': full hp and the lord set.
                    if (at == "harvested" || at == "lord" || at == "repaired") Friend = J.Parse(g.Planets[Globe.Pid(140, 140)].ToJson());
                    if (at == "grid") PlayerRun.Until(w, () => J.Items(J.F(me.D, "fleets")).Any());
                    // Clearing yardHome here means only a shipyard reload after this attack can
                    // satisfy the wait at '@war'.
                    if (at == "grid") { Grids = WorldSetup.Snap(J.F(me.D, "fleets")); yardHome = false; }
                    if (at == "gold0") Gold0 = J.L(me.Info, "ugold");
                    // Waits for the crystal balance to drop below Gold0 before reading it, so
                    // Gold1 includes the speed-up's price.
                    if (at == "sped") { PlayerRun.Until(w, () => J.L(me.Info, "ugold") < Gold0); Gold1 = J.L(me.Info, "ugold"); }
                    if (at == "recalled") { PlayerRun.Until(w, () => J.L(me.Info, "ugold") < Gold1); Gold2 = J.L(me.Info, "ugold"); Fleets = WorldSetup.Snap(J.F(me.D, "fleets")); }
                    if (at == "war") PlayerRun.Until(w, () => g.Wars.Count > 0);
                    // Copied before ts_end is pushed out on the next line, so War keeps the war's
                    // own times; G50 uses only its gtid and planet_id.
                    if (at == "war") War = g.Wars.Count > 0 ? J.Parse(g.Wars[0].ToJson()) : null;
                    if (at == "war" && War != null) { g.Wars[0]["ts_end"] = J.Now + 600; WorldRunA.Home(w, me); PlayerRun.Until(w, () => yardHome); PlayerRun.Idle(w, 2); }   // the war waits for the fleet back from the cell and the client's shipyard reloaded (2 s for the reply to reach it)
                    // The fleets are copied after one is out, which is the march joining the war.
                    if (at == "joined") { PlayerRun.Until(w, () => J.Items(J.F(me.D, "fleets")).Any()); Joined = WorldSetup.Snap(J.F(me.D, "fleets")); }
                }
            });
    }
}

/// <summary>
/// Facts over the single WorldRunC run, read through _f.
/// </summary>
public class WorldJobsPlayerTestsC : RunTests<WorldRunC>
{
    public WorldJobsPlayerTestsC(WorldRunC f) : base(f) { }

    [Fact]
    public void G49_the_faction_planet_is_harvested_gets_a_lord_and_is_repaired_and_a_campaign_is_declared()
    {
        Has("_text_needItem  \"征收消耗: 功勋x100\"");
        Has("[alert] AlertRoot/AlertOK(Clone): 恭喜您成为天狼星的领主");
        // The defences were halved from 10000 to 5000, and a repair costs half the missing hp in
        // metal, as in the G49 rules test: 5000 / 2 = 2500.
        Has("是否花费  金属x2500 修复天体防御？");
        Assert.Equal(J.L(_f.Friend, "hp_max"), J.L(_f.Friend, "hp"));
        // A faction-held planet with no lord reports its faction number (1 in G44's rules test),
        // so a value above 10 shows a player is now lord.
        Assert.True(J.I(_f.Friend, "cqr_uid") > 10);
        Has("[alert] AlertRoot/AlertYesNo(Clone): 是否在此处发起战役？ 战役准备时间20分钟。");
        // 1165165 is the Federation's 织女星, tapped at [165,165].
        Assert.Equal(1165165, J.I(_f.War, "planet_id"));
    }

    [Fact]
    public void G47_the_fleet_list_speeds_up_locates_and_recalls_a_march()
    {
        Has("_D_BuyProp/_titleText  \"航行加速\"");
        Has("_D_BuyProp/_titleText  \"召回舰队\"");
        // Each purchase is taken as a 10-crystal drop: Gold0 to Gold1 for the speed-up, Gold1 to
        // Gold2 for the recall.
        Assert.Equal(_f.Gold0 - 10, _f.Gold1);                              // 11003 bought for 10 crystals
        Assert.Equal(_f.Gold1 - 10, _f.Gold2);                              // 11005 bought for 10 crystals
        // Checked on the copy taken at '@recalled': no fleet left with finished 0.
        Assert.DoesNotContain(J.Items(_f.Fleets), f => J.I(f, "finished") == 0);   // on its way home (or home)
        Has("_fleetItem0(Clone)/Text_Battle \"<color=#00FFFF>返航</color>\"");
        Has("[player] click " + WorldScript.Fleet0 + "Button_Location");
    }

    [Fact]
    public void G50_the_war_marker_on_the_map_opens_the_campaign_which_is_joined_and_listed()
    {
        Has("_text_BattletypeReachtime  \"<color=#00FFFFFF>参与进攻</color>");
        // Single holds because '@war' waited until every fleet was home, so the join's march is
        // the only one.
        var march = J.Items(_f.Joined).Single();
        Assert.Equal(J.I(_f.War, "gtid"), J.I(march, "gtid"));
        Assert.Equal(98, J.I(march, "b_type"));                             // on the attacking side, listed among the fleets
        // The row's kind label reads 星球战 (planet war), the war the fleet joined.
        Has(WorldScript.Fleet0 + "Text_Battle \"<color=#FF0000>星球战</color>\"");
        Assert.Matches(@"_fleetItem0\(Clone\)/Text_Time ""<color=#FF0000>(09|10):", _f.Output);   // it counts down to the war's fight (600 s), not its march there and back
        Has("pfb_worldFunction1/ScrollView/Viewport/Content/Item/PlanetName \"织女星\"");
        Has("pfb_worldFunction1/ScrollView/Viewport/Content/Item/PlanetLv \"Lv.3\"");
    }

    [Fact]
    public void G52_a_centre_cell_needs_a_foothold_and_one_beside_the_factions_cell_is_attacked()
    {
        Has("MessageRoot/HintWithBg(Clone)/Text  \"请在该坐标附近攻占一个立足点，以发起进攻\"");
        // The cell attack at [241,240] is the one in the list; the first attempt at [252,251] is
        // refused and starts no fleet.
        Assert.Contains(J.Items(_f.Grids), f => J.I(f, "aim_pos") == Globe.Pid(241, 240));
    }
}

// The rules and error paths the world jobs rest on, through the server's handlers and the p16.sql rows.
public class WorldJobsRulesTests : ServerRules
{
    /// <summary>
    /// The globe of this test's world, which the rules tests read and edit directly (Planets, Wars,
    /// Grids, March).
    /// </summary>
    readonly Globe _g;

    public WorldJobsRulesTests() : base("world-rules", mapFirst: true)   // base [150,155], faction 1 (the Empire), one ship in team 1
    {
        _g = Globe.Of(_world);
    }

    int Gold => J.I(_p.Info, "ugold");
    /// <summary>
    /// The player's first fleet, or null when none is out; read fresh each time.
    /// </summary>
    JsonData Fleet => J.Items(Globe.Fleets(_p)).FirstOrDefault();
    void Set(string k, int v) => _p.Info[k] = v;

    [Fact]
    public void G44_map_cells_show_planets_and_bases_and_nothing_for_empty_space()
    {
        // Four cells: the own base [150,155], a pirate [153,148], the faction planet [140,140] and
        // [149,149], which holds nothing.
        var r = Call("getLocalMapByPos", "1150155,1153148,1140140,1149149");
        Assert.Equal(3, r[1].Count);                                       // own base, a pirate, an NPC planet; the empty cell is left out
        var npc = J.Find(r[1], "planet_id", 1140140);
        Assert.Equal(1, J.I(npc, "cqr_uid"));                              // a faction-held NPC planet names its faction (no lord)
        // 10001 is the land_type of a commander's base, the same value a war on the base reports
        // in G57.
        Assert.Equal(10001, J.I(J.Find(r[1], "planet_id", 1150155), "land_type"));
        var bases = Call("getWorldInfoByPos", 1, 6)[1];                    // the minimap: bases of sector 6
        Assert.Contains(J.Items(bases), b => J.I(b, "castle_id") == 1150155);
    }

    [Fact]
    public void G46_G51_attacks_check_the_team_pirate_level_daily_cap_faction_and_energy()
    {
        // Team 2 has no ships, since only team 1 holds one.
        Assert.Equal("请选择出征舰队", Text(Call("doAtkCastle", 1153148, "2")));
        Assert.Equal("不可冒进,先击败1级海盗吧。", Text(Call("doAtkCastle", 1158155, "1")));   // Lv 2 before any win
        // At the cap of 10 the pirate attack is refused; the count is put back to 0 for the steps
        // after.
        Kit.Daily(_p)["daily_pirate_count"] = 10;
        Assert.Equal("今日击杀海盗数量已到上限", Text(Call("doAtkCastle", 1153148, "1")));
        Kit.Daily(_p)["daily_pirate_count"] = 0;
        Assert.Equal("不能攻打本势力的指挥官", Text(Call("doAtkCastle", 1144155, "1")));   // Orion, an Empire commander
        long energy = J.L(_p.Res, "num_energy");
        var r = Call("doAtkCastle", 1153148, "1");
        Assert.Equal(1, Code(r));
        // From [150,155] to [153,148] is 3 + 7 = 10 cells, so the march takes 80 seconds.
        Assert.Equal(8 * 10, J.I(Fleet, "ts_arrive") - J.I(Fleet, "ts_start"));      // 8 s a cell, |153-150|+|148-155| = 10 cells
        // Integer division makes 50 / 10 = 5, so the cost is ceil((5 + 400) * 0.25) = ceil(101.25)
        // = 102 energy.
        Assert.Equal(energy - (long)Math.Ceiling((50 / 10 + 80 * 5) * 0.25), J.L(_p.Res, "num_energy"));
        // Ship 101001 is the one ship in team 1; its status changes to 2 once the fleet leaves.
        Assert.Equal(2, J.I(J.Find(_p["ships"], "ship_id", 101001), "status"));
        Assert.Equal("请选择出征舰队", Text(Call("doAtkCastle", 1153148, "1")));   // the team is out
    }

    [Fact]
    public void G46_a_commanders_base_is_a_war_the_defender_sees_as_hostile_and_a_shield_protects_it()
    {
        var rigel = _world.ByAccount("npc:rigel");
        // One level under 30 is refused, 30 passes; then an active shield on Rigel blocks the same
        // call until protect_ts is set back to 0.
        Set("ulevel", 29);
        Assert.Equal("指挥官不足30级，无法发起基地战", Text(Call("createAtkUserGroup", 1162158, "1", 1)));
        Set("ulevel", 30);
        rigel.Info["protect_ts"] = J.Now + 60;
        Assert.Equal("目标处于保护状态", Text(Call("createAtkUserGroup", 1162158, "1", 1)));
        rigel.Info["protect_ts"] = 0L;
        Assert.Equal(1, Code(Call("createAtkUserGroup", 1162158, "1", 1)));
        Assert.Equal(98, J.I(Fleet, "b_type"));                            // a war on a base: the defender's hostile warning shows it
        Assert.Equal(rigel.Uid, J.I(Fleet, "uid_def"));
        // The defender's own battle list, fetched as Rigel, holds the march whose attacker is this
        // player.
        Assert.Contains(J.Items(_rpc.Get("getMyShipBattleInfo")(rigel, J.Arr(""))[1]), f => J.I(f, "uid_atk") == _p.Uid);
    }

    [Fact]
    public void G57_an_attack_on_the_base_is_its_war_which_the_warning_opens()
    {
        var rigel = _world.ByAccount("npc:rigel");
        // No arrival time is given, unlike WorldRunA's marches.
        _g.March(rigel, 1150155, J.Items(rigel["ships"]).ToList(), 1, defUid: _p.Uid);
        var war = J.Items(Call("getGroupInfoDetailByPos", 1150155)[1]).Single();   // none: "此处并未开战"
        Assert.Equal(10001, J.I(war, "land_type"));                         // a war on a commander's base
        Assert.Equal(rigel.Uid, J.I(war, "uid"));
        // The reply is the number of backup calls left: 10 a day, one just sent.
        Assert.Equal(9, J.I(Call("sendPlayGroupInfoToChat", J.I(war, "gtid"), "help", 1)[1]));   // its call for backup too
    }

    [Fact]
    public void G54_G57_the_war_tells_the_calls_for_backup_left_and_they_and_the_free_summons_come_back_the_next_day()
    {
        var rigel = _world.ByAccount("npc:rigel");
        _g.March(rigel, 1150155, J.Items(rigel["ships"]).ToList(), 1, defUid: _p.Uid);
        // A local function, so each use fetches the war again and sees the latest counters.
        JsonData war() => Call("getGroupInfoDetailByPos", 1150155)[1][0];
        Call("sendPlayGroupInfoToChat", J.I(war(), "gtid"), "help", 1);
        Assert.Equal(9, J.I(war(), "def_send_help"));                        // 10 a day, one sent
        Set("uchief", 1);
        Assert.Equal(1, Code(Call("singsSummons", 1)));                     // the chief's free one
        // Setting day_ts to 0 makes the next read act as a new day: calls for backup go back to 10
        // and the free summons count to 0.
        Kit.Daily(_p)["day_ts"] = 0L;                                       // the next day
        Assert.Equal(10, J.I(war(), "def_send_help"));
        Assert.Equal(0, J.I(Call("getSummonsInfo", _p.Uid)[1], "do_free_count"));
    }

    [Fact]
    public void G47_speed_ups_cut_what_is_left_and_a_recall_costs_an_item_until_arrival()
    {
        Call("doAtkCastle", 1153148, "1");
        int left() => J.I(Fleet, "ts_arrive") - (int)J.Now;
        int gold = Gold, l0 = left();
        // Option 1 only uses an item the player has none of; option 3 buys 11003.
        Assert.Equal("道具11003不足", Text(Call("fastMarchTime", J.I(Fleet, "id"), 1)));
        Assert.Equal(1, Code(Call("fastMarchTime", J.I(Fleet, "id"), 3)));        // 11003 bought: half of what is left
        Assert.Equal(gold - 10, Gold);
        // Half of what is left, give or take a second of rounding and clock. Example: with 80 s
        // left, about 40 remain.
        Assert.InRange(left(), l0 / 2 - 1, l0 / 2 + 1);
        int l1 = left();
        Assert.Equal(1, Code(Call("fastMarchTime", J.I(Fleet, "id"), 4)));        // 11004 bought: three quarters off
        // Gold dropped by 40 in all, so 11004 cost 30. A quarter of l1 is left: with 40 s that is
        // 10.
        Assert.Equal(gold - 40, Gold);
        Assert.InRange(left(), l1 - l1 * 3 / 4 - 1, l1 - l1 * 3 / 4 + 1);
        // Before arrival, option 5 is refused with the item needed; option 1 succeeds once one
        // 11005 is held and uses it up.
        Assert.Equal("舰队尚未抵达，需要使用召回道具", Text(Call("callMarchBack", J.I(Fleet, "id"), 5, 0, 0)));
        _p.AddItem(11005, 1);
        int gone = (int)J.Now - J.I(Fleet, "ts_start");
        Assert.Equal(1, Code(Call("callMarchBack", J.I(Fleet, "id"), 1, 0, 0)));
        Assert.Equal(0, _p.ItemCount(11005));
        Assert.Equal(1, J.I(Fleet, "finished"));
        // The fleet is marked finished and takes as long to come back as it had been out, within
        // one second.
        Assert.InRange(J.I(Fleet, "ts_end") - (int)J.Now, gone, gone + 1);      // back as long as it was out
    }

    [Fact]
    public void G48_scouting_costs_energy_by_the_targets_level_and_crystals_by_extra_levels()
    {
        long energy = J.L(_p.Res, "num_energy");
        int gold = Gold;
        // spyEnemy is given 2 extra levels: Rigel's Lv 1 base costs 100 energy, and the 2 levels
        // cost 30 crystals.
        var r = Call("spyEnemy", 1162158, 2);                               // Rigel's base Lv 1: 100 energy; 2 levels more: 30 crystals
        Assert.Equal(100, J.I(r[1], "energy"));
        Assert.Equal(energy - 100, J.L(_p.Res, "num_energy"));
        Assert.Equal(gold - 30, Gold);
        Assert.NotNull(J.Find(_p["mails"], "mtype", 171));
        // Scouting starts a strike back: Rigel's first fleet has this player as defender.
        Assert.Equal(_p.Uid, J.I(J.Items(Globe.Fleets(_world.ByAccount("npc:rigel"))).First(), "uid_def"));   // he strikes back
        Assert.Equal("不能侦察本势力的指挥官", Text(Call("spyEnemy", 1156152, 0)));
    }

    [Fact]
    public void G49_campaigns_need_level_45_and_one_per_faction_and_lords_and_repairs_cost_by_the_rows()
    {
        Assert.Equal("指挥官先磨砺至45级，再发动战役吧", Text(Call("createAtkGroup", 1165165)));
        Set("ulevel", 45);
        Assert.Equal("不能对本势力的天体发起战役", Text(Call("createAtkGroup", 1140140)));
        Assert.Equal(1, Code(Call("createAtkGroup", 1165165)));
        Assert.Equal(1200, J.I(_g.Wars[0], "ts_end") - J.I(_g.Wars[0], "ts_start"));   // Lv 3: 20 minutes to prepare
        // A second campaign on the same planet returns code 4.
        Assert.Equal(4, Code(Call("createAtkGroup", 1165165)));
        var pl = _g.Planets[1140140];
        // The planet's production time is not yet past, so the harvest is refused until prod_ts is
        // set back.
        Assert.Equal("生产尚未完成", Text(Call("gainCqrCastle", 1140140)));
        pl["prod_ts"] = J.Now - 1;
        Kit.Add(_p, 18, 100);
        Assert.Equal(1, Code(Call("gainCqrCastle", 1140140)));
        Assert.Equal(0, Kit.Count(_p, 18));                                // 100 honour for a Lv 1 planet
        // A planet at full hp needs no repair, so this is refused before hp is lowered.
        Assert.Equal("该天体不需要修复", Text(Call("repairCity", 1140140)));
        pl["cqr_ts"] = J.Now - 100;
        // 100 seconds after capture is too soon; 301 passes the 300-second rule.
        Assert.Equal("天体攻占300秒后才可申请领主", Text(Call("applyCityCastlelan", 1140140)));
        pl["cqr_ts"] = J.Now - 301;
        Kit.Daily(_p)["day_rebulid_castle_free"] = 0;
        long metal = J.L(_p.Res, "num_metal");
        Assert.Equal(1, Code(Call("applyCityCastlelan", 1140140)));        // the day's free application (no title: 1 free)
        Assert.Equal(_p.Uid, Globe.Holder(pl));
        pl["hp"] = 4000L;
        Assert.Equal(1, Code(Call("repairCity", 1140140)));
        // Repairing from 4000 to 10000 costs (10000 - 4000) / 2 = 3000 metal.
        Assert.Equal(metal - (10000 - 4000) / 2, J.L(_p.Res, "num_metal"));
        Assert.Equal(10000L, J.L(pl, "hp"));
    }

    [Fact]
    public void G50_joining_a_war_checks_the_side_and_the_time_left()
    {
        Set("ulevel", 45);
        Call("createAtkGroup", 1165165);
        int gtid = J.I(_g.Wars[0], "gtid");
        // A side of the other faction cannot be joined.
        Assert.Equal("只能加入本势力的一方", Text(Call("addToDefGroup", gtid, "1")));
        _g.Wars[0]["ts_end"] = J.Now + 60;                                 // 30 cells away need 240 s
        Assert.Equal("舰队航行时间超出，无法加入战斗", Text(Call("addToGroup", gtid, "1")));
        _g.Wars[0]["ts_end"] = J.Now + 600;
        Assert.Equal(1, Code(Call("addToGroup", gtid, "1")));
        var fleet = J.Items(Globe.Fleets(_p)).Last();
        Assert.Equal(1, Code(Call("fastMarchTime", J.I(fleet, "id"), 3)));   // sped up, it still waits for the fight
        // Sped up, the fleet still ends at the war's ts_end and not earlier.
        Assert.Equal(J.I(_g.Wars[0], "ts_end"), J.I(fleet, "ts_end"));
        var info = Call("getGroupInfoDetailByPos", 1165165)[1][0];
        Assert.Equal(1, J.I(info, "atk_ship_num"));
        Assert.Equal(1, Call("getWorldPosCastleBattleInfo", 6)[1].Count);
        // gtid 999 matches no war.
        Assert.Equal("此处并未开战", Text(Call("addToGroup", 999, "1")));
    }

    [Fact]
    public void G52_centre_cells_need_a_foothold_beside_them_and_can_be_given_up()
    {
        Assert.Equal("请在该坐标附近攻占一个立足点，以发起进攻", Text(Call("createBlankGroup", Globe.Pid(252, 251), "1")));
        Assert.Equal("该地块已属于本势力", Text(Call("createBlankGroup", Globe.Pid(240, 240), "1")));
        // [240,240] already belongs to the faction; [241,240] is beside it and can be attacked,
        // while [252,251] has no foothold beside it.
        Assert.Equal(1, Code(Call("createBlankGroup", Globe.Pid(241, 240), "1")));   // beside the Empire's cell
        var states = Call("getCastleCqrState", $"{Globe.Pid(240, 240)},{Globe.Pid(250, 250)},{Globe.Pid(230, 230)}")[1];
        Assert.Equal(2, states.Count);                                     // unowned cells are left out
        // The faction's own cell can be given up and leaves Grids; [250,250] returns code 2
        // instead.
        Assert.Equal(1, Code(Call("giveUpCqrBlank", Globe.Pid(240, 240))));
        Assert.False(_g.Grids.ContainsKey(Globe.Pid(240, 240)));
        Assert.Equal(2, Code(Call("giveUpCqrBlank", Globe.Pid(250, 250))));
    }

    [Fact]
    public void G53_moving_the_base_costs_five_items_under_attack_and_not_with_a_fleet_out_and_the_shield_adds_up()
    {
        // One 11000 is held, while five are needed with a hostile fleet coming.
        _p.AddItem(11000, 1);
        Set("ugold", 1000);
        Assert.Equal("目标位置不可迁移", Text(Call("moveCastle", 0, 1, 153, 148)));   // a pirate is there
        _g.March(_world.ByAccount("npc:rigel"), 1150155, J.Items(_world.ByAccount("npc:rigel")["ships"]).ToList(), 1, defUid: _p.Uid);
        Assert.Equal("道具11000不足", Text(Call("moveCastle", 0, 1, 148, 152)));     // 5 while a hostile fleet comes
        int gold = Gold;
        // Option 2 buys the 4 missing at 40 each: 160 crystals.
        Assert.Equal(1, Code(Call("moveCastle", 0, 2, 148, 152)));                     // buy the 4 missing at 40
        Assert.Equal(gold - 4 * 40, Gold);
        Assert.Equal(Globe.Pid(148, 152), J.I(_p.Info, "castle_id"));
        Call("doAtkCastle", 1153148, "1");
        // With a fleet out a move is refused.
        Assert.Equal("舰队出征中，无法迁移基地", Text(Call("moveCastle", 0, 2, 147, 152)));
        long now = J.Now;
        Assert.Equal(1, Code(Call("doLockCastleByGold", 11007)));
        Assert.Equal(1, Code(Call("doLockCastleByGold", 11008)));
        // The two shields add up to 32 hours from now, with a second of slack.
        Assert.InRange(J.L(_p.Info, "protect_ts") - now, 32 * 3600, 32 * 3600 + 1);
        // After the move's 160, the two shields cost 350 crystals together.
        Assert.Equal(gold - 160 - 100 - 250, Gold);
    }

    [Fact]
    public void G54_summons_need_a_title_three_a_day_and_an_answer_moves_the_base_near_the_summoner()
    {
        // Without a title summons are refused; with uchief 1 three a day succeed and a fourth is
        // refused.
        Assert.Equal("只有官员可以召唤", Text(Call("singsSummons", 1)));
        Set("uchief", 1);
        Set("ugold", 10000);
        for (int i = 0; i < 3; i++) Assert.Equal(1, Code(Call("singsSummons", 1)));
        Assert.Equal("今日召唤次数已用完", Text(Call("singsSummons", 1)));
        Assert.Equal(3, J.I(Call("getSummonsInfo", _p.Uid)[1], "do_count"));
        var orion = _world.ByAccount("npc:orion");
        // Orion answers as a same-faction commander; his base moves to the cell the reply returns,
        // 1 to 3 cells from the summoner.
        int to = J.I(_rpc.Get("acceptSummons")(orion, J.Arr(J.I(_p.Info, "castle_id")))[1]);
        Assert.Equal(to, J.I(orion.Info, "castle_id"));
        Assert.InRange(Globe.Dist(to, J.I(_p.Info, "castle_id")), 1, 3);
        // Rigel, of the other faction, cannot answer.
        Assert.Equal("只能响应同势力的召唤", Text(_rpc.Get("acceptSummons")(_world.ByAccount("npc:rigel"), J.Arr(J.I(_p.Info, "castle_id")))));
    }

    [Fact]
    public void G54_the_summons_info_tells_the_players_and_the_daily_limit_the_server_keeps()
    {
        // The rules set here change both the text and the limits: 4 players and 1 summons a day.
        _world.Rules["summons_players"] = 4;
        _world.Rules["summons_per_day"] = 1;
        Set("uchief", 1);
        Assert.Equal("召唤已发出，4名队友可响应召唤", J.S(Call("singsSummons", 1)[1], "desc"));
        Assert.Equal("今日召唤次数已用完", Text(Call("singsSummons", 1)));
        var info = Call("getSummonsInfo", _p.Uid)[1];
        Assert.Equal((4, 1, 1), (J.I(info, "max_players"), J.I(info, "max_times"), J.I(info, "do_count")));
    }

    [Fact]
    public void G55_a_farm_costs_its_row_then_yields_its_output_and_time_rifts_shorten_the_build()
    {
        var farms = Call("getUserTerrain")[1];
        // Four farms; farm 1 is 金属矿田, the metal farm, which costs 500 energy.
        Assert.Equal(4, farms.Count);
        long energy = J.L(_p.Res, "num_energy"), metal = J.L(_p.Res, "num_metal");
        Assert.Equal(1, Code(Call("startUserResProduce", 1)));               // 金属矿田: 500 energy
        Assert.Equal(energy - 500, J.L(_p.Res, "num_energy"));
        // A farm already producing cannot be started again, and cannot be harvested before its
        // finish_ts.
        Assert.Equal("正在生产中", Text(Call("startUserResProduce", 1)));
        Assert.Equal("生产尚未完成", Text(Call("gainUserMapRes", 1)));
        J.Find(farms, "id", 1)["finish_ts"] = J.Now - 1;
        // The reply's second part, 5000, matches the metal added.
        Assert.Equal("1|5000", (string)Call("gainUserMapRes", 1)[1]);
        Assert.Equal(metal + 5000, J.L(_p.Res, "num_metal"));
        var team = J.Find(_p["building_teams"], "team_id", 1);
        // The building team ends 3600 seconds from now; the time rift (farm 4) then yields
        // '31|600', and the end moves 600 seconds sooner, to between 2999 and 3000.
        team["build_end"] = J.Now + 3600;
        Call("startUserResProduce", 4);
        J.Find(farms, "id", 4)["finish_ts"] = J.Now - 1;
        Assert.Equal("31|600", (string)Call("gainUserMapRes", 4)[1]);
        Assert.InRange(J.L(team, "build_end") - J.Now, 2999, 3000);
    }
}
