/*
 * Sets up and drives the world scene. OnCreate readies the world object pool, initialises the
 * fleet control, builds a _World from objects found by name and records the two roots to hide.
 * OnStart then runs the controller's Awake and Start and sets up report events, so it relies on
 * OnCreate having run. SetVisible switches the recorded roots on or off together.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameSceneWorld : GameScene
{
    #region Variables
    [Tooltip("切换场景时隐藏的对象")]
    private readonly List<GameObject> _hidenGameObjects = new List<GameObject>();
    private _World _worldController;
    #endregion

    #region interface implement methods

    public override void OnHide()
    {
    }

    public override string Name
    {
        get
        {
            return "World";
        }
    }

    public override void OnStart()
    {
        // Awake waits until OnStart, after OnCreate has given the controller its objects.
        _worldController.Awake();
        _worldController.Start();
        TO_Report.Inst.InitEvent();
    }

    public override void OnCreate()
    {
        WorldObjPool.Inst.Init(this.Find<Transform>("ObjPool"),this.Find<Transform>("ObjPool_active"));
        WorldObjPool.Inst.Ready();

        _WorldFleetControl.Inst.Init(this.Find<ObjectGroup>("WorldWithoutCamera"), this.Find<Transform>("ObjPool"));

        _worldController = new _World();
        _worldController.InitObjectGourp(this.Find<Transform>("_WorldController"), this.Find<ObjectGroup>("WorldWithoutCamera"), this.Find<ObjectGroup>("CameraRoot"));

        InitHiddenObjs();
    }

    public override void OnShow()
    {
    }

    #endregion

    #region private methods

    /// <summary>
    /// Only CameraRoot and WorldWithoutCamera are recorded, so SetVisible touches just these two
    /// roots.
    /// </summary>
    private void InitHiddenObjs()
    {
        GameObject hiddenObj = Find("CameraRoot").gameObject;
        _hidenGameObjects.Add(hiddenObj);
        hiddenObj = Find("WorldWithoutCamera").gameObject;
        _hidenGameObjects.Add(hiddenObj);
    }

    public override void SetVisible(bool isVisible)
    {
        foreach(var hiddenObj in _hidenGameObjects)
        {
            hiddenObj.SetActive(isVisible);
        }
    }

    #endregion
}
