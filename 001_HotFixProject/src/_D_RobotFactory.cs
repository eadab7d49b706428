/*
 * Runs a full-screen building dialog with one registered tab. OnCreate attaches the tab behaviour
 * to Tab_2 and registers it with its button, subscribes ShowTip to player level-up, and wires the
 * two quick-get buttons. OnShow stores the building type and switches to the requested tab, or tab
 * 1 by default. It then shows either the add-time button or its locked twin according to the
 * player's level, shows either the quick-get button or its locked twin according to a VIP shop
 * function state, and refreshes the tip. OnShow must run before the tab is shown, because
 * SwitchTab passes the stored building type to the tab.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


public class _D_RobotFactory : BuildingDialog
{
    #region UI_AUTO

    private Button _btnTab2;
    private _RobotFactoryTab3 _tab2;

    private Button _robotQuickGet;
    private Button _robotQuickGetLock;

    private GameObject _btnAddTimeClose;

    private Button _btnAddTime;

    #endregion

    public GameObject _tip;

    #region Default

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void InitRef()
    {
        _btnTab2 = UI.Button("Btn_Tab2");
        _btnAddTimeClose = transform.Find("CloseBtn/Button_02Free").gameObject;
        _btnAddTime = UguiExtension.Find<Button>(transform, "CloseBtn/ButtonAddTime", true);
        _tip = UguiExtension.Find<Image>(transform, "CloseBtn/ButtonAddTime/ImageTip", true).gameObject;
        _robotQuickGet = UguiExtension.Find<Button>(transform, "CloseBtn/Button_01", true);
        _robotQuickGetLock = UguiExtension.Find<Button>(transform, "CloseBtn/Button_01Free", true);
    }


    /// <summary>
    /// Set only by OnShow and returned by GetBuildingType, so any read before the first OnShow sees
    /// 0.
    /// </summary>
    int BuildingType;
    protected override void OnCreate()
    {
        base.OnCreate();
        _tab2 = UI.Transform("Tab_2").gameObject.AddBehaviour<_RobotFactoryTab3>();
        RegisterTab(_tab2, _btnTab2);
        helpType = HelpType.Camp;
        // Re-evaluating the tip on every level-up lets it appear while the dialog stays open.
        EventCenter.Instance.PlayerLvUp.AddListener(ShowTip);
        InitButton();
    }

    public void InitButton() {
        _robotQuickGetLock.onClick.AddListener(() =>
        {
            cfg_vip_shop data = Cfg.VipShop.GetData(72);
            // The condition is split on '|' and its second field is parsed as the required level,
            // so a value such as "a|5" gives 5; the format must have at least two fields holding
            // an integer in the second.
            int lv = int.Parse(data.condition.Split('|')[1]);
            Alert.Ok(string.Format(Lang.Get("开启功能需要在商店购买士兵强征礼包，商店店娘亲密度{0}级会出售该礼包"), lv));
        });
        _robotQuickGet.onClick.AddListener(() => {
            DialogManager.Show<_D_Mall>().OnShow(_D_Mall.Id_Shop, 301);
            // The mall is opened first, then this dialog closes, so the user lands in the shop.
            Close();
        });
    }

    #endregion

    public override int GetBuildingType()
    {
        return BuildingType;
    }

    public void OnShow(int buildingType, int tabIndex = -1, int spare = 0)
    {
        BuildingType = buildingType;
        UpdateBuildingTitleLv();

        // -1 means the caller named no tab, which falls back to tab 1.
        if (tabIndex != -1)
        {
            SwitchTab(tabIndex);
        }
        else
        {
            SwitchTab(1);
        }

        // 这里的解锁等级应该是建造等级1的解锁等级，还有就是需要使用显示加速等级，不是可不可以使用加速等级
        if (Uinfo.Instance.Player.Info.ulevel < Cfg.RobotFactoryUpgrade.GetData(1).ulv)
        {
            // Below the unlock level, the inert placeholder replaces the real add-time button.
            _btnAddTimeClose.SetActive(true);
            _btnAddTime.gameObject.SetActive(false);
        }
        else
        {
            _btnAddTimeClose.SetActive(false);
            _btnAddTime.gameObject.SetActive(true);
            // The lambda reads the BuildingType field at click time, so it uses the type from the
            // latest OnShow.
            _btnAddTime.onClick.SetListener(() =>
            {
                DialogManager.Show<_D_BarracksBuff>().OnShow(BuildingType);
            });
        }

        if (Uinfo.Instance.VipShop.IsFuncStart(21))
        {
            // Exactly one of the quick-get button and its locked twin is active after this branch.
            _robotQuickGet.gameObject.SetActive(true);
            _robotQuickGetLock.gameObject.SetActive(false);
        }
        else {
            _robotQuickGet.gameObject.SetActive(false);
            _robotQuickGetLock.gameObject.SetActive(true);
        }

        ShowTip();
        EndOnShow();
    }

    public override void SwitchTab(int tabIndex)
    {
        // Tab 1 needs the building type, so it is switched through TabHelper and cast to the tab
        // class; every other index uses the base behaviour.
        if (tabIndex == 1)
        {
            var tab = TabHelper.SwitchTab(tabIndex) as _RobotFactoryTab3;
            tab.OnShow(GetBuildingType());
        }
        else
        {
            base.SwitchTab(tabIndex);
        }
    }

    public void ShowTip() {
        int lv = Uinfo.Instance.Player.Info.ulevel;
        int time_lv = Uinfo.Instance.Produce.Soldier1.barr_time_lv;
        // The tip shows once the player level reaches the level that config gives for the current
        // barracks time level; for example, if GetTipLv returns 20, level 20 shows it and level 19
        // hides it.
        if (lv >= Cfg.RobotFactoryUpgrade.GetTipLv(time_lv))
        {
            _tip.SetActive(true);
        }
        else {
            _tip.SetActive(false);
        }
    }

    public void OnTeamIncreased()
    {
        // Forwards to the tab created in OnCreate, so this must not be called before OnCreate.
        _tab2.OnTeamIncreased();
    }
}
