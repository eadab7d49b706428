/*
 * Extends a robot factory's produce tab with a soldier panel showing the current soldiers, the
 * capacity and the number of added production queues. The panel is recomputed when the tab is
 * shown and after each queue increase, harvest or cancel handled by the base tab. It is also
 * recomputed on soldier-count updates and on construction-finish events.
 */
using UnityEngine;
using UnityEngine.UI;

public class _RobotFactoryTab3 : ProduceTab
{
    [Tooltip("当前士兵数量")]
    Text _texRobotNum;
    [Tooltip("当前士兵总和")]
    Text _texRobotSum;
    [Tooltip("扩建队列")]
    Text _textExtend;

    public override void OnCreate()
    {
        base.OnCreate();
        _texRobotNum = transform.Find<Text>("Menu/List_01/Text_RobotNum");
        _texRobotSum = transform.Find<Text>("Menu/List_01/Text_RobotSum");
        _textExtend = transform.Find<Text>("Menu/List_01/Text_Extend");
        // These listeners are added once at creation and are not removed here, so they fire for
        // the life of the tab.
        InitListener();
    }

    public override void OnShow(int buildingPos)
    {
        base.OnShow(buildingPos);
        MoveToCenter(buildingPos);
        var lv = Uinfo.Instance.Building.GetBuildingLv(buildingPos);
        // The increase-team button appears only when the config allows another queue at this
        // building's level.
        _buttonIncreaseTeam.gameObject.SetActive(Cfg.RobotFactory.CanAddProduceTeam(lv));
        RefreshSoldierNum();
    }

    void InitListener()
    {
        EventCenter.Instance.ConstructingFinish.AddListener((P_BuildingTeamInfo buildingInfo) =>
        {
            // This listener skips while the tab is inactive; the second ConstructingFinish
            // listener below has no such check and filters by building type instead.
            if (!gameObject.activeInHierarchy) { return; }

            if (Cfg.Building.IsRobotFactory(buildingInfo.building_pos))
            {
                RefreshSoldierNum();
            }
        });
        EventCenter.Instance.UpdateSoldierNum.AddListener(RefreshSoldierNum);

        EventCenter.Instance.ConstructingFinish.AddListener(OnConstructingFinish);
    }

    public override void OnTeamIncreased()
    {
        base.OnTeamIncreased();
        RefreshSoldierNum();
    }

    protected override void OnHarvest(P_ProduceItem data)
    {
        base.OnHarvest(data);
        RefreshSoldierNum();
    }

    protected override void OnCancel(P_ProduceItem data)
    {
        base.OnCancel(data);
        RefreshSoldierNum();
    }

    void RefreshSoldierNum()
    {
        var _soldierCur = Uinfo.Instance.Soldier.GetInfo(_buildingPos).soldier_count;
        var lv = Uinfo.Instance.Building.GetBuildingLv(_buildingPos);
        // Capacity is the level cap plus a bonus for added queues: 500 from the level and 100 from
        // queues gives 600, and 650 soldiers would then show in red.
        var _soldierCap = Cfg.RobotFactory.GetRobotCap(lv);
        _soldierCap += Cfg.RobotFactory.GetRobotCapByTeamNum(_produce.AddedProduceListNum);
        _texRobotNum.text = Lang.Get("本营现有兵力：") + _soldierCur;
        _texRobotSum.text = Lang.Get("本营容量上限：") + _soldierCap;
        // Exceeding the cap turns the count red; an equal count keeps the normal colour.
        _texRobotNum.color = _soldierCur > _soldierCap ? Color.red : new Color(0.6f, 1.0f, 1.0f, 1.0f);
        _textExtend.text = Lang.Get("扩建队列") + "：" + _produce.AddedProduceListNum;
    }

    void OnConstructingFinish(P_BuildingTeamInfo info)
    {
        if (info.building_type == 21 || info.building_type == 22 ||
            info.building_type == 23)
        {
            RefreshSoldierNum();
        }
    }
}
