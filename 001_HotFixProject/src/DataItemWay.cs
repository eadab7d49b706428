/*
 * Item acquisition-route config keyed by item id, which Init must set first; lookups throw
 * KeyNotFoundException for unknown ids. Each item has four routes, each with text, an icon name
 * and a limit string of the form "level|step". Limit strings fetched here are meant to be fed to
 * GetItemOpenLevel and GetItemOpenStep.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataItemWay
{
    private Dictionary<int, cfg_item_way> Data { get; set; }

    public void Init(Dictionary<int, cfg_item_way> data)
    {
        Data = data;
    }

    public cfg_item_way GetItemData(int itemId)
    {
        cfg_item_way outValue;
        Data.TryGetValue(itemId, out outValue);

        if (outValue == null)
            throw new KeyNotFoundException("Can't find the cfg_item_way info, itemId = " + itemId);

        return outValue;
    }

    #region Way
    public string GetItemWay1(int id)
    {
        return GetItemData(id).way1;
    }
    public string GetItemWay2(int id)
    {
        return GetItemData(id).way2;
    }
    public string GetItemWay3(int id)
    {
        return GetItemData(id).way3;
    }

    public string GetItemWay4(int id)
    {
        return GetItemData(id).way4;
    }
    #endregion

    #region WayIcon
    public string GetItemWay1Icon(int id)
    {
        return GetItemData(id).way1_icon;
    }
    public string GetItemWay2Icon(int id)
    {
        return GetItemData(id).way2_icon;
    }
    public string GetItemWay3Icon(int id)
    {
        return GetItemData(id).way3_icon;
    }

    public string GetItemWay4Icon(int id)
    {
        return GetItemData(id).way4_icon;
    }
    #endregion

    #region WayDescription Limit
    public string GetItemWay1Limit(int id)
    {
        // Way1 and Way2 limits are returned unchanged, so they must already hold the "level|step"
        // form before being parsed.
        return GetItemData(id).way1_limit;
    }
    public string GetItemWay2Limit(int id)
    {
        return GetItemData(id).way2_limit;
    }
    public string GetItemWay3Limit(int id)
    {
        if (string.IsNullOrEmpty(GetItemData(id).way3_limit))
        {
            // An empty Way3 or Way4 limit becomes "0|0", so the parsers below yield level 0 and
            // step 0 instead of throwing.
            return "0|0";
        }
        return GetItemData(id).way3_limit;
    }

    public string GetItemWay4Limit(int id)
    {
        if (string.IsNullOrEmpty(GetItemData(id).way4_limit))
        {
            return "0|0";
        }
        return GetItemData(id).way4_limit;
    }
    #endregion

    #region Item "LV|Size"
    public int GetItemOpenLevel(string limit)
    {
        string[] strList = limit.Split('|');
        // "12|3" gives 12 here and 3 from GetItemOpenStep; a string without '|' makes
        // GetItemOpenStep throw IndexOutOfRangeException, and non-numeric parts throw
        // FormatException.
        return int.Parse(strList[0]);
    }
    public int GetItemOpenStep(string limit)
    {
        string[] strList = limit.Split('|');
        return int.Parse(strList[1]);
    }
    #endregion
}
