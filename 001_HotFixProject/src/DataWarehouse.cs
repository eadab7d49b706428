/*
 * Splits the storage level table into metal, crystal and energy lists by store_type. It answers
 * per-level capacity and loot questions for the three warehouse building types. GetStorage and
 * GetFightMod pick the list by building type and return the first row with the requested level,
 * throwing for unknown types or levels. GetFightNum combines the two.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// path:DataWarehouse.cs
/// date:Fri May 26 2017 16:35:5 GMT+0800 (中国标准时间)
/// desc:仓库（矿仓 晶仓 能源仓）数据
/// </summary>

#region 仓库数据管理

public class DataWarehouse
{

    private readonly List<cfg_lv_store> _metalData = new List<cfg_lv_store>(32);
    private readonly List<cfg_lv_store> _crystalData = new List<cfg_lv_store>(32);
    private readonly List<cfg_lv_store> _energyData = new List<cfg_lv_store>(32);

    public void Init(List<cfg_lv_store> data)
    {
        // Init appends to the readonly lists without clearing them, so a second call duplicates
        // rows; lookups still take the first match. A row of any other store_type throws and stops
        // loading partway.
        for (int i = 0; i < data.Count; i++)
        {
            cfg_lv_store value = data[i];
            switch (value.store_type)
            {
                case BUILDING_TYPE.METAL_WAREHOUSE:
                    _metalData.Add(value);
                    break;
                case BUILDING_TYPE.CRYSTAL_WAREHOUSE:
                    _crystalData.Add(value);
                    break;
                case BUILDING_TYPE.ENERGY_WAREHOUSE:
                    _energyData.Add(value);
                    break;
                default:
                    throw new Exception("Undefined storage type: " + value.store_type);
            }
        }
    }

    public int GetStorage(int buildingType, int buildingLv)
    {
        List<cfg_lv_store> data;

        switch (buildingType)
        {
            case BUILDING_TYPE.METAL_WAREHOUSE:
                data = _metalData;
                break;
            case BUILDING_TYPE.CRYSTAL_WAREHOUSE:
                data = _crystalData;
                break;
            case BUILDING_TYPE.ENERGY_WAREHOUSE:
                data = _energyData;
                break;
            default:
                throw new Exception("Undefined storage buildingType: " + buildingType);
        }

        int num = 0;
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].store_lv == buildingLv)
            {
                num = data[i].store_max;
                break;
            }
        }

        // 0 doubles as the not-found marker, so a row whose store_max is 0 also throws.
        if (num == 0)
        {
            throw new Exception("Can't find storage data, buildingLv =  " + buildingLv + ", buildingType = " + buildingType);
        }
        return num;
    }

    public int GetFightMod(int buildingType, int buildingLv)
    {
        List<cfg_lv_store> data;

        switch (buildingType)
        {
            case BUILDING_TYPE.METAL_WAREHOUSE:
                data = _metalData;
                break;
            case BUILDING_TYPE.CRYSTAL_WAREHOUSE:
                data = _crystalData;
                break;
            case BUILDING_TYPE.ENERGY_WAREHOUSE:
                data = _energyData;
                break;
            default:
                throw new Exception("Undefined storage buildingType: " + buildingType);
        }

        int num = -1;
        for (int i = 0; i < data.Count; i++)
        {
            if (data[i].store_lv == buildingLv)
            {
                num = data[i].fight_mod;
                break;
            }
        }

        // -1 marks not found, and a non-positive fight_mod in the table throws the same way.
        if (num <= 0)
        {
            throw new Exception("Can't find storage data, buildingLv =  " + buildingLv + ", buildingType = " + buildingType);
        }
        return num;
    }

    /// <summary>
    /// 获取战利品数量（每万容量多少战利品）
    /// </summary>
    public int GetFightNum(int buildingType, int buildingLv)
    {
        int num = 0;
        // Capacity in units of 10000, times fight_mod, truncated. Storage 50000 and fight_mod 200
        // give 5 * 200 = 1000; storage 15000 and fight_mod 3 give 4.5, truncated to 4.
        float kR = GetStorage(buildingType, buildingLv) / (float)10000;
        num = (int)(kR * GetFightMod(buildingType, buildingLv));
        return num;
    }

}


#endregion
