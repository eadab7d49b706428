using System;

/// <summary>
/// One mission of the player: finished 0 = running, 1 = done (reward waiting), 2 = reward taken.
/// </summary>
[Serializable]
public class P_Mission
{
    public int tid;
    public int gtype;
    public int finished;
    public int do_number;

    public bool IsFinished()
    {
        return finished != 0;
    }

    public bool HasGetReward()
    {
        return finished == 2;
    }

    public int GetMissionDoNumber()
    {
        return do_number;
    }

    public string GetTypeString()
    {
        return MissionType.GetTypeName(gtype);
    }

    /// <summary>
    /// Sort weight of the mission group: main line first, then growth, daily, free, others.
    /// </summary>
    public int GetGtypeSortingWeight()
    {
        switch (gtype)
        {
            case MissionType.Main: return 0;
            case MissionType.Grow: return 1;
            case MissionType.Daily: return 2;
            case MissionType.Free: return 3;
            default: return 4;
        }
    }
}
