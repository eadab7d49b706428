using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Command center tab of the research robot: its level, research speed-up and time left, with the
/// button to hire or change it (the buff dialog), as on the tech center's banner.
/// </summary>
public class CommandCenterTab3 : TabViewBase
{
    private Text _robotName;
    private Text _robotIncrease;
    private Text _robotLeftTime;
    private Button _btnRobot;
    private P_TalentInfo _talent;

    public override void Awake()
    {
        _robotName = transform.FindText("Banner/TextName", true);
        _robotIncrease = transform.FindText("Banner/TextIncrease", true);
        _robotLeftTime = transform.FindText("Banner/TextTime", true);
        _btnRobot = transform.FindButton("Banner/ButtonStart", true);
    }

    public override void OnCreate()
    {
        _btnRobot.onClick.SetListener(() =>
        {
            if (_talent != null)
            {
                DialogManager.Show<_D_BuffBot>().OnShow(_talent);
            }
        });
        TimeManager.Instance.TimePassSecond += ts =>
        {
            if (_talent == null || !gameObject || !gameObject.activeInHierarchy) return;
            long left = _talent.end_ts - ts;
            _robotLeftTime.text = left > 0 ? Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)left, false, true) : "";
        };
    }

    public override void OnShow()
    {
        Uinfo.Instance.Talent.RefreshInfo(Refresh);
    }

    private void Refresh()
    {
        _talent = Uinfo.Instance.Talent.GetTechInfo();
        if (_talent == null || _talent.end_ts - TimeManager.ServerTimestamp <= 0)
        {
            _robotName.text = Lang.Get("智能机器人");
            _robotIncrease.text = Lang.Get("启用后可加速科研进程");
            _robotLeftTime.text = "";
            return;
        }
        cfg_talent data = Cfg.Talent.GetData(_talent.id);
        _robotName.text = Lang.Get("Lv.") + data.level + " " + Lang.Get("智能机器人");
        _robotIncrease.text = string.Format(Lang.Get("科技研究进度加快{0}小时"), data.buff / 3600);
    }
}
