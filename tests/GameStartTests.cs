/*
 * Runs _GameSceneManager through three switches between two scenes and then Destroy. The scenes
 * are put straight into its private _scenes dictionary by reflection. Each is a Recorder that
 * appends every lifecycle call to one shared log, so the final list pins down both the order of
 * calls within each switch and the order across scenes. A scene's second visit skips OnFirstShow,
 * and Destroy ends with one OnDestroy per scene. A listener on the global SceneSwitch event checks
 * the from>to pairs the manager reports.
 */
using System.Collections.Generic;
using System.Reflection;
using Xunit;

// _GameSceneManager's life cycle of the game scenes, in-process on recording scenes.
public class GameStartTests
{
    class Recorder : GameScene
    {
        readonly string _name;
        readonly List<string> _log;
        public Recorder(string name, List<string> log) { _name = name; _log = log; }
        public override string Name => _name;
        public override void OnCreate() => _log.Add(_name + ".OnCreate");
        public override void OnStart() => _log.Add(_name + ".OnStart");
        public override void OnFirstShow() => _log.Add(_name + ".OnFirstShow");
        public override void OnShow() => _log.Add(_name + ".OnShow");
        public override void OnHide() => _log.Add(_name + ".OnHide");
        public override void OnSwitchIn() => _log.Add(_name + ".OnSwitchIn");
        public override void OnSwitchOut() => _log.Add(_name + ".OnSwitchOut");
        public override void SetVisible(bool isVisible) => _log.Add(_name + ".SetVisible(" + isVisible + ")");
        public override void OnDestroy() => _log.Add(_name + ".OnDestroy");
    }

    [Fact]
    public void SceneSwitchRunsTheLifeCycleInOrder()
    {
        var log = new List<string>();
        var manager = new _GameSceneManager();
        // The field name "_scenes" must match the private field exactly, or GetField returns null
        // and the cast or GetValue fails before any switch runs.
        var scenes = (Dictionary<string, GameScene>)typeof(_GameSceneManager).GetField("_scenes", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(manager);
        // Both scenes start as Started; the expected log shows this state leads to OnFirstShow on
        // each scene's first switch.
        foreach (var name in new[] { "City", "World" }) scenes[name] = new Recorder(name, log) { State = GameScene.SceneState.Started };
        var switches = new List<string>();
        // EventCenter.Instance is shared by the process, so this listener stays attached after the
        // test; the first switch reports "Loading" as the scene it came from.
        EventCenter.Instance.SceneSwitch.AddListener((from, to) => switches.Add(from + ">" + to));

        manager.SwitchScene("City");
        manager.SwitchScene("World");
        manager.SwitchScene("City");
        // Assert.Throws needs exactly System.Exception, not a subclass, and the expected log shows
        // the failed switch records nothing.
        Assert.Throws<System.Exception>(() => manager.SwitchScene("Galaxy"));   // not loaded yet
        manager.Destroy();

        Assert.Equal(new[]
        {
            "City.SetVisible(True)", "City.OnFirstShow", "City.OnSwitchIn", "City.OnShow",
            "City.OnSwitchOut", "City.OnHide", "City.SetVisible(False)", "World.SetVisible(True)", "World.OnFirstShow", "World.OnSwitchIn", "World.OnShow",
            "World.OnSwitchOut", "World.OnHide", "World.SetVisible(False)", "City.SetVisible(True)", "City.OnSwitchIn", "City.OnShow",
            "City.OnDestroy", "World.OnDestroy",
        }, log);
        Assert.Equal(new[] { "Loading>City", "City>World", "World>City" }, switches);
        // World was shown once and then left, and its state stays FirstShowed afterwards.
        Assert.Equal(GameScene.SceneState.FirstShowed, scenes["World"].State);
    }
}
