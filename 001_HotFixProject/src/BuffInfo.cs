/*
 * Turns tech levels, server buffs and activity state into multiplier values. Each method looks up
 * the player's current tech for one tech id and scales its configured value by dividing by
 * GameConst.TenThousand. Some methods also read a server buff by id from ServerBuffInfo.
 */
using System;


public class BuffInfo : UniqueModule
{
    public bool Dirty { get; set; }

    private ServerBuffInfo serverBuffInfo
    {
        get { return main.GetModule<ServerBuffInfo>(); }
    }

    /// <summary>
    /// 获取仓库容量加成
    /// </summary>
    /// <returns></returns>
    public float GetStorageEnhanceBuff()
    {
        float buff = 0;

        P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(4000);
        if (tech != null)
        {
            // With no current tech for this id, the bonus stays at 0.
            buff = Cfg.Tech.GetTechValue(tech.tid) / GameConst.TenThousand;
        }
        JDDebug.Dump(buff, "GetStorageEnhanceBuff");
        return buff;
    }

    /// <summary>
    /// 获取派遣舰队返回时间降幅
    /// </summary>
    /// <returns></returns>
    public float GetFleetReachTimeBuff()
    {
        float buffTech = 0;
        P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(8000);
        if (tech != null)
        {
            buffTech = Cfg.Tech.GetTechValue(tech.tid);
        }

        float buffFloat = serverBuffInfo.GetBuffInfo(1001).value;
        JDDebug.Dump(new ni<float, float>(buffTech, buffFloat), "GetFleetReachTimeBuff");
        buffTech /= GameConst.TenThousand;
        buffFloat /= GameConst.TenThousand;
        // Raw values are logged before scaling, and the result shrinks as either bonus grows.
        // Taking GameConst.TenThousand as 10000, tech 2000 and server 1000 give (1 - 0.1) / (1 +
        // 0.2) = 0.75.
        float buff = (1 - buffFloat) / (1 + buffTech);

        return buff;
    }

    /// <summary>
    /// 基地士兵产出速度
    /// </summary>
    /// <returns></returns>
    public float GetSoldierProduceSpeedBuff()
    {
        float buffTech = 0;
        P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(11000);
        if (tech != null)
        {
            buffTech = Cfg.Tech.GetTechValue(tech.tid) / GameConst.TenThousand;
        }

        float buffFloat = serverBuffInfo.GetBuffInfo(1002).value;
        buffFloat /= GameConst.TenThousand;

        float buff = 1 + buffTech;
        // A server buff of 0 or below is ignored rather than zeroing the result. For example, tech
        // 0.5 with no server buff gives 1.5, which becomes 3 while the RecruitX2 activity runs.
        if (buffFloat > 0)
        {
            buff *= buffFloat;
        }
        //加倍活动
        if (ActivityManager.Instance.IsActDuration(Act.RecruitX2))
        {
            buff *= 2;
        }
        return buff;
    }

    /// <summary>
    /// 获取科技的产出buff
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public float GetResProduceBuffByTech(ResType type)
    {
        int techType = 0;
        float buff = 0;
        // Each resource type maps to its own tech id, and any other type throws.
        switch (type)
        {
            case ResType.Metal:
                techType = 2000;
                break;
            case ResType.Crystal:
                techType = 1000;
                break;
            case ResType.Energy:
                techType = 3000;
                break;
            default:
                throw new Exception("Undefiend res type: " + type);
        }

        P_Tech tech = Uinfo.Instance.Tech.GetCurrentTech(techType);
        if (tech != null)
        {
            buff = Cfg.Tech.GetTechValue(tech.tid) / GameConst.TenThousand;
        }

        return buff;
    }
}
