using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Building config: level rows per building type (cfg_lv_building) and the unlock rows per position (cfg_building_unlock).
/// Positions of unique buildings equal their type; resource fields share a type over several positions.
/// </summary>
public class DataBuilding
{
    // type → level → row
    readonly Dictionary<int, Dictionary<int, cfg_lv_building>> _data = new Dictionary<int, Dictionary<int, cfg_lv_building>>();

    public Dictionary<int, cfg_building_unlock> UnlockData { get; private set; }

    public DataBuilding()
    {
        UnlockData = new Dictionary<int, cfg_building_unlock>();
    }

    public void Init(List<cfg_lv_building> data, Dictionary<int, cfg_building_unlock> unlock)
    {
        _data.Clear();
        foreach (var row in data)
        {
            Dictionary<int, cfg_lv_building> byLv;
            if (!_data.TryGetValue(row.building_type, out byLv))
            {
                byLv = new Dictionary<int, cfg_lv_building>();
                _data.Add(row.building_type, byLv);
            }
            byLv[row.building_level] = row;
        }
        UnlockData = unlock;
    }

    /// <summary>
    /// Type of the building at a position (from the unlock table; positions not listed are unique buildings whose type is the position).
    /// </summary>
    public static int BuildingPosToBuildingType(int buildingPos)
    {
        cfg_building_unlock unlock;
        if (Cfg.Building.UnlockData != null && Cfg.Building.UnlockData.TryGetValue(buildingPos, out unlock))
        {
            return unlock.building_type;
        }
        return buildingPos;
    }

    public int GetBuildingTypeByPos(int buildingPos)
    {
        return BuildingPosToBuildingType(buildingPos);
    }

    /// <summary>
    /// Row of a building type at a level; null when not configured.
    /// </summary>
    public cfg_lv_building GetData(int buildingType, int level)
    {
        Dictionary<int, cfg_lv_building> byLv;
        cfg_lv_building row;
        if (_data.TryGetValue(buildingType, out byLv) && byLv.TryGetValue(level, out row))
        {
            return row;
        }
        return null;
    }

    public int GetMaxBuildingLv(int buildingType)
    {
        Dictionary<int, cfg_lv_building> byLv;
        int max = 0;
        if (_data.TryGetValue(buildingType, out byLv))
        {
            foreach (var lv in byLv.Keys)
            {
                if (lv > max) max = lv;
            }
        }
        return max;
    }

    /// <summary>
    /// Only types with more than one level row can be upgraded.
    /// </summary>
    public bool CanLvUp(int buildingType)
    {
        return GetMaxBuildingLv(buildingType) > 1;
    }

    public bool ReachMaxLv(int buildingType, int level)
    {
        return level >= GetMaxBuildingLv(buildingType);
    }

    cfg_lv_building AnyRow(int buildingType)
    {
        Dictionary<int, cfg_lv_building> byLv;
        if (_data.TryGetValue(buildingType, out byLv))
        {
            foreach (var row in byLv.Values)
            {
                return row;
            }
        }
        return null;
    }

    public string GetBuildingName(int buildingType)
    {
        var row = AnyRow(buildingType);
        return row != null ? row.name : "";
    }

    /// <summary>
    /// Icon of the building at a position: "BuildingIcon/{icon}".
    /// </summary>
    public Sprite GetBuildingIcon(int buildingPos)
    {
        var row = AnyRow(BuildingPosToBuildingType(buildingPos));
        return AssetBundleLoader.Load<Sprite>("BuildingIcon/" + (row != null ? row.icon : buildingPos.ToString()));
    }

    public bool IsResField(int buildingPos)
    {
        int type = BuildingPosToBuildingType(buildingPos);
        return type == BuildingTypes.MetalField || type == BuildingTypes.CrystalField || type == BuildingTypes.EnergyField;
    }

    public bool IsRobotFactory(int buildingPos)
    {
        int type = BuildingPosToBuildingType(buildingPos);
        return type == BuildingTypes.RobotFactory1 || type == BuildingTypes.RobotFactory2 || type == BuildingTypes.RobotFactory3;
    }
}
