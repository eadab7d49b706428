/*
 * Slides a city summary panel in and out with a DOTween horizontal move, and groups its ten row
 * items under four section titles. Each title is shown only while at least one of its rows is
 * active. Awake finds the children by path and builds the rows and the four row arrays. Start then
 * publishes the static instance and sprites, parks the panel hidden to the left, wires the open
 * and close buttons and initialises each row. CurrentTargetBuilding is shared state: opening the
 * panel, any dialog showing, or leaving the City scene removes that building's clickable effect
 * and resets it to 0.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _CityOutline : JDBehaviour
{
    /// <summary>
    /// Hidden and open local X of Main. Their difference, 645, is the full travel that _moveTime
    /// covers.
    /// </summary>
    int _hidePosX = -720;
    int _openPosX = -75;
    float _moveTime = 0.3f;

    public ObjectGroup _objGroup;

    /// <summary>
    /// Static and filled in Start from this object's ObjectGroup, with "FreeSpeedUp" at index 0 and
    /// "SpeedUp" at index 1. Each instance's Start overwrites it.
    /// </summary>
    public static Sprite[] _btnSpeedUp;

    Button _btnOpen;
    Button _btnClose;

    Transform _main;

    /// <summary>
    /// 普通建造
    /// </summary>
    _CityOutlineItem _normalBuildingTeam;
    /// <summary>
    /// 商业建造
    /// </summary>
    _CityOutlineItem _bussinessBuildingTeam;
    /// <summary>
    /// 自动建造
    /// </summary>
    _CityOutlineItem _autoBuildingTeam;
    /// <summary>    
    /// 税金机器人
    /// </summary>
    _CityOutlineItem _taxRobot;
    /// <summary>    
    /// 科技机器人
    /// </summary>
    _CityOutlineItem _techRobot;
    /// <summary>
    /// 科技研究
    /// </summary>
    _CityOutlineItem _techTeam;
    /// <summary>    
    /// 士兵训练-小士兵
    /// </summary>
    _CityOutlineItem _soldierTeam1;
    /// <summary>    
    /// 士兵训练-中士兵
    /// </summary>
    _CityOutlineItem _soldierTeam2;
    /// <summary>    
    /// 士兵训练-大士兵
    /// </summary>
    _CityOutlineItem _soldierTeam3;
    /// <summary>
    /// 材料生产
    /// </summary>
    _CityOutlineItem _matProduce;

    Transform _partTitle1;
    Transform _partTitle2;
    Transform _partTitle3;
    Transform _partTitle4;

    /// <summary>
    /// 1 开  0 关  切换过程中，锁死按钮
    /// </summary>
    int _openState;

    /// <summary>
    /// The running slide, kept so a new open or close can kill an unfinished one and continue from
    /// the current position.
    /// </summary>
    DG.Tweening.Tweener _tween;

	/// <summary>
	/// Id of the building whose clickable effect is shown; 0 means none, so every clearing path
	/// checks for 0 first.
	/// </summary>
	public int CurrentTargetBuilding;

    /// <summary>
    /// Assigned in Start, not Awake, so it stays null until Start has run.
    /// </summary>
    public static _CityOutline Instance;

    public override void Awake()
    {
        _main = transform.Find("Main");
        _btnOpen = transform.FindButton("Button");
        _btnClose = transform.FindButton("Main/Button");

        _normalBuildingTeam = new _CityOutlineItem(transform.Find("Main/Layout/101"));
        _bussinessBuildingTeam = new _CityOutlineItem(transform.Find("Main/Layout/102"));
        _autoBuildingTeam = new _CityOutlineItem(transform.Find("Main/Layout/103"));
        _taxRobot = new _CityOutlineItem(transform.Find("Main/Layout/104"));
        _techTeam = new _CityOutlineItem(transform.Find("Main/Layout/201"));
        _techRobot = new _CityOutlineItem(transform.Find("Main/Layout/202"));
        _soldierTeam1 = new _CityOutlineItem(transform.Find("Main/Layout/301"));
        _soldierTeam2 = new _CityOutlineItem(transform.Find("Main/Layout/302"));
        _soldierTeam3 = new _CityOutlineItem(transform.Find("Main/Layout/303"));
        _matProduce = new _CityOutlineItem(transform.Find("Main/Layout/401"));

        _partTitle1 = transform.Find("Main/Layout/List_01");
        _partTitle2 = transform.Find("Main/Layout/List_02");
        _partTitle3 = transform.Find("Main/Layout/List_03");
        _partTitle4 = transform.Find("Main/Layout/List_04");

        // Rows that CheckPartVisible scans; each array belongs to the title with the same number.
        _list1 = new Transform[] { _normalBuildingTeam.transform, _bussinessBuildingTeam.transform, _autoBuildingTeam.transform, _taxRobot.transform };
        _list2 = new Transform[] { _techTeam.transform, _techRobot.transform };
        _list3 = new Transform[] { _soldierTeam1.transform, _soldierTeam2.transform, _soldierTeam3.transform };
        _list4 = new Transform[] { _matProduce.transform };
    }

    public void Start()
    {
        Instance = this;
        _objGroup = GetComponent<ObjectGroup>();

        _btnSpeedUp = new Sprite[] { _objGroup.Sprite("FreeSpeedUp"), _objGroup.Sprite("SpeedUp") };

        // The panel starts hidden and inactive, so the first OpenOutline slides the full 645
        // units.
        _main.localPosition = new Vector3(_hidePosX, 0, 0);
        _main.gameObject.SetActive(false);

        _btnOpen.onClick.AddListener(OpenOutline);
        _btnClose.onClick.AddListener(HideOutline);


        // Both rows use the same building-team setup and differ only in the index passed.
        _normalBuildingTeam.InitBuildingTeam(0);
        _bussinessBuildingTeam.InitBuildingTeam(1);

        _autoBuildingTeam.InitAutoBuild();

        _taxRobot.InitTaxRobot();
        _techTeam.InitTechTime();
        _techRobot.InitTechRobot();

        _soldierTeam1.InitSoldierTime(1);
        _soldierTeam2.InitSoldierTime(2);
        _soldierTeam3.InitSoldierTime(3);

        _matProduce.InitMatTime();

        // Any dialog that shows clears the highlighted building.
        EventCenter.Instance.DialogShow.AddListener((Dialog dialog) => {
            if (CurrentTargetBuilding != 0)
            {
                _BuildingManager.Instance.RemoveClickableEffect(CurrentTargetBuilding);
                CurrentTargetBuilding = 0;
            }
        });

        EventCenter.Instance.SceneSwitch.AddListener(delegate (string oldScene, string newScene) {
            // Only leaving the City scene clears the highlight; other scene changes keep it.
            if (oldScene != "City")
            {
                return;
            }
            if (CurrentTargetBuilding != 0)
            {
                _BuildingManager.Instance.RemoveClickableEffect(CurrentTargetBuilding);
                CurrentTargetBuilding = 0;
            }
        });
    }

    public void OpenOutline()
    {
        // The sound plays before the state check, so a repeated click still plays it.
        Game.Instance.AudioManager.PlaySound(AudioType.Sfx, 85, 1f, 0f, 0f, 1f, true);
        //播放打开音效
        if (_openState == 1)
            return;

        // The state flips before the tween starts, so a second open click during the slide is
        // ignored.
        _openState = 1;

        if (CurrentTargetBuilding != 0)
        {
            _BuildingManager.Instance.RemoveClickableEffect(CurrentTargetBuilding);
            CurrentTargetBuilding = 0;
        }

        // Killing a half-finished close also drops its OnComplete, because DOTween's Kill does not
        // complete by default. Without this the panel would be deactivated in the middle of
        // opening.
        if (_tween != null && _tween.IsPlaying())
            _tween.Kill();

        _main.gameObject.SetActive(true);
        // Duration is scaled by the distance left: from -720 it is 645/645*0.3 = 0.3s, and from
        // -397.5 it is 322.5/645*0.3 = 0.15s.
        float time = (_openPosX - _main.localPosition.x) / (_openPosX - _hidePosX) * _moveTime;
        _tween = _main.DOLocalMoveX(_openPosX, time);
    }

    public void HideOutline()
    {

        Game.Instance.AudioManager.PlaySound(AudioType.Sfx, 86, 1f, 0f, 0f, 1f, true);
        //播放关闭音效
        if (_openState == 0)
            return;

        _openState = 0;

        if (_tween != null && _tween.IsPlaying())
            _tween.Kill();

        // Mirror of the open duration: from -75 it is 0.3s, and from -397.5 it is 0.15s.
        float time = (_main.localPosition.x - _hidePosX) / (_openPosX - _hidePosX) * _moveTime;
        // Main is deactivated only once the slide ends. If an open kills this tween first, Main
        // stays active.
        _tween = _main.DOLocalMoveX(_hidePosX, time).OnComplete(() => {
            _main.gameObject.SetActive(false);
        });
    }

    /// <summary>
    /// 隐藏这个item，并可能也隐藏掉标题
    /// </summary>
    /// <param name="t"></param>
    public void HideItem(Transform t)
    {
        // After the change all four titles are recomputed, so only rows held in the four arrays
        // affect them.
        t.gameObject.SetActive(false);
        CheckPartVisible();
    }

    public void ShowItem(Transform t)
    {
        t.gameObject.SetActive(true);
        CheckPartVisible();
    }

    /// <summary>
    /// A title is active when at least one of its rows is active. activeSelf reads each row's own
    /// flag, so rows still count while Main itself is inactive.
    /// </summary>
    void CheckPartVisible()
    {
        bool v1 = false;
        foreach (var item in _list1)
        {
            if (item.gameObject.activeSelf)
            {
                v1 = true;
                break;
            }
        }
        _partTitle1.gameObject.SetActive(v1);

        bool v2 = false;
        foreach (var item in _list2)
        {
            if (item.gameObject.activeSelf)
            {
                v2 = true;
                break;
            }
        }
        _partTitle2.gameObject.SetActive(v2);

        bool v3 = false;
        foreach (var item in _list3)
        {
            if (item.gameObject.activeSelf)
            {
                v3 = true;
                break;
            }
        }
        _partTitle3.gameObject.SetActive(v3);

        bool v4 = false;
        foreach (var item in _list4)
        {
            if (item.gameObject.activeSelf)
            {
                v4 = true;
                break;
            }
        }
        _partTitle4.gameObject.SetActive(v4);
    }

    Transform[] _list1;
    Transform[] _list2;
    Transform[] _list3;
    Transform[] _list4;
}
