/*
 * Hosts the galaxy scene: OnCreate builds a _Galaxy from two named ObjectGroups and runs its
 * Awake, and OnStart runs its Start, so OnCreate must come first.
 */
using UnityEngine;

public class GameSceneGalaxy : GameScene
{
    private _Galaxy _galaxyControl;

    public override void OnHide()
    {
    }

    public override string Name
    {
        get { return "Galaxy"; }
    }

    public override void OnStart()
    {
        _galaxyControl.Start();
    }

    public override void OnCreate()
    {
        _galaxyControl = new _Galaxy();
        _galaxyControl.Init(this.Find<ObjectGroup>("PFB_StarMap"),this.Find<ObjectGroup>("Star_map"));
        _galaxyControl.Awake();
    }

    public override void OnShow()
    {
    }
}
