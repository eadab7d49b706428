using System.Collections.Generic;

/// <summary>
/// Tech helpers on the tech config.
/// </summary>
public class Tech
{
    /// <summary>
    /// Tech ids (cfg_tech.tid) the code checks by name.
    /// </summary>
    public enum TECH
    {
        PLAYER_DETECT = 9001, // 侦查敌方玩家
    }

    /// <summary>
    /// The first level of every tech type, in config order (cfg_tech.order, then type).
    /// </summary>
    public static List<cfg_tech> GetAllBaseTech()
    {
        var list = new List<cfg_tech>();
        foreach (var t in Cfg.Tech.GetAllData().Values)
        {
            if (Cfg.Tech.GetBaseTech(t.ttype) == t.tid)
                list.Add(t);
        }
        list.Sort((a, b) => a.order != b.order ? a.order.CompareTo(b.order) : a.ttype.CompareTo(b.ttype));
        return list;
    }
}
