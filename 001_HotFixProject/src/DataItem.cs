/*
 * Item config lookups over a table of cfg_item rows keyed by item id, which Init must supply
 * before any instance getter is called. Almost every getter goes through GetItemData, so an
 * unknown id throws KeyNotFoundException instead of returning a default. Icon getters load sprites
 * through AssetBundleLoader and fall back to the "Item/default" sprite when a load yields null.
 * Static helpers classify ids by fixed numeric ranges, total resource output from buildings plus
 * tech and talent buffs, and price time speed-ups in gold. RewardItem carries an id and count
 * pair.
 */
using System;
using System.Collections.Generic;

public class DataItem
{
    /// <summary>
    /// Set only by Init; if Init has not run, TryGetValue on the null dictionary throws
    /// NullReferenceException.
    /// </summary>
    private Dictionary<int, cfg_item> Data { get; set; }
    public void Init(Dictionary<int, cfg_item> data)
    {
        Data = data;
    }

    public cfg_item GetItemData(int itemId)
    {
        cfg_item outValue;
        // TryGetValue leaves outValue null on a miss, so a missing key and a key mapped to null
        // both reach the throw below.
        Data.TryGetValue(itemId, out outValue);

        if (outValue == null)
            throw new KeyNotFoundException("Can't find the cfg_item info, itemId = " + itemId);

        return outValue;
    }

    public string GetItemUseDesc(int id)
    {
        var ret = GetItemData(id).use_desc;
        return ret;
    }

    public int GetItemUseBaseNum(int id)
    {
        return GetItemData(id).use_num;
    }

    public bool CheckPrivilege(int id)
    {
        //id=12001, 12002, 12003 属于特权道具
        for (int i = 0; i < PrivilegeItemList.Length; i++)
        {
            // Linear scan over the three-entry static array; any id not listed returns false.
            if (id == PrivilegeItemList[i])
            {
                return true;
            }
        }

        return false;
    }


    private static int[] PrivilegeItemList = new int[] { 12001, 12002, 12003 };
    #region For UI
    public string GetItemDesc(int id)
    {
        return GetItemData(id).desc;
    }

    public string  GetItemName(int id)
    {
        return GetItemData(id).name;
    }

    public ItemType GetItemType(int itemid)
    {
        // Plain cast of the stored int with no range check, so a type value outside ItemType's
        // members still comes back as an ItemType.
        return (ItemType)GetItemData(itemid).type;
    }
    public int GetItemSeq(int itemid)
    {
        return GetItemData(itemid).show_seq;
    }

    public int GetItemQua(int itemid)
    {
        return GetItemData(itemid).qua;
    }

    public UnityEngine.Sprite GetItemQuaIconById(int itemid)
    {
        int qua = GetItemQua(itemid);
        // Same result as GetItemQuaIconByMid; both read qua from the item row and hand it to
        // SpriteConfig.
        return GetItemQuaIcon(qua);
    }

    public string GetItemQuaColor_FF(int qua)
    {
        // Each case returns eight hex digits ending in FF for alpha; a qua outside 1 to 6 gets the
        // six-digit default.
        switch (qua)
        {
            //白
            case 1:
                return "CCCCCCFF";
            //蓝
            case 2:
                return "00CCFFFF";
            //绿
            case 3:
                return "00FF33FF";
            //黄
            case 4:
                return "FFCC00FF";
            //红
            case 5:
                return "FF3333FF";
            //紫
            case 6:
                return "CC33FFFF";
            default:
                return "ffffff";
        }
    }

    public UnityEngine.Sprite GetItemQuaIcon(int qua)
    {
        return SpriteConfig.GetQuaIcon(qua);
    }

    public UnityEngine.Sprite GetItemQuaIconByMid(int id)
    {
        var qua = GetItemData(id).qua;
        return SpriteConfig.GetQuaIcon(qua);
    }

    public UnityEngine.Sprite GetDefaultSprite()
    {
        return AssetBundleLoader.Load<UnityEngine.Sprite>("Item/default");
    }

    public UnityEngine.Sprite GetItemIcon(int itemId)
    {
        var cfg_item = GetItemData(itemId);
        // Loads from the "Item/" folder by the row's icon1 name; GetItemIcon2 does the same with
        // icon2, while GetItemIcon3 uses the "Icon/" folder.
        var data = AssetBundleLoader.Load<UnityEngine.Sprite>("Item/" + cfg_item.icon1);
        if (data == null)
        {
            data = GetDefaultSprite();
        }

        return data;
    }

    public UnityEngine.Sprite GetItemIcon2(int itemId)
    {
        var cfg_item = GetItemData(itemId);
        var data = AssetBundleLoader.Load<UnityEngine.Sprite>("Item/" + cfg_item.icon2);
        if (data == null)
        {
            data = GetDefaultSprite();
        }

        return data;
    }

    public UnityEngine.Sprite GetItemIcon3(int itemId)
    {
        var cfg_item = GetItemData(itemId);
        var data = AssetBundleLoader.Load<UnityEngine.Sprite>("Icon/" + cfg_item.icon3);

        if (data == null)
        {
            data = GetDefaultSprite();
        }

        return data;
    }

    public UnityEngine.Sprite GetRewardPartsIcon(int itemId)
    {
        UnityEngine.Sprite sprite;
        cfg_item cfg_item = GetItemData(itemId);
        // icon1 must parse as an int, or int.Parse throws FormatException; for icon1 "5" the
        // sprite path becomes "Item/32".
        int itemParts = int.Parse(cfg_item.icon1) + 27;
        sprite = AssetBundleLoader.Load<UnityEngine.Sprite>("Item/" + itemParts);
        if (sprite == null)
        {
            sprite = GetDefaultSprite();
        }

        return sprite;
    }

    public bool HasQua(int itemId)
    {
        // True for 1001 to 1999 and 2001 to 2999; 1000, 2000 and 3000 themselves are excluded.
        return (itemId > 1000 && itemId < 2000) || (itemId > 2000 && itemId < 3000);
    }
    #endregion

    #region
    public static bool IsRes(int itemId)
    {
        return itemId == 3 || itemId == 2 || itemId == 1;
    }

    public static ResType GetResType(int itemId)
    {
        // Only 1 and 2 are tested; every other id, including ids that are not resources, maps to
        // Energy.
        if (itemId == 1)
            return ResType.Metal;
        else if (itemId == 2)
            return ResType.Crystal;
        else
            return ResType.Energy;
    }

    #endregion

    /** 获取矿产总产量，用于基地升级提示部分 */
    public static float GetResTotal(ResType type)
    {
        // Base output sums the configured output of every unlocked resource-field building whose
        // building_type equals the requested type.
        var allBuildings = Uinfo.Instance.Building.Infos;
        var datas = Cfg.ResBuilding;
        int sum = 0;
        int lastDetailMetalSpeed = 0;
        for(var i = 0; i < allBuildings.Count; ++ i)
        {
            var building = allBuildings[i];
            if (building.is_unlock == 0)
                continue;
            if (!Cfg.Building.IsResField(building.building_pos))
                continue;
            var speed = datas.GetResOutput((ResType)building.building_type, building.building_level);
            if (building.building_type == (int)type)
            {
                sum += speed;
            }
        }

        // Keeps the pre-buff sum so the talent bonus below is computed on base output rather than
        // on the tech-boosted total.
        lastDetailMetalSpeed = sum;

        // Walks ResType values 1 to 3, but only the entry equal to type with a positive buff adds
        // to the sum; e.g. base 1000 with buff 0.1 adds 100.
        for(var i = 0; i < 3; ++ i)
        {
            var resType = (ResType)(i + 1);
            var buff = MainContext.Instance.GetModule<BuffInfo>().GetResProduceBuffByTech(resType);
            if (resType == type && buff > 0)
            {
                var buffSpeed = (int)UnityEngine.Mathf.FloorToInt(sum * buff);
                sum += buffSpeed;
            }
        }

        P_TalentInfo cookTalent = Uinfo.Instance.Talent.GetResInfo();
        if (cookTalent.end_ts - TimeManager.ServerTimestamp > 0)
        {
            // The talent buff is stored scaled by 10000, so 2000 becomes 0.2; on base 1000 that
            // adds 200, giving 1300 after a 0.1 tech buff.
            var buff = Cfg.Talent.GetData(cookTalent.id).buff / 10000f;
            int buffSpeed = (int)UnityEngine.Mathf.FloorToInt(lastDetailMetalSpeed * buff);
            sum += buffSpeed;
        }
        // Results under 5000 are raised to 5000, so the 1300 from the example above is returned as
        // 5000.
        if (sum < 5000)
        {
            return 5000f;
        }
        return sum;
    }

    public QuickGuideType GetQuickGuideType(int itemId)
    {
        if (itemId > 1000 && itemId < 2000)
        {
            return QuickGuideType.Material; //装备部件
        }

        if (itemId > 2000 && itemId < 3000)
        {
            return QuickGuideType.Drawing;
        }

        if (itemId > 100000)
        {
            return QuickGuideType.Blueprint; //装备蓝图
        }

        return QuickGuideType.None;
    }

    public QuickGetPropType GetQuickGetPropType(int itemId)
    {
        // Id 18 is checked first; the remaining ranges match GetQuickGuideType.
        if (itemId == 18) //功绩值
        {
            return QuickGetPropType.Exploit;
        }

        if (itemId > 1000 && itemId < 2000)
        {
            return QuickGetPropType.Material; //装备部件
        }

        if (itemId > 2000 && itemId < 3000)
        {
            return QuickGetPropType.Drawing;
        }

        if (itemId > 100000)
        {
            return QuickGetPropType.Blueprint; //装备蓝图
        }

        return QuickGetPropType.None;
    }


    public List<int> GetDrawingByQua(int qua)
    {
        var drawings = new List<int>();
        // Every entry is checked for null, so a null row anywhere throws even when its key lies
        // outside the 2001 to 2999 range; result order follows dictionary enumeration.
        foreach (var d in Data)
        {
            if (d.Value == null)
            {
                throw new KeyNotFoundException("Can't find the cfg_item info, itemId = " + d.Key);
            }

            if (d.Key > 2000 && d.Key < 3000 && d.Value.qua == qua)
            {
                drawings.Add(d.Key);
            }
        }

        return drawings;
    }

    public static bool IsGold(int id)
    {
        return id == 10;
    }
    //是不是基于背包 有数量限制的
    public static bool IsBasedOnBag(int id)
    {
        // True for 302 and for any id from 1001 through 10000000 inclusive.
        return id == 302 || (id > 1000 && id <= 10000000);
    }

    public static bool IsFunc(int id)
    {
        // Inclusive range 20 to 26; IsBuff likewise covers 13004 to 13006 inclusive.
        return id >= 20 && id <= 26;
    }

    public static bool IsBuff(int id)
    {
        return id >= 13004 && id <= 13006;
    }

    //由加速时间计算金币消耗
    public static int GetGoldConsumeBuyTime(int leftTime, ProduceType type)
    {
        float price;
        switch (type)
        {
            case ProduceType.ShopRefresh:
                price = 0.1666f;
                break;
            case ProduceType.Soldier:
            case ProduceType.Building:
                price = 1f;
                break;
            case ProduceType.Mat:
            case ProduceType.Tech:
                price = 2f;
                break;
            default:
                throw new Exception("The produceType can't speed up: " + type);
        }

        // Seconds are rounded up to whole minutes, multiplied by the per-minute price, then
        // rounded up again: 90 s Building gives ceil(1.5)=2, times 1 = 2; 90 s ShopRefresh gives 2
        // times 0.1666 = 0.3332, rounded to 1; 61 s Tech gives 2 times 2 = 4.
        return (int)Math.Ceiling(Math.Ceiling(leftTime / 60f) * price);
    }

    public static RewardItem ConvertToRewardItem(P_Item item)
    {
        return new RewardItem(item.id, item.count);
    }
}

public struct RewardItem
{
    public int id;
    public int count;

    /// <summary>
    /// format itemId|itemCount
    /// </summary>
    public RewardItem(string str)
    {
        // "5|20" gives id 5 and count 20; input without '|' makes strings[1] throw
        // IndexOutOfRangeException, and parts after the second are ignored.
        var strings = str.Split('|');
        this.id = int.Parse(strings[0]);
        this.count = int.Parse(strings[1]);
    }

    public RewardItem(int itemId, int itemCount)
    {
        id = itemId;
        count = itemCount;
    }
}
