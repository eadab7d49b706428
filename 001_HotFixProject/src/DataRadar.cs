/*
 * Radar config keyed by id, set by Init, with GetData throwing KeyNotFoundException for unknown
 * ids. Icons load from the Equip folder with fixed fallbacks. Skill lookups scan the row's
 * comma-separated extra_attr_group ids and resolve names through Cfg.RadarAttribute.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DataRadar
{
    public Dictionary<int, cfg_radar> Data { get; private set; }

    public void Init(Dictionary<int, cfg_radar> data)
    {
        Data = data;

    }

    public cfg_radar GetData(int id)
    {
        cfg_radar  outValue;
        Data.TryGetValue(id, out outValue);

        if (outValue == null)
            throw new KeyNotFoundException("Can't find the cfg_radar data, tid = " + id);

        return outValue;
    }

    public string GetName(int id)
    {
        var name = GetData(id).name;
        return name;
    }

    public string GetDesc(int id)
    {
        var desc = GetData(id).desc;
        return desc;
    }

    public int GetQuailty(int id)
    {
        int quailty = GetData(id).quailty;
        return quailty;
    }

    public Sprite GetQuaIcon(int qua)
    {
        return SpriteConfig.GetRadarQuaIcon(qua);
    }

    public UnityEngine.Sprite GetIcon(int id)//雷达的上图
    {
        string path = "Equip/" + GetData(id).icon;
        // Icon values below 1000 all load the fixed "Equip/62210" sprite; others load "Equip/"
        // plus the icon value.
        if (GetData(id).icon < 1000)
        {
            return AssetBundleLoader.Load<UnityEngine.Sprite>("Equip/62210");
        }
        else
        {
            return AssetBundleLoader.Load<UnityEngine.Sprite>(path);
        }

    }

    public UnityEngine.Sprite GetIcon2(int id)//雷达装备加成属性小图标
    {
        string path = "Equip/" + GetData(id).icon2;
        if (string.IsNullOrEmpty(GetData(id).icon2.ToString()))
        {
            return AssetBundleLoader.Load<UnityEngine.Sprite>("Equip/63200");
        }
        else
        {
            return AssetBundleLoader.Load<UnityEngine.Sprite>(path);
        }

    }

    //主技能
    public bool GetMasterSkill(int id, ref string name)
    {
        // For "1005,2003" the master skill is 1005 and the secondary is 2003; any non-numeric
        // entry throws FormatException.
        string[] strs = GetData(id).extra_attr_group.Split(',');
        foreach (var each in strs)
        {
            // Takes the first id in 1000 to 1999 and returns true; with no match, name is left
            // unchanged and false is returned.
            if (int.Parse(each) >= 1000 && int.Parse(each) < 2000)
            {
                name = Cfg.RadarAttribute.GetName(int.Parse(each));
                return true;
            }
        }
        return false;
    }

    public bool GetSecSkills(int id, ref string name)
    {
        string[] strs = GetData(id).extra_attr_group.Split(',');
        foreach (var each in strs)
        {
            // Same scan as GetMasterSkill, but for the first id in 2000 to 2999.
            if (int.Parse(each) >= 2000 && int.Parse(each) < 3000)
            {
                name = Cfg.RadarAttribute.GetName(int.Parse(each));
                return true;
            }
        }
        return false;
    }
}
