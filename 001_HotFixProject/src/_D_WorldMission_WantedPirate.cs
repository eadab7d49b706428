using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A world mission's panel: its name, description and progress; the button (labelled "前往" or
/// with the caller's label, "领取" once the mission is done) closes the panel and runs the
/// mission's action.
/// </summary>
public class _D_WorldMission_WantedPirate : Dialog
{
    private Text _textName;
    private Text _textDesc;
    private Text _textProgress;
    private Button _btnGo;
    private Text _textBtn;
    private Action _action;

    protected override void InitRef()
    {
        _textName = transform.FindText("Main/TextName", true);
        _textDesc = transform.FindText("Main/TextDesc", true);
        _textProgress = transform.FindText("Main/TextProgress", true);
        _btnGo = transform.FindButton("Main/BtnGo", true);
        _textBtn = transform.FindText("Main/BtnGo/Text", true);
    }

    public override bool IsFullScreen()
    {
        return false;
    }

    protected override void OnCreate()
    {
        _btnGo.onClick.SetListener(() =>
        {
            Action action = _action;
            Close();
            if (action != null)
            {
                action();
            }
        });
    }

    public void OnShow(P_Mission mission, Action action, string btnLabel)
    {
        _action = action;
        _textName.text = Cfg.Mission.GetName(mission.tid);
        _textDesc.text = Cfg.Mission.GetDesc(mission.tid);
        _textProgress.text = mission.IsFinished() ? Lang.Get("已完成") : Lang.Get("未完成");
        bool reward = mission.IsFinished() && !mission.HasGetReward();
        _textBtn.text = !string.IsNullOrEmpty(btnLabel) ? btnLabel : (reward ? Lang.Get("领取") : Lang.Get("前往"));
    }
}
