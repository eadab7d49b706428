/*
 * Decides whether the quick-button menu canvas is shown, reacting to dialog and scene events from
 * EventCenter. Awake sets the singleton, attaches a _QuickButtons behaviour to the child named
 * _QuickButtons, caches the canvas and subscribes the listeners. Start then forwards to that
 * child's Start. Visibility is recomputed on each dialog show, dialog close and scene switch. The
 * menu appears only in the City or World scene while no full-screen dialog is open. After a dialog
 * closes or the scene switches, the inner menu is shown in City and hidden in World.
 */
using UnityEngine;
using Object = UnityEngine.Object;
using Debug = UnityEngine.Debug;

/// <summary>
/// 快捷菜单的显示/隐藏
/// </summary>
public class _QuickButtonSwitch : JDBehaviour
{
    public static _QuickButtonSwitch Instance { get; private set; }

    [Tooltip("城内快捷菜单")] public _QuickButtons _quickButton;

    private string currentScene;
    [HideInInspector]
    public Canvas QuickBtnCanvas;

    public override void Awake()
    {
        Instance = this;
        // The child menu is attached here and started explicitly from Start below, so its Init
        // runs only after this Awake has set Instance and QuickBtnCanvas.
        _quickButton = transform.Find("_QuickButtons").gameObject.AddBehaviour<_QuickButtons>();
        QuickBtnCanvas = gameObject.GetComponent<Canvas>();

        EventCenter.Instance.DialogShow.AddListener((Dialog dialog) => {
            CheckVisible();
        });

        EventCenter.Instance.DialogClose.AddListener((Dialog dialog) => {
            CheckVisible();
            ShowCorrectMenuWhenSwitchDialog(currentScene);
        });

        EventCenter.Instance.SceneSwitch.AddListener((from, to) => {
            // currentScene is set only here, so a dialog closing before the first scene switch
            // passes null, and neither branch in ShowCorrectMenuWhenSwitchDialog runs.
            currentScene = to;
            CheckVisible();
            ShowCorrectMenuWhenSwitchScene(currentScene);
        });
    }

    //handling Start////////
    public void Start()
    {
        _quickButton.Start();
    }

    /// <summary>
    /// 决定整个QuickButtons是否显示
    /// </summary>
    private void CheckVisible()
    {
        // Example: in City with a full-screen dialog open this is false; in any scene other than
        // City or World it is false whatever dialogs are open.
        var shouldBeVisible =( ! DialogManager.HasFullScreenDialogShow()) &&
                             (_GameSceneManager.Instance.CurrentScene.Name == "City" || _GameSceneManager.Instance.CurrentScene.Name == "World");
        gameObject.SetActive(shouldBeVisible);
    }
    //Handling scene change///////

    /// <summary>
    /// 保证切换Scene时，对应的Menu二级菜单显示
    /// </summary>
    private void ShowCorrectMenuWhenSwitchScene(string newScene)
    {
        if (newScene == "World")
        {
            // This activates the whole menu after CheckVisible has run, so a full-screen dialog
            // open during the switch does not keep it hidden.
            gameObject.SetActive(true);
            _quickButton.OnHide();
        }
        else if (newScene == "City")
        {
            gameObject.SetActive(true);
            _quickButton.OnShow();  //切换场景时，显示菜单
        }
    }
    private void ShowCorrectMenuWhenSwitchDialog(string newScene)
    {
        if (newScene == "World")
        {
            // Unlike the scene-switch path, the outer object is left as CheckVisible set it; only
            // the inner menu is toggled.
            _quickButton.OnHide();      //切换Dialog时关闭菜单
        }
        else if (newScene == "City")
        {
            _quickButton.OnShow(false);
        }
    }

    public void OpenCurentMenuOfScene()
    {
        string scene = _GameSceneManager.Instance.CurrentScene.Name;
        if (scene == "City")
        {
        }
        else if (scene == "World")
        {
        }
    }

    public void CloseCurentMenuOfScene()
    {
        string scene = _GameSceneManager.Instance.CurrentScene.Name;
        if (scene == "City")
        {
        }
        else if (scene == "World")
        {
        }
    }
}
