using System.Collections.Generic;

public class DataMission
{
    /// <summary>
    /// Mission config keyed by tid, set by Init; GetData throws KeyNotFoundException for unknown
    /// tids, so every getter except GetMissionShowSeq throws on them.
    /// </summary>
    public Dictionary<int, cfg_mission> Data { get; private set; }

    public void Init(Dictionary<int, cfg_mission> data)
    {
        Data = data;
    }

    public cfg_mission GetData(int tid)
    {
        cfg_mission outValue;
        Data.TryGetValue(tid, out outValue);

        if (outValue == null)
            throw new KeyNotFoundException("Can't find the mission data, tid = " + tid);

        return outValue;
    }

    public string GetName(int tid)
    {
        var name = GetData(tid).name;
        return name;
    }

    public string GetDesc(int tid)
    {
        var desc = GetData(tid).mission_desc;
        return desc;
    }

    public int GetMissionType(int tid)
    {
        return GetData(tid).gtype;
    }

    public int GetMissionShowSeq(int tid, int defaultSeq = 9999)
    {
        // A missing tid returns defaultSeq (9999 unless given) instead of throwing.
        if (!Data.ContainsKey(tid))
            return defaultSeq;
        return GetData(tid).show_seq;
    }

    public int GetMissionValue(int tid)
    {
        return GetData(tid).value;
    }

    public bool isWorldTask(int tid)
    {
        var group = GetData(tid).show_group;
        // Only show_group 1 counts as a world task; IfAutoClick likewise tests auto_click == 1.
        return group == 1;
    }

   public bool IfAutoClick(int tid)
    {
       var autoclick = GetData(tid).auto_click;
       return autoclick == 1;
    }
}
