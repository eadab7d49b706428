/*
 * Runs the city base scene through the GameScene lifecycle hooks. OnCreate instantiates the menu
 * prefabs, collects the objects SetVisible toggles, wires touch input, and creates the building
 * manager and block-unlock helper; OnStart then starts those, so it depends on OnCreate having
 * run. Update ticks the move helper and block unlock every frame. A touch held for
 * ShowNameWaitTime broadcasts that building detail names should show; releasing the touch or
 * hiding the scene cancels the wait and broadcasts a hide only if a show was sent.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 基地场景
/// </summary>
public class GameSceneCity : GameScene
{

    [Tooltip("切换场景时隐藏的对象")]
    readonly List<GameObject> _hidenGameObjects = new List<GameObject>(8);
    
    _CityTouchMove _cityTouchMove;
    _CityMenu _cityMenu;
    _CityOutline _cityOutline;
    GameObject _scene;
    /// <summary>
    /// Finds the Scene child on first use and caches it for the switch-in and switch-out hooks.
    /// </summary>
    GameObject scene
    {
        get
        {
            if (_scene == null)
            {
                _scene = Find("Scene");
            }
            return _scene;
        }
    }
    bool detailNameShowed = false;
    readonly float ShowNameWaitTime = 0.2f;
    Coroutine _showBuildingNameCrotutine;
    _BlockUnlock _blockUnlock;

    /// <summary>
    /// Stops a pending show-name wait and sends the hide broadcast only after a show was sent, so
    /// the true and false broadcasts stay paired.
    /// </summary>
    void ClearBuildingName()
    {
        if (_showBuildingNameCrotutine != null)
        {
            _Scheduler.Instance.StopCoroutine(_showBuildingNameCrotutine);
            _showBuildingNameCrotutine = null;
        }
        if (detailNameShowed)
        {
            detailNameShowed = false;
            EventCenter.Instance.UpdateBuildingDetailName.Broadcast(false);
        }
    }

    public override void OnHide()
    {
        ClearBuildingName();
    }

    public override void Update()
    {
        _CityMoveHelper.Instance.Update();
        _blockUnlock.Update();

    }

    /// <summary>
    /// Toggles only the objects gathered by InitHiddenObjs plus the guide ship; the Scene root is
    /// left to OnSwitchIn and OnSwitchOut.
    /// </summary>
    public override void SetVisible(bool isVisible)
    {
        foreach (var go in _hidenGameObjects)
        {
            go.SetActive(isVisible);
        }
        _CityGuideShip.SetVisible(isVisible);
    }

    public override string Name
    {
        get
        {
            return "City";
        }
    }

    public override void OnStart()
    {
        // Shows the base rebuild dialog when rewards are pending.
        if( Uinfo.Instance.BaseRebuild.RewardList.Count > 0 )
        {
            DialogManager.Show<_D_BaseRebuild>().OnShow();
        }

        _BuildingManager.Instance.Start();
        _blockUnlock.Start();
        _cityMenu.Start();
        _cityOutline.Start();

        // The activity entry is added under UI only if that activity is running when the scene
        // starts.
        if (ActivityManager.Instance.IsActDuration(Act.LuckyRoll))
        {
            GameObject actEntry = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("pfb_Act2007_Entry"), Find("UI").transform);
            actEntry.AddBehaviour<_Act_2007Entry>();
        }
    }

    /// <summary>
    /// InitBuildings creates _blockUnlock, which OnStart and Update use.
    /// </summary>
    public override void OnCreate()
    {
        InitMenus();
        InitHiddenObjs();
        InitTouchMove();
        InitBuildings();
    }

    void InitMenus()
    {
        var ui = Find("UI").transform;

        var go = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("pfb_CityMainMenu"), ui);
        _cityMenu = go.AddBehaviour<_CityMenu>();

        var go2 = GameObject.Instantiate(AssetBundleLoader.Load<GameObject>("pfb_CityOutline"),ui);
        var cv = go2.GetComponent<Canvas>();
        // The outline canvas renders with the menu camera from the loading scene.
        cv.worldCamera = GameSceneLoading.Instance._menuCamera;
        _cityOutline = go2.AddBehaviour<_CityOutline>();
    }


    void InitBuildings()
    {
        _BuildingManager.CreateInstance(transform);
        _blockUnlock = new _BlockUnlock(transform);

        var factory = Find("Scene/Ground/Ground_main/ShipYard_mesh");
        factory.AddBehaviour<ShipFactoryChangeMaterial>();
    }

    void InitHiddenObjs()
    {
        // 需要隐藏的默认场景对象
        var scripts = Find<Transform>("Scripts").gameObject;
        _hidenGameObjects.Add(scripts);
        
        var cameraRoot = Find<Transform>("CameraRoot/MainCamera").gameObject;
        _hidenGameObjects.Add(cameraRoot);

        var ui = Find<Transform>("UI").gameObject;
        _hidenGameObjects.Add(ui);

        var shipAction = Find<Transform>("ShipAction").gameObject;
        _hidenGameObjects.Add(shipAction);

        var meteorite = Find("Scene/Meteorite");
        _hidenGameObjects.Add(meteorite);

        var earth = Find("Scene/PFB_city_earth");
        _hidenGameObjects.Add(earth);
    }

    void InitTouchMove()
    {
        _cityTouchMove = Find<_CityTouchMove>("Scripts");
        // Each touch down starts a fresh timed wait; if the touch is released within
        // ShowNameWaitTime, the touch-up handler stops the wait before it fires.
        _cityTouchMove.OnTouchDown = () =>
        {
            _showBuildingNameCrotutine = _Scheduler.Instance.StartCoroutine(WaitForShowName());
        };
        _cityTouchMove.OnTouchUp = ClearBuildingName;
        var camera = Find<Camera>("CameraRoot/MainCamera");
        _CityMoveHelper.CreateInstance(camera);
    }

    IEnumerator WaitForShowName()
    {
        yield return new WaitForSeconds(ShowNameWaitTime);
        detailNameShowed = true;
        EventCenter.Instance.UpdateBuildingDetailName.Broadcast(true);
    }

    public override void OnShow()
    {
    }

    public override void OnSwitchIn()
    {
        scene.SetActive(true);
    }

    public override void OnSwitchOut()
    {
        scene.SetActive(false);
    }

    public override void OnFirstShow()
    {
    }

    public override void OnDestroy()
    {
        _CityMoveHelper.Instance.OnDestroy();
        _BuildingManager.Instance.OnDestroy();
    }
}
