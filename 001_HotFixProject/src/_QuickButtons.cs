using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Drives the city quick-menu buttons for activities, Slxf and the shop: their visibility, red-dot
/// badges and effects. Awake finds the buttons and badges by fixed child paths. Init, run from
/// Start, subscribes to level-up, main-mission reward, building, activity and Slxf events and wires
/// the click handlers. Unlock ids from Cfg.IconOpen pass through CheckBtnUnlock and FindBtnById,
/// where only id 9 is mapped, to the activity button. OnShow replays the unlocked ids, refreshes
/// the badges and sets each button's visibility from the current game state.
/// </summary>
public class _QuickButtons : JDBehaviour
{
    /// <summary>
    /// AddEffectToBtn and RemoveEffect look up the steady effect under a button by this name.
    /// </summary>
    private const string _effectName = "QuickEffect";

    [Tooltip("活动按钮")]
    [SerializeField] private Button _btnActivity;
    [Tooltip("商店按钮")]
    [SerializeField] private Button _btnShop;
    [Tooltip("势力先锋按钮")]
    [SerializeField] private Button _btnSlxf;

    //Part----------------每个按钮下单独的红点.
    private Text _textNubActivity;          //活动红点文字
    private GameObject _slxfRemind;         //势力先锋红点
    private GameObject _shopRemind;         //商店红点

    //Part----------------活动数量.
    int NumActivity;

    //Part----------------解锁组活动.
    bool ActivityUnlock = false;

    #region 单例.
    public static _QuickButtons _instance;
    #endregion

    #region 奖励红点.
    GameObject _remind;
    GameObject _remindShop;
    #endregion

    //Part-- awake ------
    public override void Awake()
    {
        _btnActivity = transform.Find<Button>("List/ActivityButton", true);
        _btnSlxf = transform.Find<Button>("List/SlxfButton", true);
        _btnShop = transform.Find<Button>("List/ShopButton", true);

        // These paths must match the prefab hierarchy; if Transform.Find returns null, reading
        // .gameObject throws here.
        _slxfRemind = transform.Find("List/SlxfButton/Image").gameObject;

        // _remind is the activity badge object, and _textNubActivity below is the count label
        // inside it.
        _remind = transform.Find("List/ActivityButton/Nub").gameObject;
        _shopRemind = transform.Find("List/ShopButton/Image").gameObject;

        _textNubActivity = transform.Find<Text>("List/ActivityButton/Nub/Nub", true);
    }


    //Part-- Start ------
    public void Start()
    {
        Init();
    }

    private void Init()
    {
        // The static instance is assigned in Init, not Awake, so it stays null until this menu has
        // started.
        _instance = this;

        Cfg.IconOpen.CheckAllUnlockIcons();

        EventCenter.Instance.PlayerLvUp.AddListener(() =>
            {
                // The new level is written to config before asking which icons it unlocks; each id
                // that CheckBtnUnlock accepts gets a one-second unlock effect on its button.
                Cfg.IconOpen.CurrentPlayerLv = Uinfo.Instance.Player.Info.ulevel;
                var iconList = Cfg.IconOpen.CheckUnlockIconByLv();
                for (int i = 0; i < iconList.Count; i++)
                {
                    var iconId = iconList[i];
                    // For id 9, CheckBtnUnlock also sets ActivityUnlock, so the activity button
                    // can appear on the next refresh.
                    if (CheckBtnUnlock(iconId))
                    {
                        var btn = FindBtnById(iconId);
                        new QuickBtnUnlockEffect(btn.transform, _QuickButtonSwitch.Instance.QuickBtnCanvas);
                    }
                }
            });

        EventCenter.Instance.MissionGotReward.AddListener((mid) =>
            {
                // Only main-mission rewards advance the unlock sequence; every other mission type
                // returns here.
                if (Cfg.Mission.GetMissionType(mid) != (int)MissionType.MainMission)
                {
                    return;
                }
                // This follows the same flow as the level-up handler, but keyed by the mission's
                // show sequence instead of the player level.
                Cfg.IconOpen.CurrentMissionSeq = Cfg.Mission.GetMissionShowSeq(mid);
                var iconList = Cfg.IconOpen.CheckUnlockIconByMid();
                for (int i = 0; i < iconList.Count; i++)
                {
                    var iconId = iconList[i];
                    if (CheckBtnUnlock(iconId))
                    {
                        var btn = FindBtnById(iconId);
                        new QuickBtnUnlockEffect(btn.transform, _QuickButtonSwitch.Instance.QuickBtnCanvas);
                    }
                }
            });

        EventCenter.Instance.OnBuildingActive.AddListener(buildingPos => {
            if (buildingPos == (int)ServerBuildingPos.MALL_SHOP)
            {
                _btnShop.gameObject.SetActive(true);
            }
        });

        EventCenter.Instance.UpdateAllActivity.AddListener(() =>
                                                           {
                                                               // Both conditions must hold: for example, an
                                                               // unlocked group with an empty activity list keeps
                                                               // the button hidden.
                                                               _btnActivity.gameObject.SetActive(ActivityUnlock && (ActivityManager.Instance.GetActivityList().Count > 0));
                                                               FreshNubActivity();
                                                           });
        EventCenter.Instance.SlxfRefresh.AddListener(() =>
        {
            _btnSlxf.gameObject.SetActive(Uinfo.Instance.Slxf.IsOpen());
            FreshSlxfRemind();
        });

        _btnActivity.onClick.AddListener(() =>
                                {
                                    // The steady effect is hidden on the first click, even when
                                    // the list is empty and only the alert is shown.
                                    RemoveEffect(_btnActivity);
                                    if (ActivityManager.Instance.GetActivityList().Count <= 0)
                                    {
                                        Alert.Ok(Lang.Get("没有活动！"));
                                        return;
                                    }
                                    DialogManager.Show<_D_Activity>().OnShow();
                                });
        _btnSlxf.onClick.AddListener(() =>
                                {
                                    if (!Uinfo.Instance.Slxf.IsOpen())
                                    {
                                        Alert.Ok(Lang.Get("暂未开启"));
                                        return;
                                    }
                                    DialogManager.Show<_D_ForcePioneer>().OnShow();
                                });
        // The shop button opens the mall dialog on its shop tab with a second argument of 0.
        _btnShop.onClick.AddListener(() => { DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop, 0); });
    }

    public void OnShow(bool switchNewScene = true)
    {
        gameObject.SetActive(true);
        var sequences = Cfg.IconOpen.UnLockList;
        for (int i = 0; i < sequences.Count; ++i)
        {
            // Replaying every unlocked id restores ActivityUnlock before the badge refresh and
            // visibility checks below read it.
            CheckBtnUnlock(sequences[i]);
        }
        FreshNubNum();
        _btnActivity.gameObject.SetActive(ActivityUnlock && (ActivityManager.Instance.GetActivityList().Count > 0));
        _btnSlxf.gameObject.SetActive(Uinfo.Instance.Slxf.IsOpen());

        _btnShop.gameObject.SetActive(Uinfo.Instance.Building.IsBuildingActive((int)ServerBuildingPos.MALL_SHOP));
    }

    /// <summary>
    /// 在指定按钮button上增加特效.
    /// </summary>
    public void AddEffectToBtn(int btnId)
    {
        // Ids without a mapped button are ignored; an effect that already exists is reactivated
        // rather than instantiated a second time.
        var quickBtn = FindBtnById(btnId);
        if (quickBtn == null)
        {
            return;
        }
        var effect = quickBtn.transform.Find(_effectName);
        if (effect != null)
        {
            effect.gameObject.SetActive(true);
            return;
        }
        new QuickBtnEffect(quickBtn.transform, _effectName, _QuickButtonSwitch.Instance.QuickBtnCanvas);
    }

    /// <summary>
    /// 取消指定按钮button上的特效.
    /// </summary>
    private void RemoveEffect(Button btn)
    {
        var effect = btn.transform.Find(_effectName);
        if (effect != null)
        {
            effect.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 检测按钮解锁状态
    /// </summary>
    private bool CheckBtnUnlock(int unlockId = -1)
    {
        // Returns true only for id 9, which also sets ActivityUnlock; the default -1 and every
        // other id return false.
        var flag = true;
        var icon = unlockId;
        switch (icon)
        {
            case 9:
                ActivityUnlock = true;
                break;
            default:
                flag = false;
                break;
        }

        return flag;
    }

    private Button FindBtnById(int id)
    {
        // Null for every id except 9; the event handlers call this only after CheckBtnUnlock
        // returned true, so there it always yields the activity button.
        Button btn = null;
        var iconId = id;
        switch (iconId)
        {
            case 9:
                btn = _btnActivity;
                break;
            default:
                break;
        }

        return btn;
    }

    /// <summary>
    /// 隐藏功能按钮.
    /// </summary>
    public void OnHide()
    {
        gameObject.SetActive(false);
    }

    public void SetVisible(bool visible)
    {
        gameObject.SetActive(visible);
    }

    /// <summary>
    /// 刷新各红点.
    /// </summary>
    public void FreshNubNum()
    {
        FreshNubActivity();
        FreshSlxfRemind();
        FreshShopRemind();
    }

    //1.刷新活动红点.
    void FreshNubActivity()
    {
        var remind = _remind;
        // The count is rebuilt on each call. For example, three listed activities with two
        // available show "2", and none available hides the badge. While the group is locked, the
        // badge is always hidden.
        NumActivity = 0;
        if (ActivityUnlock)
        {
            var activityManager = ActivityManager.Instance;
            List<ActivityInfo> activityList = activityManager.GetActivityList();
            for (int i = 0; i < activityList.Count; i++)
            {
                ActivityInfo info = activityList[i];
                if (activityManager.IsActivityAvailable(info))
                {
                    NumActivity++;
                }
            }

            if (NumActivity == 0)
            {
                remind.SetActive(false);
                return;
            }

            remind.SetActive(true);
            _textNubActivity.text = NumActivity.ToString();
            return;
        }
        remind.SetActive(false);
    }

    //2.刷新势力先锋红点
    void FreshSlxfRemind()
    {
        // The Slxf badge mirrors HasReward on every refresh, whether or not the Slxf button itself
        // is visible.
        _slxfRemind.SetActive(Uinfo.Instance.Slxf.HasReward());
    }

    //3.商店红点
    void FreshShopRemind()
    {
        // The shop badge is hidden on every refresh; nothing in this class turns it on.
        _shopRemind.SetActive(false);
    }
}
