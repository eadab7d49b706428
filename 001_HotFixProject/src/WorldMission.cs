/*
 * Drives one world-map mission button: it shows the mission's icon, its description, and a tag for
 * a mission that is finished but unclaimed, and it decides what a click does. SetItem must supply
 * the UI components and SetMissionId the id before Refresh, which looks up the matching P_Mission
 * in the player's mission list and redraws the button. OnClick either opens the reward dialog or
 * runs the action that DoMission returns, calling it directly for four ids and passing it through
 * the _D_WorldMission_WantedPirate dialog for the rest. OnUpdate repeats the tag check and fills
 * in progress text.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

public class WorldMission : Interface_WorldMission
{
    private Image _missionIcon;
    private Text _missionDesc;
    private GameObject _finishTag;

    private P_Mission _missionInfo;
    private int _missionId;

    private int _mission_require = 0;
    private Dictionary<int, string> _str_missionDesc = new Dictionary<int, string>();

    /// <summary>
    /// Icon names by mission id; RefreshUI falls back to "btn_215" for any id not listed.
    /// </summary>
    private static Dictionary<int, string> _imgList = new Dictionary<int, string>()
    {
        {20010, "btn_213"},
        {20020, "btn_213"},
        {20120, "btn_178"},
        {20220, "btn_178"},
        {20240, "btn_214"},
        {20250, "btn_214"},
        {20260, "btn_214"},
        {20130, "btn_208"},
        {20230, "btn_209"},
    };

    private void RefreshUI()
    {
        string imgName;
        if (!_imgList.TryGetValue(GetMissionId(), out imgName))
        {
            imgName = "btn_215";
        }

        _missionIcon.sprite = AssetBundleLoader.Load<Sprite>("World/Button/" + imgName);
        SetMissionDesc(Cfg.Mission.GetDesc(GetMissionId()));
        RefreshTag();
    }

    public Interface_WorldMission Refresh()
    {
        RefreshMissionInfo();
        RefreshUI();
        return this;
    }
    
    /// <summary>
    /// Linear search for the first entry whose tid matches; _missionInfo stays null when the
    /// mission is not in the list.
    /// </summary>
    private P_Mission RefreshMissionInfo()
    {
        _missionInfo = null;
        foreach (P_Mission info in Uinfo.Instance.Mission.MissionList.mission)
        {
            if (info.tid == GetMissionId())
            {
                _missionInfo = info;
                break;
            }
        }
        return _missionInfo;
    }

    public P_Mission GetMissionInfo()
    {
        return _missionInfo;
    }

    /// <summary>
    /// 是否已完成
    /// </summary>
    public virtual bool IsFinish()
    {
        JDDebug.Dump(GetMissionInfo(), "");
        // A mission absent from the list counts as finished, as does one that is finished with its
        // reward already taken.
        if (GetMissionInfo() == null ||
            (GetMissionInfo().IsFinished() && GetMissionInfo().HasGetReward()))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 打开海盗挑战面板
    /// </summary>
    void WorldBoss()
    {
        DialogManager.Show<_D_WorldBoss>().OnShow();
    }

    /// <summary>
    /// 移动视角到随机海盗
    /// </summary>
    void FindPirate()
    {
        WorldUtils.MoveToRandomPirate();
    }

    void CallCenterGridGuide()
    {
        // Does nothing outside the center area, or when no hostile grid is found (an id of 0 or
        // less).
        if (WorldPosition.Inst.GetPlayerAreaIndex() == WorldConfig.CENTER_AREA_INDEX)
        {
            int planet_id =   _World_CenterAreaGridsController.Inst.FindHostileGrid();
            if (planet_id > 0)
            {
                _World_CenterAreaGridsController.Inst.SetGridEffect(GRID_EFFECT.FLASH, planet_id, 0);
                WorldTrigger.Inst.SetNextTargetPos_scroll(planet_id);
                // The focus call runs when this one-second Z-scale tween on the icon completes,
                // about a second after the scroll target is set.
                _missionIcon.transform.DOScaleZ(1f, 1f)
                    .OnComplete(
                        () =>
                        {
                            WorldTrigger.Inst.SetNextFocus(planet_id, true);
                        });
            }
        }
    }
    
    /// <summary>
    /// 返回该任务的功能函数
    /// </summary>
    public virtual System.Action DoMission(int missionId)
    {
        // Ids without a case, such as 20020 or 20250, return null, so a caller that invokes the
        // result directly needs one of the mapped ids.
        System.Action result = null;
        switch (missionId)
        {
            case 20010:
                result = FindPirate;
                break;
            case 20130:
                result = WorldUtils.MoveBaseToNextGalaxy;
                break;
            case 20230:
                result = WorldUtils.MoveBaseToCenterArea;
                break;
            case 20120:
            case 20220:
                result = WorldBoss;
                break;
            case 20240:
                result = CallCenterGridGuide;
                break;
        }
        return result;
    }

    /// <summary>
    /// 点击触发的功能函数
    /// </summary>
    public virtual void OnClick()
    {
        // Each of these four ids has an action in DoMission, so the direct call below gets a
        // non-null delegate. GetMissionInfo must be non-null on this path and on the next.
        if (GetMissionId() == 20120 || GetMissionId() == 20130 || GetMissionId() == 20220 || GetMissionId() == 20230)
        {
            if (GetMissionInfo().IsFinished() && !GetMissionInfo().HasGetReward())
            {
                DialogManager.Show<_D_MissionAccomplished>().OnShow(GetMissionInfo());
            }
            else
            {
                DoMission(GetMissionId())();
            }

            return;
        }

        // For other ids, a finished but unclaimed mission still goes through the
        // _D_WorldMission_WantedPirate dialog, whose callback opens the reward dialog.
        if (GetMissionInfo().IsFinished() && !GetMissionInfo().HasGetReward())
        {
            DialogManager.Show<_D_WorldMission_WantedPirate>().OnShow(_missionInfo, () =>
            {
                DialogManager.Show<_D_MissionAccomplished>().OnShow(GetMissionInfo());
            }, null);
        }
        else
        {
            switch (GetMissionId())
            {
                // These ids check the player's area before offering the action.
                case 20140:
                case 20160:
                case 20190:
                    CheckOutArea();
                    break;
                default:
                    DialogManager.Show<_D_WorldMission_WantedPirate>().OnShow(_missionInfo, DoMission(GetMissionId()), null);
                    break;
            }
        }
    }

    public void CheckOutArea()
    {
        // In an area of level 1 the mission's own action is offered; anywhere else the dialog
        // offers the 20130 move to the next galaxy under a localized label.
        if (WorldConfig.GetAreaLevel(WorldPosition.Inst.GetPlayerAreaIndex()) == 1)
        {
            DialogManager.Show<_D_WorldMission_WantedPirate>().OnShow(_missionInfo, DoMission(GetMissionId()), null);
        }
        else
        {
            DialogManager.Show<_D_WorldMission_WantedPirate>().OnShow(_missionInfo, DoMission(20130), Lang.Get("传送星域"));
        }
    }

    /// <summary>
    /// 设置显示与隐藏
    /// </summary>
    public virtual void SetActive(bool x)
    {

    }

    /// <summary>
    /// 设置显示的按键、文本和状态标记
    /// </summary>
    public virtual void SetItem(Image icon, Text text, GameObject finishTag)
    {
        _missionIcon = icon;
        _missionDesc = text;
        _finishTag = finishTag;
    }

    /// <summary>
    /// 设置任务描述
    /// </summary>
    public void SetMissionDesc(string str)
    {
        _missionDesc.text = str;
    }

    /// <summary>
    /// 刷新状态标记
    /// </summary>
    private void RefreshTag()
    {
        _finishTag.SetActive(false);
        // The tag shows only for a known mission that is finished but not yet claimed.
        if (GetMissionInfo() != null && GetMissionInfo().IsFinished() && !GetMissionInfo().HasGetReward())
        {
            _finishTag.SetActive(true);
        }
    }

    /// <summary>
    /// 周期刷新
    /// </summary>
    public virtual void OnUpdate()
    {
        RefreshTag();
        string str;
        // A stored format string receives the done count as {0} and _mission_require as {1}; ids
        // without one keep the description set by RefreshUI.
        if (_str_missionDesc.TryGetValue(GetMissionId(), out str))
        {
            SetMissionDesc(string.Format(str, GetMissionInfo().GetMissionDoNumber(), _mission_require));
        }
    }

    public virtual int GetMissionId()
    {
        return _missionId;
    }

    public void SetMissionId(int id)
    {
        _missionId = id;
        cfg_mission cfg_mission = Cfg.Mission.GetData(_missionId);
        // An empty mission_finish means no required count; otherwise int.Parse throws
        // FormatException on non-numeric text.
        if (string.IsNullOrEmpty(cfg_mission.mission_finish))
        {
            _mission_require = 0;
        }
        else
        {
            _mission_require = int.Parse(cfg_mission.mission_finish);
        }
    }
}
