/*
 * Keeps the day's activity counters from "getDayCount" and adjusts them from push messages between
 * fetches. Begin registers one listener through Init. In that listener, PirateAttacked increments
 * the pirate count, ResetCityBuildCount overwrites the build count, and a State push carrying
 * DailyReport refetches these counters and the player. The build-count helpers compare against the
 * fixed daily limit, so Info must be loaded before any push or check uses it.
 */
using System;

/// <summary>
/// 每日活动信息.
/// </summary>
public class DailyActionInfo : UniqueModule
{
    /// <summary>
    /// 每日可进行打钱建筑的次数.
    /// </summary>
    public const int MaxDailyStateBuildCount = 11;

    /// <summary>
    /// 每日可以分享战报的次数.
    /// </summary>
    public const int MaxShareBattleLogCount = 3;

    /// <summary>
    /// 每日可以分享侦查的次数.
    /// </summary>
    public const int MaxShareScoutCount = 3;

    /// <summary>
    /// 每日可以分享分享船只信息的次数.
    /// </summary>
    public const int MaxShareShipInfoCount = 3;

    /// <summary>
    /// 函数可以购买移动步数的最大值.
    /// </summary>
    public int MaxTiliBuyCount
    {
        // Looked up from the current player level on every read, so it follows level changes with
        // no caching.
        get
        {
            int level = Uinfo.Instance.Player.Info.ulevel;
            return Cfg.Role.GetData(level).tili_buy;
        }
    }

    /// <summary>
    /// 每日活动信息.
    /// </summary>
    public P_DailyAction Info { get; private set; }

    public override void Begin()
    {
        Init();
    }

    /// <summary>
    /// 记录每日活动次数.
    /// </summary>
    public void Init()
    {
        // Each call adds another listener, so calling Init a second time would apply every push
        // twice.
        EventCenter.Instance.Push.AddListener((opcode, msg) =>
        {
            switch (opcode)
            {
                case (int)EMessage.PirateAttacked:
                    {
                        Info.daily_pirate_count += 1;
                        break;
                    }

                case (int)EMessage.ResetCityBuildCount:
                    {
                        // The push text must be a plain integer; int.Parse throws otherwise.
                        Info.state_build = int.Parse(msg);
                        break;
                    }
            }
            // Every opcode reaches this check after the switch, and only State continues.
            if (opcode != (int)EMessage.State)
            {
                return;
            }
            // The message body is the action code as a number; only DailyReport triggers both
            // refreshes.
            if (Convert.ToInt32(msg) != (int)ECountryAction.DailyReport)
            {
                return;
            }
            Refresh(null);
            Uinfo.Instance.Player.Refresh(null);
        });
    }

    public void Refresh(Action callback)
    {
        Rpc.Send<P_DailyAction>("getDayCount", null, delegate (P_DailyAction data)
        {
            // Replaces the whole object, so local push adjustments give way to the server's
            // counts.
            Info = data;
            if (callback != null)
            {
                callback();
            }
        }, true, false);
    }

    /// <summary>
    /// 是否可以进行打钱建筑.
    /// </summary>
    /// <returns></returns>
    public bool CanStateBuild()
    {
        // With the limit of 11, a count of 10 still allows one more and a count of 11 blocks.
        return Info.state_build < MaxDailyStateBuildCount;
    }

    /// <summary>
    /// 获取每日打钱建筑的剩余次数.
    /// </summary>
    /// <returns></returns>
    public int GetLeftStateBuildCount()
    {
        // Example: state_build 4 leaves 7. Nothing clamps the result, so a count above 11 yields a
        // negative number.
        return MaxDailyStateBuildCount - Info.state_build;
    }
}
