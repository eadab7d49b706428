/*
 * Building tab that also shows a "Lv.N name" title: Awake caches the Text at
 * BuildingInfo/Text_Name, and both OnShow and a finished construction rewrite it through the
 * translated "Lv.{0} {1}" pattern, using the level and Cfg.Building's name for the inherited
 * _buildingType.
 */
using UnityEngine;
using UnityEngine.UI;

public class _TopBuildingTab : _BuildingTab
{
    Text _textBuildingName;

    public override void Awake()
    {
        base.Awake();
        _textBuildingName = transform.Find<Text>("BuildingInfo/Text_Name", true);
    }

    public override void OnShow(int buildingPos, int lv, bool isConstructing)
    {
        base.OnShow(buildingPos, lv, isConstructing);
        RefreshBuildingName(lv);
    }

    void RefreshBuildingName(int lv)
    {
        _textBuildingName.text = string.Format(Lang.Get("Lv.{0} {1}"), lv, Cfg.Building.GetBuildingName(_buildingType));
    }

    protected override void OnConstructingFinish(P_BuildingTeamInfo data)
    {
        base.OnConstructingFinish(data);
        RefreshBuildingName(data.building_level);
    }
}
