using System;
using System.IO;
using System.Linq;
using System.Threading;
using GameServer;
using Xunit;

// The launcher jobs L1-L9 and the start path, each run from the program's start through the player (a child process).
public class LauncherJobsTests
{
    static string Prefs(PlayerRun run) => File.ReadAllText(Path.Combine(run.Data, "persistent", "PlayerPrefs.json"));
    static string NewAccount(string name) => string.Format(PlayerRun.NewAccount, name);
    static PlayerState Player(PlayerRun run, string account) { lock (run.Server.World.Lock) return run.Server.World.ByAccount(account); }

    [Fact] // L1 (and the start of the game): unzip, version check, StartGame creates Game, whose login screen shows
    public void L1_StartUnzipsAssetsAndReachesTheLoginScreen()
    {
        using var run = new PlayerRun();
        var output = run.Run("until Login/UI/BtnStart");
        Assert.Contains("[player] until Login/UI/BtnStart: after", output);
        Assert.True(File.Exists(Path.Combine(run.Data, "persistent", "AssetBundles", "AssetBundle")), output);
        Assert.Contains("\"NeedUncompressAssets\": \"false\"", Prefs(run));
    }

    [Fact] // L1: a bundled asset zip that can't be read ends in the error alert and a Bugly report, its folder removed
    public void L1_CorruptAssetZipShowsTheErrorAndReportsIt()
    {
        using var run = new PlayerRun();
        Directory.CreateDirectory(Path.Combine(run.Data, "StreamingAssets"));
        File.WriteAllBytes(Path.Combine(run.Data, "StreamingAssets", "assetbundles.zip"), new byte[500]);
        var output = run.Run("until AlertRoot/AlertError(Clone) 300\nwait 10");
        Assert.Contains("[alert] AlertRoot/AlertError(Clone): ", output);
        Assert.Contains("[stderr] [Bugly]", output);
        Assert.False(Directory.Exists(Path.Combine(run.Data, "persistent", "AssetBundles")), output);
    }

    [Fact] // L1, L3: the login screen shows the logo of the language, the default one first, then English once saved
    public void L1_LoginScreenShowsTheLogoOfTheLanguage()
    {
        using var run = new PlayerRun();
        var first = run.Run("until Login/LoginBg/Logo_yinhexingzhan(Clone) 600");
        var prefs = Path.Combine(run.Data, "persistent", "PlayerPrefs.json");
        File.WriteAllText(prefs, Prefs(run).Replace("\"lang\": \"zh\"", "\"lang\": \"en\""));
        var second = run.Run("until Login/LoginBg/Logo_en(Clone) 600");
        Assert.Contains("[player] until Login/LoginBg/Logo_yinhexingzhan(Clone): after", first);
        Assert.Contains("[player] until Login/LoginBg/Logo_en(Clone): after", second);
    }

    [Fact] // L2: the server offers a hot update of one file; it is downloaded, listed and the version moves on
    public void L2_HotUpdateDownloadsTheServedFileThenStarts()
    {
        using var run = new PlayerRun();
        var output = run.Run("until 更新成功\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\nuntil Login/UI/BtnStart", null, "--hot-update");
        Assert.Contains("[player] until Login/UI/BtnStart: after", output);
        var served = Path.Combine(AppContext.BaseDirectory, "hotfix", "hotfix_test.txt");
        Assert.Equal(File.ReadAllText(served), File.ReadAllText(Path.Combine(run.Data, "persistent", "hotfix_test.txt")));
        Assert.Contains("hotfix_test.txt|", File.ReadAllText(Path.Combine(run.Data, "persistent", "_files.txt")));
        Assert.Contains("\"version\": \"0.8.0.1\"", Prefs(run));
    }

    [Fact] // L3: picking another language in game saves it and restarts the session (a new login)
    public void L3_LanguageChoiceInGameRestartsTheSession()
    {
        using var run = new PlayerRun();
        string key = null;
        var output = run.Run(NewAccount("lang3") +
            "@key\n" +
            "click Loading/pfb_MainMenuBottom/MoreButton/Button_Root_2nd/Button_Setting\n" +
            "until \"Dialogs/_D_Setting/Scroll View/Viewport/Content/03\"\n" +
            "click \"Dialogs/_D_Setting/Scroll View/Viewport/Content/03\"\n" +
            "until \"Dialogs/_D_Language/Scroll View/Viewport/Content/English/ButtonDefault\"\n" +
            "click \"Dialogs/_D_Language/Scroll View/Viewport/Content/English/ButtonDefault\"\n" +
            "wait 5\n" + PlayerRun.CityReached, _ => key = Player(run, "lang3").Uidkey);
        Assert.Contains("\"lang\": \"en\"", Prefs(run));
        Assert.Equal(2, CountOf(output, PlayerRun.InCity));
        Assert.NotEqual(key, Player(run, "lang3").Uidkey);
    }

    [Fact] // L4: the server list shows both servers; picking the other one in game logs out and enters it
    public void L4_SwitchingServerInGameReentersTheGame()
    {
        using var run = new PlayerRun();
        string key = null;
        var output = run.Run(NewAccount("srv4") +
            "@key\n" +
            "click Loading/pfb_MainMenuBottom/MoreButton/Button_Root_2nd/Button_Setting\n" +
            "until \"Dialogs/_D_Setting/Scroll View/Viewport/Content/02\"\n" +
            "click \"Dialogs/_D_Setting/Scroll View/Viewport/Content/02\"\n" +
            "until \"Local 2\"\n" +
            "click \"Dialogs/_D_ServerList/Main/Scroll View/Viewport/Content/Item\"\n" +
            "wait 5\n" + PlayerRun.CityReached, _ => key = Player(run, "srv4").Uidkey);
        Assert.Equal(2, CountOf(output, PlayerRun.InCity));
        Assert.NotEqual(key, Player(run, "srv4").Uidkey);
    }

    [Fact] // L4: on the next start the server list puts the server of this device's commander first, with the commander's name and level
    public void L4_ServerListShowsThisDevicesCommanderFirst()
    {
        using var run = new PlayerRun();
        run.Run(NewAccount("srv4b"));
        var output = run.Run("until Login/UI/BtnServer/TextServerName\nclick Login/UI/BtnServer\nuntil \"Local 2\"\nfind Lv.");
        Assert.Contains("Content/Item/Player/Text  \"" + J.S(Player(run, "srv4b").Info, "uname") + " Lv.5\"", output);
    }

    [Fact] // L5: an empty password keeps the account form up; name and password sign in and are kept for next time; a wrong one is refused
    public void L5_LocalSignInNeedsNameAndPassword()
    {
        using var run = new PlayerRun();
        var output = run.Run(
            "until pfb_LocalAccount(Clone)/AccountField\n" +
            "type pfb_LocalAccount(Clone)/AccountField sign5\n" +
            "click pfb_LocalAccount(Clone)/_btnLogin\n" +
            "wait 30\n" +
            "@empty\n" +
            "type pfb_LocalAccount(Clone)/PasswordField secret\n" +
            "click pfb_LocalAccount(Clone)/_btnLogin\n" +
            "until Local\n" +
            "click Login/UI/BtnStart\n" +
            "until Director/_btnSkip", _ => Assert.Null(Player(run, "sign5")));
        Assert.Contains("[player] until Director/_btnSkip: after", output);
        Assert.Equal("secret", Player(run, "sign5").Password);
        Assert.Contains("\"loginName\": \"sign5\"", Prefs(run));
        var wrong = run.Run("until Login/UI/BtnAccount\nclick Login/UI/BtnAccount\nuntil pfb_LocalAccount(Clone)/PasswordField\ntype pfb_LocalAccount(Clone)/PasswordField other\n" +
            "click pfb_LocalAccount(Clone)/_btnLogin\nuntil Local\nclick Login/UI/BtnStart\nuntil AlertRoot/AlertOK(Clone)");
        Assert.Contains("[alert] AlertRoot/AlertOK(Clone): 账号sign5密码错误", wrong);
    }

    [Fact] // L6: the server's notice shows after the server list; a server in maintenance shows its countdown instead of entering
    public void L6_NoticeAndMaintenanceCountdown()
    {
        using var run = new PlayerRun();
        run.Server.World.Rules["news"]["news"] = "今晚维护";
        var output = run.Run(
            "until pfb_LocalAccount(Clone)/AccountField\n" +
            "type pfb_LocalAccount(Clone)/AccountField news6\n" +
            "type pfb_LocalAccount(Clone)/PasswordField pw\n" +
            "click pfb_LocalAccount(Clone)/_btnLogin\n" +
            "until 今晚维护\n" +
            "click Dialogs/_D_Notice/Main/Bottom_inf/Btn_CheckBox\n" +
            "click Dialogs/_D_Notice/Main/Button\n" +
            "@maintenance\n" +
            "click Login/UI/BtnStart\n" +
            "until 服务器维护中", _ => run.Server.World.Rules["server_state"] = 4);
        Assert.Contains("[player] until 今晚维护: after", output);
        Assert.Contains("[player] until 服务器维护中: after", output);
        Assert.Contains("\"NoticeDay\": " + DateTime.Now.DayOfYear, Prefs(run));
        Assert.Null(Player(run, "news6"));
    }

    [Fact] // L7: a new account plays the opening, takes the chosen name, loads its data and reaches the city; a referred account is paid the reward it is shown
    public void L7_NewAccountOpeningNameAndCity()
    {
        using var run = new PlayerRun();
        var recommend = run.Server.Rpc.Get("getRecommendState");
        run.Server.Rpc.Add("getRecommendState", (p, a) => { p.D["recommend"]["state"] = 1; p.D["recommend"]["rewardKr"] = 375; return recommend(p, a); });
        var output = run.Run(NewAccount("new7").Replace("click pfb_NewAccount(Clone)/Panel/BtnConfirm",
            "find 推荐奖励\ntype pfb_NewAccount(Clone)/Panel/InputName Commander7\nclick pfb_NewAccount(Clone)/Panel/BtnConfirm"));
        Assert.Contains(PlayerRun.InCity, output);
        Assert.Equal("Commander7", J.S(Player(run, "new7").Info, "uname"));
        Assert.Contains("Panel/TextReward  \"获得推荐奖励375氪晶\"", output);
        Assert.Equal(500 + 375, J.I(Player(run, "new7").Info, "ugold"));
    }

    [Fact] // L8: in the city the socket keeps beating and the server time shows; a stopped server is reported
    public void L8_HeartbeatAndServerTime()
    {
        using var run = new PlayerRun();
        int beats = 0;
        var output = run.Run(NewAccount("beat8") + "wait 16s\nfind 服务器时间\n@beats\n@stop\nwait 30\nshow",
            a => { if (a == "beats") beats = Player(run, "beat8").Session.Heartbeats; else run.Server.Socket.Dispose(); },
            "--max-fps", "30");   // game time at the pace of the wall clock, which the heartbeat follows
        Assert.True(beats >= 3, "heartbeats: " + beats);
        Assert.Contains("Loading/ServerTime/Text_ServerTime  \"服务器时间", output);
        Assert.Contains("[alert]", output.Substring(output.LastIndexOf("[player] until Main:")));
    }

    [Fact] // L8: a dropped connection is reported once, however often the game sends after it
    public void L8_ADroppedConnectionIsReportedOnce()
    {
        using var run = new PlayerRun();
        var output = run.Run(NewAccount("drop8") + "@stop\nwait 15s", _ => run.Server.Socket.Dispose());
        var after = output.Substring(output.LastIndexOf("[player] until Main:"));
        Assert.Equal(1, CountOf(after, "[alert] AlertRoot/AlertOK(Clone)"));
        Assert.Contains("[alert] AlertRoot/AlertOK(Clone): 服务器关闭", after);
    }

    [Fact] // L9: an exception in the game shows the error alert with version, uid and server
    public void L9_ExceptionShowsTheErrorAlert()
    {
        using var run = new PlayerRun();
        var output = run.Run(NewAccount("err9") + "@bad\nwait 30",
            _ => run.Server.Push(Player(run, "err9").Uid, 2019, "a,b,c"));
        Assert.Matches(@"\[alert\] AlertRoot/AlertError\(Clone\): Version=0\.8\.0\.0,Uid=\d+,Server=name=Local.*FormatException", output);
    }

    [Fact] // Game.Logout/relogin: kicked by another login, the game goes back to the login screen and enters again
    public void Game_LogoutAfterKickThenReloginAsReturningAccount()
    {
        using var run = new PlayerRun();
        bool newAgain = true;
        var output = run.Run(NewAccount("kick1") + "@kick\n" +
            "until AlertRoot/AlertOK(Clone)/Main/BtnOk\nclick AlertRoot/AlertOK(Clone)/Main/BtnOk\n" +
            "until Login/UI/BtnStart\nwait 10\nclick Login/UI/BtnStart\n" + PlayerRun.CityReached + "@check",
            a =>
            {
                if (a == "kick") run.Server.Push(Player(run, "kick1").Uid, 2000, "[-7,\"account logged in elsewhere\"]");
                else newAgain = Player(run, "kick1").IsNew;
            });
        Assert.Equal(2, CountOf(output, PlayerRun.InCity));
        Assert.False(newAgain);
        Assert.DoesNotContain("pfb_NewAccount(Clone)/Panel/BtnConfirm: after", output.Substring(output.IndexOf("Login/UI/BtnStart: after")));
    }

    [Fact] // Uinfo.Init: loading ends (the city shows) only once every refresh has called back
    public void UinfoInitWaitsForEveryRefresh()
    {
        using var run = new PlayerRun();
        using var gate = new ManualResetEventSlim();
        var sign = run.Server.Rpc.Get("getSignInfo");
        run.Server.Rpc.Add("getSignInfo", (p, a) => { gate.Wait(TimeSpan.FromSeconds(60)); return sign(p, a); });
        var output = run.Run(NewAccount("uinfo1").Replace(PlayerRun.CityReached, "until City/UI/pfb_CityMainMenu(Clone) 600\n@release\n" + PlayerRun.CityReached),
            _ => gate.Set());
        Assert.Contains("[player] until City/UI/pfb_CityMainMenu(Clone): not seen in 600 frames", output);
        Assert.Contains(PlayerRun.InCity, output);
    }

    static int CountOf(string text, string part)
    {
        int n = 0;
        for (int i = text.IndexOf(part, StringComparison.Ordinal); i >= 0; i = text.IndexOf(part, i + 1, StringComparison.Ordinal)) n++;
        return n;
    }
}
