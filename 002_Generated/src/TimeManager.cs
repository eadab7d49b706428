/*
 * Estimates server time on the client: after Refresh stores a server Unix timestamp and time zone,
 * ServerTimestamp adds the whole seconds elapsed since then, using the local UTC clock before any
 * sync. Update polls that estimate every frame to raise TimePassSecond and TimePass.
 */
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static int svcTimeZone;//服务器时区
    /// <summary>
    /// 每过一秒会广播的事件
    /// </summary>
    public System.Action<long> TimePassSecond;
    /// <summary>
    /// 每10帧会广播的事件
    /// </summary>
    public System.Action<long> TimePass;

    static long lastRealTime;
    static long lastTimeStamp;

    public static TimeManager Instance { get; set; }
    void Awake()
    {
        TimeManager.Instance = this;
    }

    public void Destroy()
    {
        Destroy(this);
    }

    /// <summary>
    /// 返回DateTime类型的服务器时间
    /// </summary>
    public static System.DateTime ServerDateTime
    {
        get
        {
            // svcTimeZone is in hours; e.g. 8 adds 28800 seconds, so the DateTime shows server
            // wall-clock time.
            return TimeParse.TimeStampZero.AddSeconds(ServerTimestamp + svcTimeZone * 3600);
        }
    }

    /// <summary>
    /// 传回10位数的时间戳
    /// </summary>
    public static long ServerTimestamp
    {
        get
        {
            // Example: synced at realtimeSinceStartup 100 with server ts 5000, a read at 130.7
            // gives 130 - 100 + 5000 = 5030.
            if (0 == lastTimeStamp)
                return (long)System.DateTime.UtcNow.Subtract(TimeParse.TimeStampZero).TotalSeconds;
            else
                return (long)Time.realtimeSinceStartup - lastRealTime + lastTimeStamp;
        }
    }

    public void Refresh(System.Action callback)
    {
        BaseRpc.Send("getUnixTimeStamp", null, (socket, message) =>
        {
            var data = LitJson.JsonMapper.ToObject(message);
            //6.多线程同步
            socket.RunInMainThread(() =>
            {
                if ((int)data[0] == 1)
                {
                    long ts = (long)data[1];
                    var timeZone = (int)data[2];
                    lastRealTime = (long)Time.realtimeSinceStartup;
                    lastTimeStamp = ts;
                    svcTimeZone = timeZone;
                    if (null != callback)
                        callback();
                }
                else
                {
                    BaseRpc.DefaultErrorHandle(data[1].ToString());
                }
            });
        });
    }


    static long recordTs;

    void Update()
    {
        var ts = ServerTimestamp;
        // Fires once per change of the whole-second value; if frames stall for several seconds it
        // fires once with the latest value, not once per skipped second.
        if (recordTs != ts)
        {
            recordTs = ts;
            if (null != TimePassSecond)
                TimePassSecond(ts);
        }

        if (Time.frameCount % 10 == 0)
        {
            if (null != TimePass)
                TimePass(ts);
        }
    }
    public static System.DateTime ToServerDateTime(long ts)
    {
        return TimeParse.TimeStamp2CertainDate(ts, svcTimeZone);
    }
}
