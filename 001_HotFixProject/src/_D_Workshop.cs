/*
 * Runs the full-screen workshop dialog for the material factory, adding two tabs beside the base
 * dialog's tab at index 0. OnShow chooses the tab to open. With no request it opens tab 0 only
 * while the factory is constructing and no production team is busy, and otherwise the production
 * tab. Explicit indexes 0 and 1 pick those tabs, and anything else picks the item tab. The
 * overridden SwitchTab routes indexes 1 and 2 through TabHelper and calls the tab's own OnShow
 * with the factory type.
 */
using UnityEngine;
using UnityEngine.UI;

public class _D_Workshop : BuildingDialog
{

    private Button _btnTab3;
    private Button _btnTab4;

    private _WorkshopTab3 _tab3;
    /// <summary>
    /// Public so the blueprint selection dialog can refresh this tab after it fills a pre-booked
    /// slot.
    /// </summary>
    public _WorkshopTab4 _tab4;

    protected override void InitRef()
    {
        _btnTab3 = UI.Button("Btn_Tab2");
        _btnTab4 = UI.Button("Btn_Tab3");
        _tab3 = UI.Transform("Tab_2").gameObject.AddBehaviour<_WorkshopTab3>();
        _tab4 = UI.Transform("Tab_3").gameObject.AddBehaviour<_WorkshopTab4>();
    }

    public override bool IsFullScreen()
    {
        return true;
    }

    protected override void OnCreate()
    {
        base.OnCreate();

        // SwitchTab casts index 1 to _WorkshopTab3 and index 2 to _WorkshopTab4, so these tabs
        // must end up at those indexes.
        RegisterTab(_tab3, _btnTab3);
        RegisterTab(_tab4, _btnTab4);

        UpdateBuildingTitleLv();

        helpType = HelpType.MatFactory;
    }

    public override int GetBuildingType()
    {
        return (int)BuildingType.MatFactory;
    }

    // tab 代表几，例如生产，建造，还是铸币列表，是索引
    public void OnShow(int tab = -1)
    {
        // Checked on every show, so the item-list tab button appears as soon as that function
        // opens.
        _btnTab4.gameObject.SetActive(Uinfo.Instance.VipShop.IsFuncStart((int)OpenFunc.ItemList));
        if (tab == -1)
        {
            // Both conditions are needed for tab 0; a busy team or a finished construction leads
            // to the production tab.
            if (Uinfo.Instance.BuildingTeam.IsConstructing((int)BuildingType.MatFactory) &&
                 Uinfo.Instance.Produce.Mat.GetBusyTeamNum() <= 0)
            {
                // 显示默认页面1
                SwitchTab(0);
            }
            else
            {
                // 显示默认页面2
                SwitchTab(1);
                _tab3.OnShow((int)BuildingType.MatFactory);
            }
        }
        else
        {
            // 若为建造界面，则按原方法打开显示默认页面1
            if (tab == 0)
            {
                SwitchTab(0);
            }
            // 若为生产界面，则按原方法打开显示默认页面2
            else if (tab == 1)
            {
                SwitchTab(1);
                _tab3.OnShow((int)BuildingType.MatFactory);
            }
            // 若为道具界面，则跳转到新打开的界面3并显示
            else
            {
                SwitchTab(2);
                _tab4.OnShow((int)BuildingType.MatFactory);
            }
        }
    }

    /// <summary>
    /// 处理传入切换页面的参数，跳转到不同界面
    /// </summary>
    /// <param name="tabIndex"></param>
    public override void SwitchTab(int tabIndex)
    {
        // 若为生产等待界面，则按建造页面操作
        if (tabIndex == 1)
        {
            // The tab TabHelper switched to is cast and shown with the factory type so its list
            // matches this building.
            _WorkshopTab3 dialog = TabHelper.SwitchTab(1) as _WorkshopTab3;
            dialog.OnShow((int)BuildingType.MatFactory);
        }
        // 若为道具列表界面，则执行建造页面操作并把新建界面打开
        else if (tabIndex == 2)
        {
            _WorkshopTab4 dialog = TabHelper.SwitchTab(2) as _WorkshopTab4;
            dialog.OnShow((int)BuildingType.MatFactory);
        }
        else
        {
            base.SwitchTab(tabIndex);
        }
    }

    /// <summary>
    /// Called by the expansion dialog after a queue is bought, so the production tab can take in
    /// the new team.
    /// </summary>
    public void OnTeamIncreased()
    {
        _tab3.OnTeamIncreased();
    }
}
