using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Robot banner of a command center tab: the robot's level, its bonus and time left, with the
/// button to hire or change it (the buff dialog); without a working robot it shows the robot's
/// name and what hiring it would do. Until the shop's gift has opened the robot's function, the
/// button shows where to get that gift instead.
/// </summary>
public class CommandCenterRobotBanner
{
    private Text _robotName;
    private Text _robotIncrease;
    private Text _robotLeftTime;
    private Button _btnRobot;
    private P_TalentInfo _talent;

    private Func<P_TalentInfo> _getInfo;
    private int _func;
    private JumpType _jump;
    private string _name;
    private string _idleText;
    private Func<cfg_talent, string> _increaseText;

    /// <param name="func">The shop function (CONST_FUNC_OPEN) that opens the robot.</param>
    /// <param name="jump">The hint shown while that function is closed.</param>
    /// <param name="name">Lang key of the robot's name.</param>
    /// <param name="idleText">Lang key of the text shown while no robot works.</param>
    /// <param name="increaseText">The bonus text of a working robot's tier.</param>
    public CommandCenterRobotBanner(Transform transform, Func<P_TalentInfo> getInfo, int func, JumpType jump, string name, string idleText, Func<cfg_talent, string> increaseText)
    {
        _robotName = transform.FindText("Banner/TextName", true);
        _robotIncrease = transform.FindText("Banner/TextIncrease", true);
        _robotLeftTime = transform.FindText("Banner/TextTime", true);
        _btnRobot = transform.FindButton("Banner/ButtonStart", true);
        _getInfo = getInfo;
        _func = func;
        _jump = jump;
        _name = name;
        _idleText = idleText;
        _increaseText = increaseText;
    }

    public void OnCreate()
    {
        _btnRobot.onClick.SetListener(() =>
        {
            if (!Uinfo.Instance.VipShop.IsFuncStart(_func))
            {
                DialogManager.Show<_D_JumpConfirm>().OnShow(_jump);
            }
            else if (_talent != null)
            {
                DialogManager.Show<_D_BuffBot>().OnShow(_talent);
            }
        });
    }

    /// <summary>
    /// Called once Uinfo.Instance.Talent is refreshed.
    /// </summary>
    public void Refresh()
    {
        _talent = _getInfo();
        if (_talent == null || _talent.end_ts - TimeManager.ServerTimestamp <= 0)
        {
            _robotName.text = Lang.Get(_name);
            _robotIncrease.text = Lang.Get(_idleText);
            _robotLeftTime.text = "";
            return;
        }
        cfg_talent data = Cfg.Talent.GetData(_talent.id);
        _robotName.text = Lang.Get("Lv.") + data.level + " " + Lang.Get(_name);
        _robotIncrease.text = _increaseText(data);
        RefreshTime(TimeManager.ServerTimestamp);
    }

    public void RefreshTime(long now)
    {
        if (_talent == null) return;
        long left = _talent.end_ts - now;
        _robotLeftTime.text = left > 0 ? Lang.Get("剩余时间") + " " + GLobal.TimeFormat((float)left, false, true) : "";
    }
}
