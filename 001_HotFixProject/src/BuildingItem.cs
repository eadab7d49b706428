/*
 * Drives one city building's scene behaviour: its level label, lock badge, floating name detail,
 * harvest tip button, resource tip and construction particles. It also routes taps on the building
 * to the matching dialog or harvest call. Server and game events reach it through EventCenter
 * listeners registered once in Start and through the internal On… handlers, most of which drop
 * data whose building_pos differs from BuildingPos. Start must run after BuildingUi, Root,
 * BuildingType and BuildingPos are set, because it reads all of them and computes _tipsPos. The
 * progress bar and the lazily created tip objects are placed at _tipsPos. Player state is read
 * from Uinfo.Instance when needed, except the finished production entry, which is cached for the
 * next harvest tap.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Random = UnityEngine.Random;
using UnityEngine.UI;

/// <summary>
/// 建筑事件处理类（WorldBuildingView）
/// </summary>
public sealed class BuildingItem
{
    /// <summary>
    /// buildingPos
    /// </summary>
    [HideInInspector]
    public int BuildingPos { get; set; }
    // 建筑的名称
    public string BuildingName { get; private set; }
    // 建筑的type
    public int BuildingType { get; set; }
    // 建筑的根节点
    public GameObject Root { get; set; }
    // 建筑的transform
    public Transform transform { get; set; }
    // 建筑的ui
    public _BuildingUI BuildingUi;
    // uiCanvas
    private static Canvas _uiCanvas;

    private _CityTouchMove _touchMove;

    private bool _hitUi;

    public Camera CameraRt;
    private EffectClickableBuilding _clickableEffect;
    private Transform _upgradeEffect;
    /// <summary>
    /// Time.time of the last ShowUnderBuildEffect call. The delayed hide in HideUnderBuildEffect
    /// compares against it, so a restart within 10 seconds keeps the effect object active.
    /// </summary>
    private float _tsEffect;

    private GameObject _tipUI;
    private GameObject _shipyardTipUI;
    private _resTipIcon _resTipUI;

    /// <summary>
    /// Set at the end of Start so later calls, such as the one from OnBuildingUnlock, return early
    /// and do not register the EventCenter listeners a second time.
    /// </summary>
    private bool _hasStarted;
    /// <summary>
    /// World position computed in Start from the BoxCollider and used for the progress bar, tip
    /// button and resource tip. It stays Vector3.zero when the building has no BoxCollider.
    /// </summary>
    private Vector3 _tipsPos;
    private Canvas _buildingUiRoot;
    private _BuildingDetail _buildingDetail;
    private _BuildingLock _buildingLock;
    /// <summary>
    /// Finished production entry found by CheckProduceTip. OnClickTip reads its id and pid to
    /// harvest, then clears it.
    /// </summary>
    private P_ProduceItem _produceItemInfo;
    /// <summary>
    /// Shared by construction and production updates so that SetButton runs only on the first time
    /// tick of a run. The finish handlers reset it.
    /// </summary>
    private bool _hasUpdate;
    /// <summary>
    /// Maps BuildingType to the sprite path put on the tip button in GetTipIcon. Types not listed
    /// keep the prefab's own sprite.
    /// </summary>
    private Dictionary<int, string> TypeIconTable = new Dictionary<int, string>()
    {
        {(int)BuildingTypeDefine.SHIP_FACTORY, "Icon/icon_171"},
        {(int)BuildingTypeDefine.WORKSHOP, "Button/btn_240"},
        {(int)BuildingTypeDefine.TECH_CENTER, "Button/btn_236"},
        {(int)BuildingTypeDefine.ROBOT_FACTORYA, "Button/btn_237"},
        {(int)BuildingTypeDefine.ROBOT_FACTORYB, "Button/btn_237"},
        {(int)BuildingTypeDefine.ROBOT_FACTORYC, "Button/btn_237"},
        {(int)BuildingTypeDefine.SHIPYARD, "Button/btn_254"}
    };
    /// <summary>
    /// Mall tab chosen by CheckShipFactoryTip and opened when the ship factory's tip is tapped.
    /// </summary>
    private int _MallTab;

    #region Init method
    /// <summary>
    /// 构造：设置数据、初始化按钮
    /// </summary>
    /// <param name="transform"></param>
    /// <param name="co"></param>
    public BuildingItem(Transform transform, _ModelClickable co)
    {
        this.transform = transform;
        // Clicks on the model are routed through OnMouseUpAsButton, which filters by scene before
        // calling OnClick.
        co.OnClick += OnMouseUpAsButton;
    }

    /// <summary>
    /// 建筑实例化结束：显示建筑
    /// </summary>
    public void Start()
    {
        // Start may be called more than once, but only the first call does the setup below.
        if (_hasStarted)
        {
            return;
        }

        // BuildingUi must be assigned before Start, because every UI refresh below writes through
        // it.
        if (BuildingUi == null)
        {
            throw new Exception("BuildingUI is null, buildingPos = " + this.BuildingPos);
        }
        
        // 获取城市主摄像机
        var rtCamera = transform.parent.parent.Find("RtCamera");
        // RtCamera is looked up two levels above the building transform. If it is absent, CameraRt
        // keeps whatever value was assigned from outside.
        if (rtCamera)
        {
            CameraRt = rtCamera.GetComponent<Camera>();
        }

        BuildingName = Cfg.Building.GetBuildingName(BuildingType);

        int buildingLv = Uinfo.Instance.Building.GetBuildingLv(BuildingPos);
        RefreshBuildingName(buildingLv);

        // The upgrade effect node is optional. When it is missing, ShowUnderBuildEffect and
        // HideUnderBuildEffect do nothing.
        _upgradeEffect = Root.transform.Find("PFB_City_upgrade");

        var box = transform.GetComponent<BoxCollider>();
        if (box != null)
        {
            // The tip height sits 0.6 below the top of the collider. A bounds height of 10 with
            // center.y 1 gives 10/2 + 1 - 0.6 = 5.4, and SHIPYARD takes a further 3 off for 2.4.
            // Type 1 shifts x by a seventh of the width (width 14, center.x 0 gives -2), and
            // WORKSHOP does the same on z.
            float posy = box.bounds.size.y / 2 + box.center.y - 0.6f;
            float posx = 0.0f, posz = 0.0f;
            switch (BuildingType)
            {
                case 1:
                    posx = -box.bounds.size.x / 7 + box.center.x;
                    break;
                case (int)BuildingTypeDefine.WORKSHOP:
                    posz = -box.bounds.size.z / 7 + box.center.z;
                    break;
                case (int)BuildingTypeDefine.SHIPYARD:
                    posy -= 3f;
                    break;
            }
            // The offset is added to the position two parents up, not to the building's own
            // transform.
            _tipsPos = transform.parent.parent.position + new Vector3(posx, posy, posz);
        }

        BuildingUi.progressBar.SetBuildingBoxPos(_tipsPos);

        // Shows or hides the floating name detail whenever EventCenter asks.
        EventCenter.Instance.UpdateBuildingDetailName.AddListener(show =>
        {
            if (show)
            {
                ShowDetailNameIcon();
            }
            else
            {
                RemoveDetailNameIcon();
            }
        });

        // Production events are broadcast for all buildings, and each handler filters by
        // building_pos.
        EventCenter.Instance.ProduceStart.AddListener(OnProduceStart);
        EventCenter.Instance.ProduceTimeUpdate.AddListener(OnProduceTimeUpdate);
        EventCenter.Instance.ProduceFinish.AddListener(OnProduceFinish);
        // Registers the tip-check listeners for this type and runs the first check, so the tip
        // matches current state right after Start.
        InitTipListeners();

        _touchMove = _CityTouchMove.Instance;
        Debug.Assert(_touchMove != null, "");

        _hasStarted = true;
    }

    public void OnSetActive(bool isActive)
    {
        BuildingUi.SetVisible(isActive);
    }

    /// <summary>
    /// Only the level number text is refreshed here; BuildingName is not written to the UI.
    /// </summary>
    private void RefreshBuildingName(int buildingLv)
    {
        BuildingUi.TextLv.text = buildingLv.ToString();
    }

    private void OnMouseUpAsButton()
    {
        // Taps are ignored unless the active scene is named City.
        if (SceneManager.GetActiveScene().name != "City")
        {
            return;
        }
        // The click sound is skipped when Game.Instance is null, but OnClick still runs.
        if (Game.Instance != null)
            Game.Instance.AudioManager.PlaySound(AudioType.building, (int)SoundType.building_click);
        OnClick();
    }

    #endregion

    #region 接收服务器数据    
    /// <summary>
    /// 有数据返回时调用
    /// 建筑建造开始
    /// </summary>
    internal void OnConstructingStart(P_BuildingTeamInfo info)
    {
        // Team info is broadcast to every building, and only the matching position sets up its bar
        // and effect.
        if (info.building_pos != BuildingPos)
        {
            return;
        }
        BuildingUi.progressBar.SetPosition(transform);
        BuildingUi.progressBar.SetProgressTime(info);
        BuildingUi.progressBar.SetButton(info.building_pos);
        ShowUnderBuildEffect();
    }

    /// <summary>
    /// 建筑建造完成
    /// </summary>
    internal void OnConstructingFinish(P_BuildingTeamInfo info)
    {
        if (BuildingUi == null)
        {
            throw new Exception("Can't find the _buildingUi component, buildingPos = " + this.BuildingPos);
        }
        if (info.building_pos != BuildingPos)
        {
            return;
        }

        P_BuildingInfo buildingInfo = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);
        buildingInfo.building_level = info.building_level;

        RefreshBuildingName(info.building_level);
        // A level above 0 removes the lock badge, while level 0 keeps it.
        UpdateLockIconByLv(info.building_level);

        BuildingUi.progressBar.SetButton(info.building_pos);

        BuildingUi.progressBar.SetProgressFinish(BuildingUi);

        // Clears the once-per-run flag so the next construction or production run sets its button
        // again on its first tick.
        _hasUpdate = false;
        HideUnderBuildEffect();
    }

    /// <summary>
    /// 建造(升级)结束，正常建筑出现按钮状态改变通知
    /// </summary>
    internal void OnConstructingFreeState(int building_pos)
    {
        if (BuildingUi == null)
        {
            throw new Exception("Can't find the _buildingUi component, buildingPos = " + this.BuildingPos);
        }
        if (building_pos != BuildingPos)
        {
            return;
        }

        // Only the button state changes here; the bar and the effect are left as they are.
        BuildingUi.progressBar.SetButton(building_pos);
    }

    /// <summary>
    /// 建筑升级过程中，时间改变后调用刷新
    /// </summary>
    internal void OnConstructingTimeUpdate(P_BuildingTeamInfo info)
    {
        // Applies info without comparing building_pos, so callers must deliver only this
        // building's data. While a tip button is showing and info.building_type is 7, the UI and
        // progress bar are hidden instead of updated.
        if (HasTipIcon() && info.building_type == 7)
        {
            BuildingUi.SetVisible(false);
            BuildingUi.progressBar.transform.gameObject.SetActive(false);
            return;
        }

        BuildingUi.progressBar.SetProgressTime(info);
        // Restarts the particles on every tick and refreshes _tsEffect, which stops a pending
        // delayed hide from switching the effect off.
        ShowUnderBuildEffect();
        // SetButton runs only on the first tick after a start or finish, since _hasUpdate stays
        // true until a finish handler clears it.
        if (!_hasUpdate)
        {
            BuildingUi.progressBar.SetButton(info.building_pos);
            _hasUpdate = true;
        }
    }

    internal void OnProduceStart(ProduceType type, P_ProduceItem itemInfo)
    {
        if (itemInfo.building_pos != BuildingPos)
        {
            return;
        }

        // Only Mat, Tech and Soldier productions drive the bar; any other ProduceType is ignored.
        ProgressBarType barType;
        if (type == ProduceType.Mat)
        {
            barType = ProgressBarType.Mat;
        }
        else if (type == ProduceType.Tech)
        {
            barType = ProgressBarType.Tech;
        }
        else if (type == ProduceType.Soldier)
        {
            barType = ProgressBarType.Soldier;
        }
        else
        {
            return;
        }

        var teamInfo = Uinfo.Instance.BuildingTeam.GetInfo(BuildingPos);
        // The bar is set only when BuildingTeam has an entry for this position. Otherwise the
        // start event changes nothing.
        if (teamInfo != null)
        {
            BuildingUi.progressBar.SetProgressTime(itemInfo, BuildingUi, barType);
            BuildingUi.progressBar.SetButton();
        }
    }

    internal void OnProduceTimeUpdate(ProduceType type, P_ProduceItem itemInfo)
    {
        if (itemInfo.building_pos != BuildingPos)
        {
            return;
        }

        // An active harvest tip takes the place of the progress bar, so the building UI is hidden
        // and no time is applied.
        if (HasTipIcon())
        {
            BuildingUi.SetVisible(false);
            return;
        }

        ProgressBarType barType;
        if (type == ProduceType.Mat)
        {
            barType = ProgressBarType.Mat;
        }
        else if (type == ProduceType.Tech)
        {
            barType = ProgressBarType.Tech;
        }
        else if (type == ProduceType.Soldier)
        {
            barType = ProgressBarType.Soldier;
        }
        else
        {
            return;
        }

        BuildingUi.progressBar.SetProgressTime(itemInfo, BuildingUi, barType);
        if (!_hasUpdate)
        {
            BuildingUi.progressBar.SetButton(itemInfo.building_pos);
            _hasUpdate = true;
        }
    }

    internal void OnProduceFinish(ProduceType type, P_ProduceItem itemInfo)
    {
        if (itemInfo.building_pos != BuildingPos)
        {
            return;
        }

        _hasUpdate = false;
        // Only ends the bar. The harvest tip is raised by the separate ProduceFinish listener
        // added in InitTipListeners.
        BuildingUi.progressBar.SetProgressFinish(BuildingUi);
    }

    #endregion

    #region 自定义建筑实现方法
    /// <summary>
    /// 通知建筑解锁
    /// </summary>
    internal void OnBuildingUnlock()
    {
        if (BuildingUi == null)
        {
            throw new Exception("Can't find the _buildingUi component, buildingPos = " + this.BuildingPos);
        }

        // Visibility follows is_unlock: a value of 1 shows the root and the UI, and any other
        // value hides both.
        var info = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);

        Root.SetActive(info.is_unlock == 1);
        OnSetActive(info.is_unlock == 1);

        int buildingLv = info.building_level;
        RefreshBuildingName(buildingLv);
        UpdateLockIconByLv(buildingLv);
        // Start does its setup only on the first call, so later unlock notices just refresh the
        // level and the lock.
        Start();
    }

    /// <summary>
    /// 建筑首次建造
    /// </summary>
    internal void OnBuildingFirstConstruction()
    {
        if (BuildingUi == null)
        {
            throw new Exception("Can't find the _buildingUi component, buildingPos = " + this.BuildingPos);
        }

        var info = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);

        // Called from OnClick's unlock reply right after OnFirstConstruction. The label and lock
        // badge are refreshed from whatever level Uinfo holds at that point.
        int buildingLv = info.building_level;
        RefreshBuildingName(buildingLv);
        UpdateLockIconByLv(buildingLv);
    }

    /// <summary>
    /// 建筑点击
    /// </summary>
    public void OnClick(int toTab = -1)
    {
        // Any clickable highlight is hidden first, whichever branch runs.
        OnRemoveClickableEffect();

        var info = Uinfo.Instance.Building.GetBuildingInfo(BuildingPos);
        int buildingLv = info.building_level;
        // LV为0 且未解锁为解锁
        if (buildingLv == 0 && info.is_unlock == 1)
        {
            // Unlock path for level 0 with is_unlock 1. The request is wrapped in a callback so it
            // is sent only after the unlock effect's 0.5 second delay.
            Action callback = () =>
            {
                // The building position is sent as JSON, and the handler below runs on the reply.
                Rpc.SendWithTouchBlocking<P_None>("unlockBuilding", Json.ToJsonString(BuildingPos), delegate (P_None data)
                {
                    Dictionary<int, cfg_building_unlock> dic = Cfg.Building.UnlockData;
                    // Unlock costs come from cfg_building_unlock keyed by BuildingPos. A missing
                    // entry or an empty unlock_item means no items are deducted locally.
                    if (dic.ContainsKey(BuildingPos) && !string.IsNullOrEmpty(dic[BuildingPos].unlock_item))
                    {
                        P_Item[] items = GlobalUtils.ParseItem(dic[BuildingPos].unlock_item);
                        foreach (P_Item t in items)
                        {
                            var temp = ItemHelper.CreateItem(t.id, t.count);
                            temp.ReduceSelf();
                        }
                    }
                    Uinfo.Instance.Building.OnFirstConstruction(BuildingPos);
                    OnBuildingFirstConstruction();
                    // OnBuildingActive lets listeners, such as the ship factory tip check,
                    // re-evaluate for this position.
                    EventCenter.Instance.OnBuildingActive.Broadcast(BuildingPos);
                    MessageManager.Show(string.Format(Lang.Get("恭喜解锁新建筑:{0}"), BuildingName));
                });
            };

            ShowUnlockEffect(callback);
        }
        else
        {
            OpenBuildingView(toTab);
        }
    }

    /// <summary>
    /// 打开建筑界面
    /// </summary>
    private void OpenBuildingView(int toTab)
    {
        // Positions from 101 to 399 all open the same top-building dialog keyed by position,
        // before the per-type switch is reached.
        if (BuildingPos > 100 && BuildingPos < 400)
        {
            DialogManager.Show<_D_Top_Building>().OnShow(BuildingPos);
            return;
        }

        // Fetched without creating it, so the tip-aware branches below see null when no tip has
        // ever been shown.
        GameObject tipIcon = GetTipIcon();
        // The switch matches BuildingPos against BuildingTypeDefine constants. A position with no
        // case throws KeyNotFoundException.
        switch (BuildingPos)
        {
            case (int)BuildingTypeDefine.HQ:
                DialogManager.Show<_D_CommandCenter>().OnShow(toTab);
                break;
            case (int)BuildingTypeDefine.TECH_CENTER:
                {
                    // An active tip turns the tap into a harvest instead of opening the dialog.
                    if (tipIcon == null || !tipIcon.activeSelf)
                    {
                        DialogManager.Show<_D_TechCenter>().OnShow(toTab);
                    }
                    else
                    {
                        OnClickTip();
                    }
                }
                break;
            case (int)BuildingTypeDefine.AGENCY:
                DialogManager.Show<_D_Radar>().OnShow();
                break;
            case (int)BuildingTypeDefine.WORKSHOP:
                {
                    if (tipIcon == null || !tipIcon.activeSelf)
                    {
                        DialogManager.Show<_D_Workshop>().OnShow(toTab);
                    }
                    else
                    {
                        OnClickTip();
                    }
                }
                break;
            // The three warehouses share one dialog and are told apart by BuildingPos.
            case (int)BuildingTypeDefine.WAREHOUSE_METAL:
            case (int)BuildingTypeDefine.WAREHOUSE_CRYSTAL:
            case (int)BuildingTypeDefine.WAREHOUSE_ENERGY:
            {
                    DialogManager.Show<_D_Warehouse>().OnShow(BuildingPos, toTab);
                }
                break;
            case (int)BuildingTypeDefine.ROBOT_FACTORYA:
            case (int)BuildingTypeDefine.ROBOT_FACTORYB:
            case (int)BuildingTypeDefine.ROBOT_FACTORYC:
                {
                    // Follows the same tip rule as TECH_CENTER. The dialog receives the position,
                    // so each factory opens its own view.
                    if (tipIcon == null || !tipIcon.activeSelf)
                    {
                        DialogManager.Show<_D_RobotFactory>().OnShow(BuildingPos, toTab);
                    }
                    else
                    {
                        OnClickTip();
                    }
                }
                break;
            case (int)BuildingTypeDefine.SHIP_FACTORY:
                {
                    // The ship factory always opens the mall here, even with a tip showing. The
                    // tip button itself opens _MallTab instead.
                    DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_ShipFactory);
                }
                break;
            case (int)BuildingTypeDefine.SHIPYARD:
                {
                    DialogManager.Show<_D_Shipyard>().OnShow(toTab);
                    break;
                }
            case (int)BuildingTypeDefine.SHOP:
                {
                    DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop);
                    break; 
                }
            case (int)BuildingTypeDefine.STAR_MEETING:
                {
                    DialogManager.Show<_D_StarMeeting>().OnShow(toTab);
                    break;
                }
            default:
                throw new KeyNotFoundException("Undefined building click callback, buildingPos=" + this.BuildingPos);
        }
    }

    private void ShowUnlockEffect(Action callback)
    {
        Game.Instance.AudioManager.PlaySound(AudioType.building, (int)SoundType.building_unlock);
        new EffectBuildingUnlock(transform);
        if (callback != null)
        {
            // The effect is created at once, and the callback waits 0.5 seconds on the scheduler
            // so it runs after the effect starts.
            _Scheduler.Instance.PerformWithDelay(0.5f, callback);
        }
    }

    public void OnShowClickableEffect()
    {
        // The effect object is created on first use and reused afterwards.
        if (_clickableEffect != null)
        {
            _clickableEffect.ShowEffect();
            return;
        }

        _clickableEffect = new EffectClickableBuilding(transform);
    }

    public void OnRemoveClickableEffect()
    {
        if (_clickableEffect != null)
        {
            _clickableEffect.HideEffect();
        }
    }

    private GameObject Instantiate(GameObject obj)
    {
        return UnityEngine.Object.Instantiate(obj);
    }

    private void ShowLockIcon()
    {
        // The lock badge is reused if it exists. Only RemoveLockIcon destroys it, once the level
        // becomes non-zero.
        if (_buildingLock != null)
        {
            _buildingLock.transform.gameObject.SetActive(true);
            return;
        }

        var prefab = AssetBundleLoader.Load<GameObject>("pfb_BuildingLock");
        var obj = Instantiate(prefab);
        obj.transform.SetParent(Root.transform);

        obj.transform.localPosition = Vector3.zero;

        // Rotated to the same fixed angle as the name detail objects.
        obj.GetComponent<Canvas>().transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));
        _buildingLock = new _BuildingLock(obj.transform);
        _buildingLock.UpdateUI(BuildingType);

        var box = transform.GetComponent<MeshRenderer>();
        if (box != null)
        {
            // With a MeshRenderer, the badge sits at half the mesh height and its second child is
            // raised further. For example, posy 3 gives the child a local y of 3*10+45 = 75.
            float posy = box.bounds.size.y / 2;
            obj.transform.localPosition = new Vector3(0, posy, 0);
            obj.transform.GetChild(1).transform.localPosition = new Vector3(0, posy * 10 + 45, 0);
        }

        var localScale = Vector3.one;
        var rootScale = Root.transform.lossyScale;
        // Counteracts the root's world scale using only its x component. A lossyScale.x of 0.5
        // gives 2, and 2*0.09 = 0.18 on each axis.
        var scale = 1 / rootScale.x;
        localScale.x = scale;
        localScale.y = scale;
        localScale.z = scale;
        obj.transform.localScale = localScale * 0.09f;
        obj.SetActive(true);
    }

    private void ShowDetailNameIcon()
    {
        // Types above 3 show a name only once the building is active; types 3 and below always do.
        if (BuildingType > 3 && !Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
            return;

        if (_buildingUiRoot == null)
        {
            _buildingUiRoot = BuildingUi.transform.GetComponentInParent<Canvas>();
        }

        // Every sibling under the building UI canvas except the two detail roots is hidden while
        // names show. RemoveDetailNameIcon turns them back on.
        for (int i = 0, count = _buildingUiRoot.transform.childCount; i < count; ++i)
        {
            var child = _buildingUiRoot.transform.GetChild(i);
            if (child.name != "DetailNameRoot" && child.name != "DetailNameBgRoot")
            {
                child.gameObject.SetActive(false);
            }
        }

        if (_buildingLock != null)
        {
            _buildingLock.transform.gameObject.SetActive(false);
        }

        // An instance that has already built its detail just replays the show tween.
        if (_buildingDetail != null)
        {
            _buildingDetail.DoNameTweenStart();
            return;
        }

        _BuildingDetail buildingDetail;
        if (BuildingType <= 3)
        {
            // Types 1 to 3 share one detail per type through _BuildingManager. Only the first
            // building of that type creates it, and later ones replay the shared tween without
            // storing it in _buildingDetail.
            if (BuildingType == 1 && _BuildingManager.Instance.MetalBuildingDetail != null)
            {
                _BuildingManager.Instance.MetalBuildingDetail.DoNameTweenStart();
                return;
            }
            if (BuildingType == 2 && _BuildingManager.Instance.CrystalBuildingDetail != null)
            {
                _BuildingManager.Instance.CrystalBuildingDetail.DoNameTweenStart();
                return;
            }
            if (BuildingType == 3 && _BuildingManager.Instance.EnergyBuildingDetail != null)
            {
                _BuildingManager.Instance.EnergyBuildingDetail.DoNameTweenStart();
                return;
            }

            var prefab = AssetBundleLoader.Load<GameObject>("pfb_BuildingDetailName");
            var obj = UnityEngine.Object.Instantiate(prefab, _BuildingManager.Instance.DetailNameRoot);
            obj.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));
            var bgPpefab = AssetBundleLoader.Load<GameObject>("pfb_BuildingDetailBg");
            var objBg = UnityEngine.Object.Instantiate(bgPpefab, _BuildingManager.Instance.DetailNameBgRoot);
            objBg.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));
            buildingDetail = new _BuildingDetail(obj.transform, objBg.transform);
            buildingDetail.UpdateUI(BuildingType);
            _buildingDetail = buildingDetail;

            // For types 1, 2 and 3, the world positions set below replace these local positions.
            var box = transform.GetComponent<MeshRenderer>();
            if (box != null)
            {
                float posy = box.bounds.size.y / 2;
                obj.transform.localPosition = new Vector3(0, posy, 0);
                objBg.transform.localPosition = new Vector3(0, posy, 0);
            }
            var localScale = Vector3.one;
            var rootScale = Root.transform.lossyScale;
            var scale = 1 / rootScale.x;
            localScale.x = scale;
            localScale.y = scale;
            localScale.z = scale;
            obj.transform.localScale = localScale * 0.09f;
            objBg.transform.localScale = localScale * 0.09f;

            var rt = obj.GetComponent<RectTransform>();
            var rtbg = objBg.GetComponent<RectTransform>();
            if (BuildingType == 1)
            {
                // Each shared resource detail is placed at a fixed offset from Root's parent and
                // registered on _BuildingManager for reuse.
                rt.position = Root.transform.parent.position + new Vector3(35, -7, -130);
                rtbg.position = Root.transform.parent.position + new Vector3(35, -7, -130);
                _BuildingManager.Instance.MetalBuildingDetail = buildingDetail;
            }
            else if (BuildingType == 2)
            {
                rt.position = Root.transform.parent.position + new Vector3(0, -7, -140);
                rtbg.position = Root.transform.parent.position + new Vector3(0, -7, -140);
                _BuildingManager.Instance.CrystalBuildingDetail = buildingDetail;
            }
            else if (BuildingType == 3)
            {
                rt.position = Root.transform.parent.position + new Vector3(-25, -5, -154);
                rtbg.position = Root.transform.parent.position + new Vector3(-25, -5, -154);
                _BuildingManager.Instance.EnergyBuildingDetail = buildingDetail;
            }

            buildingDetail.DoNameTweenStart();
            return;
        }

        // Types above 3 get their own detail, which ends up at Root's world position after the
        // scale is applied.
        var prefab1 = AssetBundleLoader.Load<GameObject>("pfb_BuildingDetailName");
        var obj1 = UnityEngine.Object.Instantiate(prefab1, _BuildingManager.Instance.DetailNameRoot);
        obj1.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));
        var bgPpefab1 = AssetBundleLoader.Load<GameObject>("pfb_BuildingDetailBg");
        var objBg1 = UnityEngine.Object.Instantiate(bgPpefab1, _BuildingManager.Instance.DetailNameBgRoot);
        objBg1.transform.rotation = Quaternion.Euler(new Vector3(35, -35, 0));
        buildingDetail = new _BuildingDetail(obj1.transform, objBg1.transform);
        buildingDetail.UpdateUI(BuildingType);
        _buildingDetail = buildingDetail;

        var box1 = transform.GetComponent<MeshRenderer>();
        if (box1 != null)
        {
            float posy = box1.bounds.size.y / 2;
            obj1.transform.localPosition = new Vector3(0, posy, 0);
            objBg1.transform.localPosition = new Vector3(0, posy, 0);
        }
        var localScale1 = Vector3.one;
        var rootScale1 = Root.transform.lossyScale;
        var scale1 = 1 / rootScale1.x;
        localScale1.x = scale1;
        localScale1.y = scale1;
        localScale1.z = scale1;
        obj1.transform.localScale = localScale1 * 0.09f;
        objBg1.transform.localScale = localScale1 * 0.09f;
        obj1.transform.position = Root.transform.position;
        objBg1.transform.position = Root.transform.position;
        buildingDetail.DoNameTweenStart();
    }

    private void RemoveLockIcon()
    {
        if (_buildingLock != null)
        {
            // The badge is destroyed rather than hidden, so ShowLockIcon loads and rebuilds it if
            // the level returns to 0.
            UnityEngine.Object.Destroy(_buildingLock.transform.gameObject);
            _buildingLock = null;
        }
    }

    private void RemoveDetailNameIcon()
    {
        // _buildingUiRoot is cached only by ShowDetailNameIcon, so before that nothing is restored
        // here.
        if (_buildingUiRoot != null)
        {
            for (int i = 0, count = _buildingUiRoot.transform.childCount; i < count; ++i)
            {
                var child = _buildingUiRoot.transform.GetChild(i);
                if (child.name != "DetailNameRoot" && child.name != "DetailNameBgRoot")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }

        if (_buildingLock != null)
        {
            _buildingLock.transform.gameObject.SetActive(true);
        }

        // Only an instance that holds its own detail plays the hide tween. Shared resource details
        // are not touched from here.
        if (_buildingDetail != null)
        {
            _buildingDetail.DoNameTweenEnd();
            return;
        }
    }

    public void UpdateLockIconByLv(int lv)
    {
        if (lv == 0)
        {
            ShowLockIcon();
        }
        else
        {
            RemoveLockIcon();
        }
    }

    /// <summary>
    /// Returns the cached tip and creates it only when createIfNot is true. With false and no tip
    /// yet, it returns null.
    /// </summary>
    public GameObject GetTipIcon(bool createIfNot = false)
    {
        if (_tipUI == null)
        {
            if (createIfNot)
            {
                var prefab = AssetBundleLoader.Load<GameObject>("pfb_BuildingTip");
                _tipUI = UnityEngine.Object.Instantiate(prefab, _BuildingManager.Instance.TipRoot);
                Transform tipRt = _tipUI.transform;
                // Placed at _tipsPos from Start, so the tip must be created after Start has run to
                // get the collider-based position.
                tipRt.position = _tipsPos;

                Transform btnRt = _tipUI.transform.GetChild(0);
                string sprite = string.Empty;
                // TryGetValue leaves sprite null for unlisted types, so the prefab's sprite is
                // kept.
                TypeIconTable.TryGetValue(BuildingType, out sprite);
                if (!string.IsNullOrEmpty(sprite))
                {
                    btnRt.GetComponent<Image>().sprite = AssetBundleLoader.Load<Sprite>(sprite);
                }
                Button btn = btnRt.GetComponent<Button>();
                // The button calls OnClickTip without hiding the tip. After a harvest,
                // CheckProduceTip hides it when nothing finished is left.
                btn.onClick.AddListener(() => { OnClickTip(); });
            }
        }
        return _tipUI;
    }

    /// <summary>
    /// Never creates the tip. It returns false when the tip was never built or is inactive.
    /// </summary>
    public bool HasTipIcon()
    {
        var obj = GetTipIcon();
        if (obj == null || !obj.activeSelf)
        {
            return false;
        }

        return true;
    }

    private void ShowTipIcon()
    {
        var tip = GetTipIcon(true);
        tip.SetActive(true);
    }

    private void HideTipIcon()
    {
        var tip = GetTipIcon();
        if (tip != null)
        {
            tip.SetActive(false);
        }
    }

    /// <summary>
    /// Each branch keys on BuildingType. The produce branch needs _produceItemInfo to have been set
    /// by CheckProduceTip, because it reads id and pid before harvesting.
    /// </summary>
    private void OnClickTip(Action callback = null)
    {
        if (BuildingType == (int)BuildingTypeDefine.SHIP_FACTORY)
        {
            DialogManager.Show<_D_Mall>().OnShow(_MallTab);
            callback?.Invoke();
            return;
        }

        if(BuildingType == (int)BuildingTypeDefine.SHIPYARD)
        {
            DialogManager.Show<_D_Shipyard>().OnShow(1);
            return;
        }

        if (BuildingType == (int)BuildingTypeDefine.TECH_CENTER ||
            BuildingType == (int)BuildingTypeDefine.ROBOT_FACTORYA ||
            BuildingType == (int) BuildingTypeDefine.ROBOT_FACTORYB ||
            BuildingType == (int) BuildingTypeDefine.ROBOT_FACTORYC ||
            BuildingType == (int) BuildingTypeDefine.WORKSHOP)
        {
            ProduceTeamInfo produceInfo = Uinfo.Instance.Produce.GetProduceTeam(BuildingPos);

            // When BuildingType is 6, the finished entry's id is passed as the team id, otherwise
            // 0. pid is captured now because the reply clears _produceItemInfo.
            int teamId = BuildingType == 6 ? _produceItemInfo.id : 0;
            int pid = _produceItemInfo.pid;
            produceInfo.Harvest(teamId, delegate(P_Item[] items)
            {
                switch (BuildingType)
                {
                    case (int)BuildingTypeDefine.TECH_CENTER:
                        MessageManager.Show(Lang.Get("科技{0}研究成功"), Cfg.Tech.GetTechName(pid));
                        Game.Instance.AudioManager.PlaySound(AudioType.military, (int)SoundType.military_uplevel);
                        break;
                    case (int)BuildingTypeDefine.ROBOT_FACTORYA:
                    case (int)BuildingTypeDefine.ROBOT_FACTORYB:
                        // Robot factories report the count of the first returned item, so the
                        // reply is expected to carry at least one item.
                        MessageManager.Show(Lang.Get("士兵*{0}招募成功"), GLobal.NumFormat(items[0].count));
                        Game.Instance.AudioManager.PlaySound(AudioType.military, (int)SoundType.military_uplevel);
                        break;
                    case (int)BuildingTypeDefine.ROBOT_FACTORYC:
                        MessageManager.Show(Lang.Get("士兵*{0}招募成功"), GLobal.NumFormat(items[0].count));
                        Game.Instance.AudioManager.PlaySound(AudioType.military, (int)SoundType.military_uplevel);
                        break;
                    case (int)BuildingTypeDefine.WORKSHOP:
                        foreach (var item in items)
                        {
                            MessageManager.Show(Lang.Get("{0}*{1}制造成功"), Cfg.Item.GetItemName(item.id), item.count);
                        } 
                            // Only the workshop refreshes its produce team after harvesting.
                            produceInfo.Refresh();
                        break;
                }
                // After any harvest reply the cache is cleared and the tip is rechecked, which
                // shows it again if another finished entry exists.
                _produceItemInfo = null;
                CheckProduceTip();
                callback?.Invoke();
            });
        }
    }

    private void CheckShipFactoryTip()
    {
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            HideTipIcon();
            return;
        }
            
        ShipShopInfo shipShop = Uinfo.Instance.ShipShop;
        // Ship shop availability is checked first and selects the ship factory tab. The daily
        // reward tab comes next, and with neither the tip hides. _MallTab records which tab the
        // tip opens.
        if (shipShop.IsLowerAvailable() || shipShop.IsSeniorAvailable())
        {
            _MallTab = _D_Mall.Id_ShipFactory;
            ShowTipIcon();
            return;
        }

        if (Uinfo.Instance.DailyReward.IsAvaliable())
        {
            _MallTab = _D_Mall.Id_DailyReward;
            ShowTipIcon();
            return;
        }

        HideTipIcon();
    }

    private void CheckShipShipyardTip()
    {
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            HideTipIcon();
            return;
        }

        int refreshTime = Uinfo.Instance.ShipYard.refreshTime;
        // The tip shows only when refreshTime is 0 or less and there are fewer copy ships than the
        // configured maximum. For example, with a maximum of 5 and 5 copies, it hides.
        if(refreshTime > 0 || Uinfo.Instance.ShipYard.CopyShips.Count >= Cfg.ShipYard.GetShipMonstMax())
        {
            HideTipIcon();
            return;
        }

        ShowTipIcon();
    }

    private void CheckProduceTip()
    {
        if (!Uinfo.Instance.Building.IsBuildingActive(BuildingPos))
        {
            HideTipIcon();
            return;
        }

        ProduceTeamInfo produceInfo = Uinfo.Instance.Produce.GetProduceTeam(BuildingPos);
        // The finished entry is cached for OnClickTip. A null result means there is nothing to
        // harvest, and the tip hides.
        _produceItemInfo = produceInfo.GetFinishedTeam();
        if (_produceItemInfo != null)
        {
            ShowTipIcon();
            return;
        }

        HideTipIcon();
    }

    /// <summary>
    /// Called once from Start. The ship factory and produce branches each run an initial check so
    /// the tip reflects current state.
    /// </summary>
    private void InitTipListeners()
    {
        switch (BuildingType)
        {
            case (int)BuildingTypeDefine.SHIP_FACTORY:
                {
                    EventCenter.Instance.ShipShopUpdate.AddListener(CheckShipFactoryTip);
                    EventCenter.Instance.UpdateLeftTimes.AddListener(CheckShipFactoryTip);
                    CheckShipFactoryTip();
                    EventCenter.Instance.OnBuildingActive.AddListener(buildingPos =>
                    {
                        // OnBuildingActive carries a position, which is compared here with the
                        // SHIP_FACTORY constant.
                        if (buildingPos == (int)BuildingTypeDefine.SHIP_FACTORY)
                        {
                            CheckShipFactoryTip();
                        }
                    });
                    break;
                }
            case (int)BuildingTypeDefine.SHIPYARD:
                {
                    ShipYardInfo shipYardInfo = Uinfo.Instance.ShipYard;
                    // After each defend-fleet refresh reply, a per-second handler that rechecks
                    // the shipyard tip is added to TimeManager.
                    shipYardInfo.RefreshDefendFleet(param =>
                    {
                        TimeManager.Instance.TimePassSecond += ts =>
                        {
                            CheckShipShipyardTip();
                        };
                    });
                    EventCenter.Instance.NewMail.AddListener(mail =>
                    {
                        // Only mails with mtype 220 or 230 trigger a fleet refresh, and its null
                        // callback adds no timer.
                        if(mail.mtype != 220 && mail.mtype != 230)
                        {
                            return;
                        }
                        Uinfo.Instance.ShipYard.RefreshDefendFleet(null);
                    });
                    break;
                }
            case (int)BuildingTypeDefine.TECH_CENTER:
            case (int)BuildingTypeDefine.ROBOT_FACTORYA:
            case (int)BuildingTypeDefine.ROBOT_FACTORYB:
            case (int)BuildingTypeDefine.ROBOT_FACTORYC:
            case (int)BuildingTypeDefine.WORKSHOP:
                {
                    EventCenter.Instance.ProduceFinish.AddListener((type, item) =>
                    {
                        // Only ProduceType values up to 3 recheck the tip. The event fires for
                        // every building, and CheckProduceTip reads this building's own team.
                        if ((int)type <= 3)
                        {
                            CheckProduceTip();
                        }
                    });
                    EventCenter.Instance.Harvest.AddListener((type, item) =>
                    {
                        if ((int)type <= 3)
                        {
                            CheckProduceTip();
                        }
                    });
                    CheckProduceTip();
                    break;
                }
        }
    }

    public _resTipIcon GetResTipIcon(int type, bool createIfNot = false)
    {
        // Only types 3 and below have a resource tip; all others get null.
        if (BuildingType > 3)
            return null;

        if (_resTipUI == null)
        {
            if (createIfNot)
            {
                // The prefab name ends with the type passed in, so type 2 loads
                // pfb_BuildingResTip2.
                var prefab = AssetBundleLoader.Load<GameObject>("pfb_BuildingResTip" + type);
                var obj = UnityEngine.Object.Instantiate(prefab, _BuildingManager.Instance.ResTipRoot);
                Transform rt = obj.transform;
                rt.position = _tipsPos;
                _resTipUI = new _resTipIcon(rt);
                _resTipUI.SetCallback(() =>
                {
                    _BuildingManager.Instance.OpenBuilding(10, 1); //建筑帮助默认军事院校
                });

                // The tip is also handed to BuildingUi so the UI side can reach it.
                BuildingUi.resTip = _resTipUI;
            }
        }

        return _resTipUI;
    }

    public void ShowResTipIcon(ResTipIconType iconid)
    {
        // Players below ulevel 30 never see a resource tip, and the object is not created for
        // them.
        if (Uinfo.Instance.Player.Info.ulevel < 30)
        {
            return;
        }

        var tip = GetResTipIcon(BuildingType, true);
        tip.Show(iconid);
        tip.transform.gameObject.SetActive(true);
    }

    public void HideResTipIcon(bool active = false)
    {
        // Both this method and ResumeResTipIcon fetch with createIfNot false, so hiding or
        // resuming never creates the tip.
        var tip = GetResTipIcon(BuildingPos);
        if (tip != null)
        {
            tip.Hide(active);
        }
    }

    public void ResumeResTipIcon()
    {
        var tip = GetResTipIcon(BuildingPos);
        tip?.Resume();
    }

    private void ShowUnderBuildEffect()
    {
        if (_upgradeEffect == null)
        {
            return;
        }

        _upgradeEffect.gameObject.SetActive(true);

        // SE美术资源有问题，需要每次new一次
        if (_upgradeEffect.childCount == 0)
        {
            // The effect prefab is instantiated only when the node has no children yet, then reset
            // to the node's local origin, scale and rotation.
            var obj = AssetBundleLoader.LoadInstance<GameObject>("PFB_City_upgrade");
            obj.transform.SetParent(_upgradeEffect);
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.transform.localRotation = Quaternion.identity;
        }

        // Every particle system under the node is restarted, including ones already playing.
        foreach (var p in _upgradeEffect.GetComponentsInChildren<ParticleSystem>())
        {
            p.Play();
        }
        _tsEffect = Time.time;
    }

    /// <summary>
    /// The tip is hidden before the harvest starts. With no active tip, the callback runs straight
    /// away.
    /// </summary>
    public void ClickTipIfExist(Action callback = null)
    {
        if (HasTipIcon())
        {
            HideTipIcon();
            OnClickTip(callback);
        }
        else
        {
            callback?.Invoke();
        }
    }

    /// <summary>
    /// When the effect node is still active but no construction is running at this position, its
    /// particles are stopped without deactivating the node.
    /// </summary>
    private void OnEnable()
    {
        if (_upgradeEffect == null)
            return;
        if (!_upgradeEffect.gameObject.activeSelf)
            return;
        if (!Uinfo.Instance.BuildingTeam.IsConstructing(BuildingPos))
        {
            foreach (var p in _upgradeEffect.GetComponentsInChildren<ParticleSystem>())
                p.Stop();
        }
    }


    private void HideUnderBuildEffect()
    {
        if (_upgradeEffect == null)
        {
            return;
        }

        foreach (var p in _upgradeEffect.GetComponentsInChildren<ParticleSystem>())
        {
            p.Stop();
        }

        // Deactivation waits 10 seconds and is skipped if ShowUnderBuildEffect ran in the
        // meantime. For example, a hide at t=100 followed by a tick at t=105 sets _tsEffect to
        // 105, so at t=110 the check 110 < 115 returns early. It is also skipped while
        // construction is still running.
        _Scheduler.Instance.PerformWithDelay(10, () =>
        {
            if (Time.time < _tsEffect + 10)
            {
                return;
            }
            if (Uinfo.Instance.BuildingTeam.IsConstructing(BuildingPos))
            {
                return;
            }
            _upgradeEffect.gameObject.SetActive(false);
        });
    }
    #endregion

}
