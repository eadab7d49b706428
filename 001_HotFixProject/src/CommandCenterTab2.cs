using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Command center tab "collect tax": stored collections (one more per hour up to
/// ResInfo.MaxTaxCount), the time to the next one and the collect button; the banner shows the
/// resource robot (hired time left and its bonus) with the button to hire or change it.
/// </summary>
public class CommandCenterTab2 : TabViewBase
{
    private Text _textCount;
    private Text _textNext;
    private Button _btnCollect;
    private CommandCenterRobotBanner _banner;

    public override void Awake()
    {
        _textCount = transform.FindText("Tax/TextCount", true);
        _textNext = transform.FindText("Tax/TextTime", true);
        _btnCollect = transform.FindButton("Tax/BtnCollect", true);
        _banner = new CommandCenterRobotBanner(transform, () => Uinfo.Instance.Talent.GetResInfo(), CONST_FUNC_OPEN.RES_TALENT, JumpType.ResRobot, "征收机器人", "启用后可增加资源产量",
            data => string.Format(Lang.Get("资源产量提高{0}%"), data.buff / 100));
    }

    public override void OnCreate()
    {
        _btnCollect.onClick.SetListener(() =>
        {
            if (Uinfo.Instance.Res.TaxInfo.free_count <= 0)
            {
                MessageManager.Show(Lang.Get("暂无可征收次数"));
                return;
            }
            Uinfo.Instance.Res.Harvest(data =>
            {
                MessageManager.ShowRewards(data.get_res);
                RefreshTax();
            });
        });
        _banner.OnCreate();
        EventCenter.Instance.UpdateTaxInfo.AddListener(() =>
        {
            if (gameObject && gameObject.activeInHierarchy) RefreshTax();
        });
        TimeManager.Instance.TimePassSecond += ts =>
        {
            if (gameObject && gameObject.activeInHierarchy) RefreshTime(ts);
        };
    }

    public override void OnShow()
    {
        RefreshTax();
        // The buff dialog calls OnShow after a hire to redraw the robot banner.
        Uinfo.Instance.Talent.RefreshInfo(_banner.Refresh);
    }

    private void RefreshTax()
    {
        P_Tax tax = Uinfo.Instance.Res.TaxInfo;
        _textCount.text = string.Format(Lang.Get("可征收次数: {0}/{1}"), tax.free_count, Uinfo.Instance.Res.MaxTaxCount);
        _btnCollect.interactable = tax.free_count > 0;
        RefreshTime(TimeManager.ServerTimestamp);
    }

    private void RefreshTime(long now)
    {
        P_Tax tax = Uinfo.Instance.Res.TaxInfo;
        if (tax.free_count >= Uinfo.Instance.Res.MaxTaxCount)
        {
            _textNext.text = Lang.Get("征收次数已满");
        }
        else
        {
            _textNext.text = Lang.Get("下次征收") + " " + GLobal.TimeFormat((float)System.Math.Max(0, tax.last_ts + 3600 - now), false, true);
        }
        _banner.RefreshTime(now);
    }
}
