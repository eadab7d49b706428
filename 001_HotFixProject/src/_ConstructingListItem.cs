/*
 * Shows one building queue row in one of two states. RefreshConstructing shows an upgrade in
 * progress with its time left, a progress bar and speed-up buttons. RefreshNormal shows an idle
 * building with its next-level build time and a construct button. OnEventConstructingTimeUpdate
 * redraws the countdown and hides the speed-up buttons near the end. RequestFreeSpeedUp sends the
 * free speed-up request, updates the row and reports the time saved.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

#pragma warning disable 0649
public class _ConstructingListItem : ListItem
{
    /// <summary>
    /// Tech id whose current entry enables the free speed-up button and whose tvalue supplies the
    /// seconds reported after a free speed-up.
    /// </summary>
    private const int SpeedUpBuildTech = 5000;

    private GameObject _busy;
    private GameObject _free;

    private Text _buildingName;
    private Text _leftTime;
    private Text _needTime;
    private Slider _slider;
    public Button _btnConstruct;
    public Button _btnSpeedup;
    public Button _btnFreeSpeedup;

    private Image _buildingIcon;

    private int _buildingPos;

    /// <summary>
    /// Set once the countdown drops below _limitTime; while it is set, SetSpeedUpBtn keeps both
    /// buttons hidden. A later update with at least _limitTime seconds left clears it.
    /// </summary>
    private bool _closeSpeedUp;

    //小于5秒不显示加速按钮
    private int _limitTime = 5;


    public override void OnCreate()
    {
        _busy = transform.Find("Obj_busy").gameObject;
        _free = transform.Find("Obj_free").gameObject;

        _buildingName = transform.Find<Text>("Text_buildingname");

        _leftTime = transform.Find<Text>("Obj_busy/Slider/Text_lefttime");
        _needTime = transform.Find<Text>("Obj_free/Text_needtime");
        _slider = transform.Find<Slider>("Obj_busy/Slider");

        _btnConstruct = transform.Find<Button>("Obj_free/Btn_up");
        _btnSpeedup = transform.Find<Button>("Obj_busy/Btn_speedup");
        _btnFreeSpeedup = transform.Find<Button>("Obj_busy/Btn_freespeedup");

        _buildingIcon = transform.Find<Image>("Icon/Img_build");
    }

    void RefreshNameAndLv(int buildingType, int lv)
    {
        var lvStr = Lang.Get("Lv.");
        _buildingName.text = string.Format("{0} " + lvStr + "{1} -> " + lvStr + "{2}", Cfg.Building.GetBuildingName(buildingType), lv, lv + 1);
    }

    //正在创建
    public void RefreshConstructing(P_BuildingTeamInfo info)
    {
        _buildingPos = info.building_pos;
        RefreshBuildingIcon();

        _busy.SetActive(true);
        _free.SetActive(false);
        _leftTime.text = GLobal.TimeFormat((float)info.GetLeftTime());

        RefreshLeftTime(info);

        SetSpeedUpBtn(info);

        // 原等级表示要升级建造编队的等级
        RefreshNameAndLv(info.building_type, info.building_level - 1);

        // Moves rows in progress to the top of their parent's children.
        transform.SetAsFirstSibling();
    }

    private void RefreshLeftTime( P_BuildingTeamInfo info)
    {
        var leftTime = info.GetLeftTime();
        _leftTime.text = GLobal.TimeFormat((float)leftTime);
        // Progress is the elapsed share: 25 of 100 seconds left gives 0.75.
        _slider.normalizedValue = 1.0f - (float)info.GetLeftTime() / (float)info.total_time;

        if (leftTime < _limitTime && !_closeSpeedUp)
        {
            _btnSpeedup.gameObject.SetActive(false);
            _btnFreeSpeedup.gameObject.SetActive(false);
            _closeSpeedUp = true;
        }
        else if(leftTime >= _limitTime)
        {
            _closeSpeedUp = false;
        }
    }

    private void RefreshBuildingIcon()
    {
        _buildingIcon.sprite = Cfg.Building.GetBuildingIcon(_buildingPos);
    }

    //普通状态
    public void RefreshNormal(int buildingPos, int buildingType, int lv)
    {
        _buildingPos = buildingPos;
        _busy.SetActive(false);
        _free.SetActive(true);

        RefreshNameAndLv(buildingType, lv);
        RefreshBuildingIcon();

        // The time shown is for building the next level, lv + 1.
        int time = _BuildingManager.Instance.GetBuildingNeedTime(buildingType, lv + 1);
        _needTime.text = Lang.Get("建造时间: ") + GLobal.TimeFormat(time);

        ExposedUI.Expose(new S_BuildingListUpgradeBtn(_btnConstruct, _buildingPos, lv));
    }

    public void OnEventConstructingTimeUpdate(P_BuildingTeamInfo data)
    {
        // Inactive rows skip the update; RefreshConstructing redraws the bar and label when it
        // runs again.
        if (!gameObject.activeSelf)
            return;

        RefreshLeftTime(data);
    }

    public int GetBuildingPos()
    {
        return _buildingPos;
    }

    //免费立刻完成
    public void RequestFreeSpeedUp(int buildingPos)
    {
        var btinfo = Uinfo.Instance.BuildingTeam.GetInfo(buildingPos);
        if (btinfo == null)
            return;

        // Nothing is sent when the queue entry is missing or has no free speed-up available.
        if (btinfo.do_free )
        {
            Rpc.SendWithTouchBlocking<List<P_BuildingTeamInfo>>("BuildingLvUpNowFree", Json.ToJsonString(btinfo.team_id), (data) =>
            {
                Uinfo.Instance.BuildingTeam.OnRefresh(data);

                //刷新按钮状态
                foreach (var e in data)
                {
                    if (e.building_pos == buildingPos)
                    {
                        // The broadcast carries btinfo, read before the request, while the buttons
                        // are set from the server's new entry.
                        EventCenter.Instance.ChangeFreeState.Broadcast(btinfo);
                        SetSpeedUpBtn(e);
                    }
                }

                var tech = Uinfo.Instance.Tech.GetCurrentTech(SpeedUpBuildTech);
                int time = Cfg.Tech.GetTechData(tech.tid).tvalue;
                // Formats the tech's seconds: 300 gives 5 minutes, 7200 gives 2 hours and 5400
                // gives 1 hour 30 minutes. Anything under 60 shows in seconds.
                if (60 <= time && time < 3600)
                {
                    MessageManager.Show(Lang.Get("免费加速{0}分钟完毕"), time / 60);
                }
                else if (time >= 3600)
                {
                    if (time % 3600 / 60 == 0)
                        MessageManager.Show(Lang.Get("免费加速{0}小时完毕"), time / 3600);
                    else
                        MessageManager.Show(Lang.Get("免费加速{0}小时{1}分钟完毕"), time / 3600, time % 3600 / 60);
                }
                else
                {
                    MessageManager.Show(Lang.Get("免费加速{0}秒完毕"), time);
                }
            });
        }
    }

    public void SetSpeedUpBtn(P_BuildingTeamInfo info)
    {
        if (info == null)
        {
            return;
        }

        // Both buttons are hidden when fewer than 5 seconds remain or the countdown has already
        // closed them.
        if (_closeSpeedUp || info.GetLeftTime() < 5 )
        {
            _btnSpeedup.gameObject.SetActive(false);
            _btnFreeSpeedup.gameObject.SetActive(false);

            return;
        }
        
        var t = Uinfo.Instance.Tech.GetCurrentTech(SpeedUpBuildTech);
        bool isFree_speedup_tech = t != null;

        // Exactly one button is shown: the free one only when the entry allows it and the tech
        // exists, and the paid one otherwise.
        _btnFreeSpeedup.gameObject.SetActive(info.do_free && isFree_speedup_tech);

        _btnSpeedup.gameObject.SetActive(!info.do_free || !isFree_speedup_tech);
    }
}
