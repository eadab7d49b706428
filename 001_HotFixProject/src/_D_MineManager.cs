/*
 * Full-screen dialog listing mining fleets: one row per mine ship record, followed by locked
 * placeholder rows up to the slot maximum. Ship refresh and slot unlock events rebuild the list,
 * but only while this dialog is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class _D_MineManager : Dialog
{
    private Text _textTitleTip;
    private ListView _listShip;

    protected override void InitRef()
    {
        _textTitleTip = UguiExtension.Find<Text>(this.transform, "Text/Text", true);
        _listShip = ListView.Create<_MineFleetItem>(this.transform.Find("Main"));
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        helpType = HelpType.StarMeeting;
        EventCenter.Instance.MineShipRefresh.AddListener((pos) =>
        {
            if (DialogManager.IsDialogShown("_D_MineManager"))
                this.RefreshList();
        });

        EventCenter.Instance.MineSlotUnlock.AddListener(() =>
        {
            if (DialogManager.IsDialogShown("_D_MineManager"))
                this.RefreshList();
        });
    }

    public void OnShow()
    {
        // Map steps below 50 get the tip that the star domain must be entered first; from 50 up,
        // the deployment tip is shown.
        if (WorldUtils.Inst.GetMapStep() < 50)
            this._textTitleTip.text = Lang.Get("进入星域才可占领资源矿");
        else
            this._textTitleTip.text = Lang.Get("在星矿局部署的战舰可在宇宙对资源矿进行占领");
        this.RefreshList();
    }

    private void RefreshList()
    {
        this._listShip.Clear();
        List<P_MineShip> minshipList = Uinfo.Instance.StarMeeting.MineShips;
        int listLength = minshipList.Count;
        for (int i = 0; i < listLength; i++)
        {
            _MineFleetItem item = this._listShip.AddItem<_MineFleetItem>();
            P_MineShip currentMine = minshipList[i];
            // A ship_id of 0 marks an empty slot, which is drawn as free rather than occupied.
            if (currentMine.ship_id != 0)
                item.Refresh(currentMine);
            else
                item.RefreshFree(currentMine);
        }
        // Adds locked rows numbered from 1. For example, current 2 and max 4 add locked slots 3
        // and 4; nothing is added when current already equals max.
        for (int i = Uinfo.Instance.StarMeeting.CurrentMineSlotCount; i < Uinfo.Instance.StarMeeting.MaxMineSlotCount; i++)
        {
            if (i < Uinfo.Instance.StarMeeting.MaxMineSlotCount)
                this._listShip.AddItem<_MineFleetItem>().RefreshLock(i + 1);
        }
    }
}
