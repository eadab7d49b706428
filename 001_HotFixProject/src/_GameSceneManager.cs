using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the game's Unity scenes (Loading, then City/World/Galaxy/Battle) additively from their
/// bundles and runs each GameScene through Loaded → Created → Started; SwitchScene shows one of them
/// (FirstShowed on its first show) and hides the previous one.
/// </summary>
public class _GameSceneManager
{
    public static _GameSceneManager Instance { get; private set; }

    private static readonly string[] GameSceneNames = { "City", "World", "Galaxy", "Battle" };

    private readonly Dictionary<string, GameScene> _scenes = new Dictionary<string, GameScene>();
    private int _loadedCount;
    private bool _loadingAll;
    private float _currentProgress;

    public GameScene CurrentScene { get; private set; }

    public GameScene LastScene { get; private set; }

    public GameSceneLoading LoadingScene { get; private set; }

    public bool CanShowPlayerLvUpMessage { get; set; }

    public _GameSceneManager()
    {
        Instance = this;
        CanShowPlayerLvUpMessage = true;
        EventCenter.Instance.PlayerLvUp.AddListener(ShowPlayerLvUp);
        _scenes["Loading"] = LoadingScene = new GameSceneLoading();
        _scenes["City"] = new GameSceneCity();
        _scenes["World"] = new GameSceneWorld();
        _scenes["Galaxy"] = new GameSceneGalaxy();
        _scenes["Battle"] = new GameSceneBattle();
    }

    /// <summary>
    /// On a commander level-up: the list of features the new level unlocks, with the first one's
    /// card on top (its Go button leads to the feature). Nothing shows when the level unlocks none.
    /// </summary>
    private void ShowPlayerLvUp()
    {
        if (!CanShowPlayerLvUpMessage)
        {
            return;
        }
        List<cfg_lv_feature> features = Cfg.LvFeature.GetFeaturesOfLv(Uinfo.Instance.Player.Info.ulevel);
        DialogManager.Show<_D_CommanderLvUp>().Show();
        if (features.Count > 0)
        {
            DialogManager.Show<_D_NewFeature>().OnShow(features[0], true);
        }
    }

    public GameScene GetScene(string name)
    {
        GameScene scene;
        _scenes.TryGetValue(name, out scene);
        return scene;
    }

    /// <summary>
    /// After login: loads the Loading scene, creates and starts it, then shows it (its OnFirstShow
    /// starts the player data loading).
    /// </summary>
    public void StartLoading(Action onShown = null)
    {
        _Scheduler.Instance.StartCoroutine(LoadScene(LoadingScene, () =>
        {
            SceneManager.SetActiveScene(LoadingScene.Scene);
            // until the first SwitchScene the loading overlay is the current scene
            CurrentScene = LoadingScene;
            LoadingScene.OnFirstShow();
            LoadingScene.State = GameScene.SceneState.FirstShowed;
            if (onShown != null)
            {
                onShown();
            }
        }));
    }

    public bool HasAllSceneLoaded()
    {
        foreach (string name in GameSceneNames)
        {
            if (_scenes[name].State < GameScene.SceneState.Started)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Loads City, World, Galaxy and Battle one after another (each created, started and hidden),
    /// then calls onFinish.
    /// </summary>
    public void LoadAllScenes(Action onFinish)
    {
        if (_loadingAll)
        {
            return;
        }
        _loadingAll = true;
        _Scheduler.Instance.StartCoroutine(DoLoadAllScenes(onFinish));
    }

    private IEnumerator DoLoadAllScenes(Action onFinish)
    {
        _loadedCount = 0;
        foreach (string name in GameSceneNames)
        {
            GameScene scene = _scenes[name];
            if (scene.State < GameScene.SceneState.Started)
            {
                yield return LoadScene(scene, () => scene.SetVisible(false));
            }
            _loadedCount++;
            _currentProgress = 0f;
        }
        _loadingAll = false;
        if (onFinish != null)
        {
            onFinish();
        }
    }

    // bundle, additive Unity scene, then OnCreate and OnStart
    private IEnumerator LoadScene(GameScene scene, Action onReady)
    {
        string name = scene.Name;
        bool bundleReady = false;
        AssetBundleLoader.LoadSceneAssetBundleAsyn(name, () => bundleReady = true);
        while (!bundleReady)
        {
            yield return null;
        }
        AsyncOperation op = SceneManager.LoadSceneAsync(name, LoadSceneMode.Additive);
        while (op != null && !op.isDone)
        {
            _currentProgress = op.progress;
            yield return null;
        }
        _currentProgress = 1f;
        Scene unityScene = SceneManager.GetSceneByName(name);
        scene.Scene = unityScene;
        GameObject[] roots = unityScene.GetRootGameObjects();
        GameObject root = Array.Find(roots, go => go.name == name) ?? (roots.Length > 0 ? roots[0] : null);
        if (root == null)
        {
            throw new Exception("scene has no root object: " + name);
        }
        scene.transform = root.transform;
        scene.State = GameScene.SceneState.Loaded;
        scene.OnCreate();
        scene.State = GameScene.SceneState.Created;
        scene.OnStart();
        scene.State = GameScene.SceneState.Started;
        if (onReady != null)
        {
            onReady();
        }
    }

    /// <summary>
    /// Progress of LoadAllScenes, 0–100.
    /// </summary>
    public float GetLoadingProgress()
    {
        if (HasAllSceneLoaded())
        {
            return 100f;
        }
        return Math.Min(100f, (_loadedCount + _currentProgress) * 100f / GameSceneNames.Length);
    }

    public void SwitchScene(string name)
    {
        GameScene next = GetScene(name);
        if (next == null || next == LoadingScene)
        {
            throw new Exception("unknown scene: " + name);
        }
        if (next.State < GameScene.SceneState.Started)
        {
            throw new Exception("scene not loaded: " + name);
        }
        GameScene prev = CurrentScene;
        if (prev == next)
        {
            return;
        }
        if (prev != null)
        {
            prev.OnSwitchOut();
            prev.OnHide();
            prev.SetVisible(false);
        }
        CurrentScene = next;
        LastScene = prev;
        next.SetVisible(true);
        if (next.Scene.IsValid())
        {
            SceneManager.SetActiveScene(next.Scene);
        }
        if (next.State < GameScene.SceneState.FirstShowed)
        {
            next.OnFirstShow();
            next.State = GameScene.SceneState.FirstShowed;
        }
        next.OnSwitchIn();
        next.OnShow();
        string from = prev != null ? prev.Name : LoadingScene.Name;
        if (prev == LoadingScene)
        {
            LastScene = null;
        }
        EventCenter.Instance.SceneSwitch.Broadcast(from, name);
        MainEventCenter.Instance.SceneSwitch.Broadcast(from, name);
    }

    public void SwitchToLastScene()
    {
        SwitchScene(LastScene != null ? LastScene.Name : "City");
    }

    /// <summary>
    /// Every frame: the current scene (the loading overlay until the first switch).
    /// </summary>
    public void Update()
    {
        if (CurrentScene != null)
        {
            CurrentScene.Update();
        }
    }

    /// <summary>
    /// Logout: the scenes' OnDestroy, then their Unity scenes are unloaded.
    /// </summary>
    public void Destroy()
    {
        foreach (GameScene scene in _scenes.Values)
        {
            if (scene.State >= GameScene.SceneState.Loaded)
            {
                scene.OnDestroy();
                if (scene.Scene.IsValid())
                {
                    SceneManager.UnloadSceneAsync(scene.Scene);
                }
            }
        }
        if (Instance == this)
        {
            Instance = null;
        }
    }
}
