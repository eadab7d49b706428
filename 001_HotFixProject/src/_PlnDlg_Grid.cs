/*
 * Builds the action bar for a world-map grid tile popup. Init finds the buttons under the
 * "_infoMod" group and wires their click handlers once. Each SetFunction hides every button,
 * re-shows the ones that apply to this tile and player, and records them in _activeBtnList in the
 * order they were shown. SetButtonPosition then spaces that list evenly around x = 0. Clicks read
 * the current tile through GetPlanetInfo and end through CallClose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _PlnDlg_Grid : _PlanetPage
{
    /// <summary>
    /// Buttons shown in the current refresh, in the order SetButtonActive was called;
    /// SetButtonPosition lays them out from this list.
    /// </summary>
    private List<Transform> _activeBtnList = new List<Transform>();
    Button _btnWarpBase;
    Button _btnAttack;

    Button _btnAbandon;

    private void CleanUIInfo()
    {
        _btnWarpBase.gameObject.SetActive(false);
        _btnAttack.gameObject.SetActive(false);
        _btnAbandon.gameObject.SetActive(false);
        // Clearing here stops repeated SetFunction calls from piling up old entries, which would
        // widen and shift the layout.
        _activeBtnList.Clear();
    }

    public override void Init(GameObject obj,_D_Top_Star a)
    {
        base.Init(obj, a);
        JDDebug.Dump(obj.name,"_PlnDlg_Grid.init");
        _btnWarpBase = UI.Get<ObjectGroup>("_infoMod").Get<Button>("_btnWarpBase");
        _btnAbandon = UI.Get<ObjectGroup>("_infoMod").Get<Button>("_btnAbandon");
        _btnAttack = UI.Get<ObjectGroup>("_infoMod").Get<Button>("_btnAttack");
        // Listeners are added only here, not in SetFunction, so refreshing the page does not stack
        // duplicate handlers.
        SetButtonFunction();
    }

    void SetButtonActive(Button a)
    {
        a.gameObject.SetActive(true);
        _activeBtnList.Add(a.transform);
    }

    public override void SetFunction()
    {
        CleanUIInfo();
        // If the tile belongs to the player's own state, abandon appears only for uchief values
        // above None and up to Duty_Minister3; tiles of any other state get the attack button
        // instead.
        if (GetPlanetInfo().state == Uinfo.Instance.Player.Info.ustate)
        {
            if (Uinfo.Instance.Player.Info.uchief <= (int)Chief.Duty_Minister3 && Uinfo.Instance.Player.Info.uchief > (int)Chief.None) {
                SetButtonActive(_btnAbandon);
            }

        }
        else
        {
            SetButtonActive(_btnAttack);
            // The attack sprite shows as enabled only when a fleet is free, the controller's check
            // passes with false as its second argument, and the tile's protection timestamp is not
            // in the future.
            WorldUtils.SetAtkButtonSprite(_btnAttack, WorldFleetInfo.Inst.CheckFleetFree() && _World_CenterAreaGridsController.Inst.CheckEnableAttack(GetPlanetInfo().planet_id, false) && !(GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp));
        }

        // Warp is added last in every case, so it ends up leftmost.
        SetButtonActive(_btnWarpBase);
        SetButtonPosition();

    }
    private void SetButtonPosition()
    {
        for (int ix = 0; ix < _activeBtnList.Count; ix++)
        {
            // Offsets are 160 apart and centred on 0, with the first entry furthest right: with 2
            // buttons (2-1)*160/2 = 80, giving 80 and -80; with 3 buttons, 160, 0 and -160; a lone
            // button sits at 0.
            var posX = -160 * ix + (_activeBtnList.Count - 1) * 160 / 2;
            var tempPos = _activeBtnList[ix].localPosition;
            tempPos.x = posX;
            _activeBtnList[ix].localPosition = tempPos;
        }
    }

    private void CallClose()
    {
        WorldTrigger.Inst.SetQuitClick();
        Close();
    }
    private void SetButtonFunction()
    {
        _btnAttack.onClick.AddListener(() =>
        {
            // This check repeats at click time, because protection can end or start while the
            // popup is open.
            if (GetPlanetInfo().longProtectTime > TimeManager.ServerTimestamp)
            {
                Alert.Ok(Lang.Get("保护时间内不能攻打"));

            }
            else if (_World_CenterAreaGridsController.Inst.CheckEnableAttack(GetPlanetInfo().planet_id, true))
            {
                DialogManager.Show<_D_FleetAction_base>().OnShowAttackGrid(GetPlanetInfo());
                CallClose();
            }
        });

        _btnWarpBase.onClick.AddListener(() =>
        {
            Game.Instance.AudioManager.PlaySound(AudioType.UI, 5);
            // A positive land_type switches to the city scene without calling CallClose; otherwise
            // the base warps to this tile and the popup closes.
            if (GetPlanetInfo().land_type > 0)
            {
                _GameSceneManager.Instance.SwitchScene(SceneType.City.ToString());
            }
            else
            {
                WorldUtils.Inst.BaseWarp(GetPlanetInfo().planet_id);             
                CallClose();
            }
        });
        _btnAbandon.onClick.AddListener(() =>
        {
            var _D = Alert.YesNo(Lang.Get("确定放弃这个空间坐标吗"));
            _D.SetYesCallback(() =>
            {         
            // The server reply closes the page and shows the success message, but the confirm box
            // _D closes as soon as the request is sent.
            Rpc.Send<string>("giveUpCqrBlank", Json.ToJsonString(GetPlanetInfo().planet_id), (string data) =>
            {
                CallClose();
                MessageManager.Show(Lang.Get("放弃地块成功"));
            },true);
            _D.Close();
            });
        });
    }
}
