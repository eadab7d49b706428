using System;
using System.Collections.Generic;

/// <summary>
/// Buffs the server grants to everyone (1001 fleet speed, 1002 production …); value is in
/// ten-thousandths, end_ts is when it runs out (0 = not active).
/// </summary>
[Serializable]
public class ServerBuffInfo : UniqueModule
{
    public class P_ServerBuff
    {
        public int id;
        public float value;
        public int end_ts;
    }

    private readonly Dictionary<int, P_ServerBuff> _buffs = new Dictionary<int, P_ServerBuff>();

    public void Refresh(Action callback)
    {
        Rpc.Send<List<P_ServerBuff>>("getServerBuffInfo", null, data =>
        {
            _buffs.Clear();
            if (data != null)
            {
                foreach (var b in data)
                    _buffs[b.id] = b;
            }
            if (callback != null)
                callback();
        });
    }

    /// <summary>
    /// The buff, or an empty one (value 0, end_ts 0) when the server grants none, or it has run out.
    /// </summary>
    public P_ServerBuff GetBuffInfo(int id)
    {
        P_ServerBuff b;
        if (_buffs.TryGetValue(id, out b) && (b.end_ts == 0 || b.end_ts > TimeManager.ServerTimestamp))
            return b;
        return new P_ServerBuff { id = id };
    }
}
