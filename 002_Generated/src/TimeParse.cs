using System;

/// <summary>
/// Unix timestamps and countdown text.
/// </summary>
public static class TimeParse
{
    public static readonly DateTime TimeStampZero = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

    // the time at ts in a zone timeZone hours from UTC
    public static DateTime TimeStamp2CertainDate(long ts, int timeZone)
    {
        return TimeStampZero.AddSeconds(ts + timeZone * 3600L);
    }

    /// <summary>
    /// 3725 → "01:02:05"; without showHour, under an hour gives "mm:ss".
    /// </summary>
    public static string Seconds2Countdown(long seconds, bool showHour)
    {
        return GLobal.TimeFormat(seconds, !showHour);
    }
}
