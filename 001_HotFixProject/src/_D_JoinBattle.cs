/*
 * A blurred, non-fullscreen dialog whose content is driven by a _PlanetWar_mod built in InitRef;
 * OnShow passes the world unit info on to that module.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class _D_JoinBattle : Dialog
{
    private _PlanetWar_mod _warMod;
    protected override void InitRef()
    {
        this.BtnClose = this.FindButton("Main/BtnClose");
        _warMod = new _PlanetWar_mod();
        _warMod.Init(this, UI);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

	public override bool NeedBlurBackground(){
        return true;
    }

    protected override void OnCreate()
    {
    }

    public void OnShow(P_WorldUnitInfo _info)
    {
        _warMod.SetPlanetInfo(_info);
    }
}
