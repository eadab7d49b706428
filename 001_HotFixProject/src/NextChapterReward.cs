/*
 * Serializable chapter reward record whose reward_info begins with a ship id; GetShipId parses
 * that first '|' field and returns 0 when reward_info is empty.
 */
using System;
using UnityEngine;

[Serializable]
public class NextChapterReward
{
    public int chapter_index;
    public string reward_info;

    public int GetShipId()
    {
        if (!string.IsNullOrEmpty(reward_info))
        {
            return int.Parse(reward_info.Split('|')[0]);
        }
        return 0;
    }
}
