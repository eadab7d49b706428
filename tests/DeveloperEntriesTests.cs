/*
 * Boots the client once in BootFixture, then runs the developer test entries (network login,
 * database strings, the dialog, the list view) and a few debug widgets. Each test drives frames
 * with PlayerLoop.Tick and reads results back from the scene's alerts, hints and components. The
 * fixture adds the singleton components to Main in a fixed order, with the platform switched to
 * Local and languages initialised before the scheduler and managers, then runs one frame. Each
 * test's constructor resets the data folder and destroys leftover alerts, so alert assertions see
 * only that test's messages. Network tests run inside WithServer, whose finally block clears the
 * environment variables, closes the socket and clears the message handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Data.Sqlite;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// The engine stand-in, sockets and platform are static: no two tests of this assembly run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One boot for all entries, as the player host and __Game__ do it before StartGame.
public class BootFixture : IDisposable
{
    /// <summary>
    /// A GUID in "N" format gives each fixture instance its own temporary folder, which Dispose
    /// deletes recursively.
    /// </summary>
    public readonly string Folder = Path.Combine(Path.GetTempPath(), "dev-entries-" + Guid.NewGuid().ToString("N"));

    public BootFixture()
    {
        Application.DataFolder = Folder;
        var main = Placeholders.SceneObject("Main");
        main.AddComponent<SDKCallback>();
        main.AddComponent<_JDHttp>();
        main.AddComponent<_JDSocketManager>();
        // Main must already have a child named TouchBlockLayer; if it is absent, Find returns null
        // and the fixture constructor throws.
        main.transform.Find("TouchBlockLayer").gameObject.AddComponent<_TouchBlockLayer>();
        main.AddComponent<_NetworkLoading>();
        main.AddComponent<_LoadingProfiler>();
        PlatformSdk.Switch(PlatformType.Local);
        LangManager.Init();
        main.AddComponent<_Scheduler>();
        main.AddComponent<TimeManager>();
        main.AddComponent<UpdateManager>();
        main.AddComponent<AudioManager>();
        // One frame runs only after every component has been added.
        PlayerLoop.Tick();
    }

    public void Dispose()
    {
        // Only IOException is swallowed, so a file still in use does not fail teardown; other
        // exceptions still propagate.
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}

public class DeveloperEntriesTests : IClassFixture<BootFixture>
{
    public DeveloperEntriesTests(BootFixture boot)
    {
        Application.DataFolder = boot.Folder; // LauncherRulesTests moves it per test
        // The tick after destroying the alerts lets the destruction take effect before the test
        // starts counting alert texts.
        Alert.DestroyAllAlerts();
        PlayerLoop.Tick();
    }

    // With until: frames until it holds, for at most n frames or 60 s, whichever is longer (a busy machine).
    static void Frames(int n, Func<bool> until = null)
    {
        var end = DateTime.UtcNow.AddSeconds(60);
        // With no until, this runs exactly n frames. With until, the condition is checked before
        // each frame, so no frame runs if it already holds. Otherwise the loop continues while
        // fewer than n frames have run or the 60 s deadline has not passed. If the condition never
        // holds, the loop ends quietly and the caller's assertion reports the failure.
        for (int i = 0; until == null ? i < n : !until() && (i < n || DateTime.UtcNow < end); i++)
        {
            PlayerLoop.Tick();
            // The sleep happens only while waiting on a condition; fixed-count runs go frame to
            // frame with no pause.
            if (until != null) Thread.Sleep(2);
        }
    }

    /// <summary>
    /// Where(a =&gt; a) uses the engine's object truth test to drop alerts that have already been
    /// destroyed.
    /// </summary>
    static List<string> AlertTexts() => Object.FindObjectsOfType<_AlertOk>().Where(a => a).Select(a => a.AlertText.text).ToList();

    /// <summary>
    /// CallerFilePath supplies this source file's path; two GetDirectoryName steps climb from
    /// tests/DeveloperEntriesTests.cs to the folder above tests, for example /repo/tests/X.cs gives
    /// /repo.
    /// </summary>
    static string RepoFile(string rel, [System.Runtime.CompilerServices.CallerFilePath] string src = "") =>
        Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(src)), rel);

    // A stand-in game server on free loopback ports; TestNetwork finds it through its settings.
    static void WithServer(Action body)
    {
        // The server is disposed when WithServer returns, after the finally block has closed the
        // client socket.
        using var server = PlayerRun.StartServer(out _);
        Environment.SetEnvironmentVariable("P16_TEST_SERVER_HOST", "127.0.0.1");
        Environment.SetEnvironmentVariable("P16_TEST_SERVER_PORT", server.Socket.Port.ToString());
        try { body(); }
        finally
        {
            Environment.SetEnvironmentVariable("P16_TEST_SERVER_HOST", null);
            Environment.SetEnvironmentVariable("P16_TEST_SERVER_PORT", null);
            _JDSocketManager.Instance.DefaultSocket.Close(null);
            MessageHandler.Clear();
        }
    }

    static void LoginWithTestNetwork()
    {
        TestNetwork.Test();
        // The wait ends once an OK alert with the text 123 appears, or after 60 s at the latest.
        Frames(3000, () => AlertTexts().Contains("123"));
    }

    [Fact]
    public void TestNetworkLogsInAtTheConfiguredServerAndGetsThePlayerInfo() => WithServer(() =>
    {
        LoginWithTestNetwork();
        Assert.Contains("123", AlertTexts());
        Assert.Empty(Object.FindObjectsOfType<_AlertLoading>()); // the login wait closes on the reply
    });

    [Fact]
    public void TestDataBaseReadsCfgActAndGathersTheChineseStrings()
    {
        string db = FileStrategy.WritableDir + "/p16.db";
        // Pooling=False releases the file when the connection is disposed, so TestDataBase can
        // open p16.db on its own.
        using (var c = new SqliteConnection("Data Source=" + db + ";Pooling=False"))
        {
            c.Open();
            using var cmd = c.CreateCommand();
            cmd.CommandText = File.ReadAllText(RepoFile("001_HotFixProject/data/p16.sql"));
            cmd.ExecuteNonQuery();
        }
        TestDataBase.Test();
        // Reads the private static list through reflection; a renamed field makes GetField return
        // null and the test throw.
        var strings = (List<string>)typeof(TestDataBase).GetField("_dbStrings", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        Assert.Contains("列兵", strings);
        Assert.Contains("攻击+{0}%", strings);
        // Equal counts with and without Distinct mean no string was gathered twice.
        Assert.Equal(strings.Count, strings.Distinct().Count());
        Assert.False(JDLib.DataBase.IsConnected);
    }

    [Fact]
    public void TestDialogOpensTheCdkeyDialogWithAnEmptyInput() => WithServer(() =>
    {
        // called in a logged-in game: dialogs read the player's info (the recharge button's gold)
        LoginWithTestNetwork();
        bool refreshed = false;
        // The player module is assigned here and cleared at the end, so later tests do not see a
        // logged-in player.
        Uinfo.Instance.Player = MainContext.Instance.GetModule<PlayerInfo>();
        Uinfo.Instance.Player.Refresh(() => refreshed = true);
        Frames(3000, () => refreshed);
        TestDialog.Test();
        var dialog = DialogManager.GetInstanceOfDialog<_D_Cdkey>();
        Assert.True(DialogManager.IsDialogShown("_D_Cdkey"));
        // Single throws on zero or several matches; the true argument includes inactive children.
        var input = dialog.gameObject.GetComponentsInChildren<InputField>(true).Single(f => f.name == "Input_Field");
        input.text = "ABC";
        TestDialog.Test(); // shown again: the same dialog, input cleared
        Assert.Same(dialog, DialogManager.GetInstanceOfDialog<_D_Cdkey>());
        Assert.Equal("", input.text);
        Object.Destroy(dialog.gameObject); // Close plays the game's sounds (Game.Instance): not booted here
        Uinfo.Instance.Player = null;
    });

    [Fact]
    public void TestListViewRowsEachShowTheMessageOnClick()
    {
        TestListView.Test();
        var list = GameObject.Find("pfb_TestListView(Clone)");
        // The list prefab is expected to hold three rows, each with one Btn_ok button.
        var buttons = list.GetComponentsInChildren<Button>().Where(b => b.name == "Btn_ok").ToList();
        Assert.Equal(3, buttons.Count);
        foreach (var b in buttons) b.onClick.Invoke();
        Assert.Equal(new[] { "click button", "click button", "click button" }, AlertTexts());
        Object.Destroy(list);
    }

    [Fact]
    public void SwitchServerListKeepsThePassphraseAndSwitchesToTheTestList()
    {
        var menu = AssetBundleLoader.LoadInstance<GameObject>("SwitchServerList").GetComponent<_SwitchServerList>();
        Button Btn(string n) => menu.transform.Find(n).GetComponent<Button>();
        // Four options are added, so value 2 in the second half selects the third option, which
        // becomes TestPlatformName.
        menu.transform.Find("_ddPlatform").GetComponent<Dropdown>().AddOptions(new List<string> { "local", "googleplay", "luobo", "googleplaynew" });
        Frames(1); // Start wires the buttons
        int refreshed = 0;
        Action onRefresh = () => refreshed++;
        // The counter listener is removed in finally, so it cannot fire in later tests.
        MainEventCenter.Instance.RefreshServerList.AddListener(onRefresh);
        try
        {
            var input = menu.transform.Find("_input").GetComponent<InputField>();
            // With the wrong passphrase, none of the three buttons may refresh the list, change
            // the platform name or turn on the hot-update test.
            input.text = "wrong";
            Btn("_btnTest").onClick.Invoke();
            Btn("_btnNormal").onClick.Invoke(); // on Local the real list needs the other passphrase
            Btn("_btnHotUpdate").onClick.Invoke();
            Frames(1);
            Assert.True(menu);
            Assert.Equal((0, ""), (refreshed, PlatformLocal.TestPlatformName));
            Assert.False(Config.TestHotUpdate);
            Assert.Contains("密码错误！", Object.FindObjectsOfType<_HintOld>().Select(h => h.Text.text));

            menu.transform.Find("_ddPlatform").GetComponent<Dropdown>().value = 2;
            input.text = "yeswecan";
            Btn("_btnTest").onClick.Invoke();
            Frames(1);
            Assert.Equal((1, "luobo"), (refreshed, PlatformLocal.TestPlatformName));
            // The object truth test is false here because a correct passphrase destroys the menu.
            Assert.False(menu); // closed
        }
        finally
        {
            MainEventCenter.Instance.RefreshServerList.RemoveListener(onRefresh);
            // Restores the platform name and platform for the tests that follow.
            PlatformLocal.TestPlatformName = string.Empty;
            PlatformSdk.Switch(PlatformType.Local);
        }
    }

    [Fact]
    public void FeatureSwitchFlipsItsObjectsAndLabel()
    {
        var objs = new[] { new GameObject("A"), new GameObject("B") };
        var btn = new GameObject("Btn").AddComponent<Button>();
        var label = new GameObject("Text").AddComponent<Text>();
        label.transform.SetParent(btn.transform);
        var fs = new GameObject("FeatureSwitch").AddComponent<FeatureSwitch>();
        // Objs and _btn are set before the frame runs, so Start sees them when it wires the
        // button.
        fs.Objs = objs;
        fs._btn = btn;
        Frames(1);
        // The first click turns both objects off and the second turns them back on, with the label
        // following each time.
        btn.onClick.Invoke();
        Assert.Equal((false, false, "当前关闭"), (objs[0].activeSelf, objs[1].activeSelf, label.text));
        btn.onClick.Invoke();
        Assert.Equal((true, true, "当前开启"), (objs[0].activeSelf, objs[1].activeSelf, label.text));
        Object.Destroy(fs.gameObject);
    }

    [Fact]
    public void LoadingProfilerShowsThePhaseTimeInMilliseconds()
    {
        JDDebug.TimeStart(10); // as Uinfo.Init does
        System.Threading.Thread.Sleep(100);
        _LoadingProfiler.SetTimeUinfo(JDDebug.TimeEnd(10));
        var m = System.Text.RegularExpressions.Regex.Match(_LoadingProfiler.Instance.TimeUinfo.text, @"^UinfoInitTime: ([\d.]+)ms$");
        Assert.True(m.Success, _LoadingProfiler.Instance.TimeUinfo.text);
        // The range starts at 99, not 100, so a sleep measured just under 0.1 s still passes; 5000
        // allows for a slow machine.
        Assert.InRange(double.Parse(m.Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture), 99, 5000); // the wall clock: 0.1 s and more
    }

    [Fact]
    public void HintOldRisesWithTheMessageAndGoesAway()
    {
        MessageManagerOld.Show("hello");
        var hint = Object.FindObjectsOfType<_HintOld>().Single(h => h.Text.text == "hello");
        float y0 = hint.Text.transform.localPosition.y;
        Frames(30);
        // After 30 frames the hint text has moved up from its starting height; after 60 more it
        // has been destroyed.
        Assert.True(hint.Text.transform.localPosition.y > y0);
        Frames(60);
        Assert.False(hint);
        Assert.DoesNotContain("hello", AlertTexts());
    }
}
