using UnityEngine;

/// <summary>
/// Command center tab of the research robot: its level, research speed-up and time left, with the
/// button to hire or change it (the buff dialog), as on the tech center's banner.
/// </summary>
public class CommandCenterTab3 : TabViewBase
{
    private CommandCenterRobotBanner _banner;

    public override void Awake()
    {
        _banner = new CommandCenterRobotBanner(transform, () => Uinfo.Instance.Talent.GetTechInfo(), CONST_FUNC_OPEN.TECH_TALENT, JumpType.TechRobot, "智能机器人", "启用后可加速科研进程",
            data => string.Format(Lang.Get("科技研究进度加快{0}小时"), data.buff / 3600));
    }

    public override void OnCreate()
    {
        _banner.OnCreate();
        TimeManager.Instance.TimePassSecond += ts =>
        {
            if (gameObject && gameObject.activeInHierarchy) _banner.RefreshTime(ts);
        };
    }

    public override void OnShow()
    {
        Uinfo.Instance.Talent.RefreshInfo(_banner.Refresh);
    }
}
