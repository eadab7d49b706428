using System;
using System.Collections.Generic;

/// <summary>
/// Which functions the server has switched on (rank, cdkey, policy, review server …); read once and
/// kept for the session.
/// </summary>
[Serializable]
public class ServerInfoOpen : UniqueModule
{
    private P_ServerInfoOpen _info;
    private List<Action<P_ServerInfoOpen>> _waiting;

    /// <summary>
    /// Calls back with the cached switches, or asks the server first; callers that ask while the
    /// request is out are answered together.
    /// </summary>
    public void GetOrRequest(Action<P_ServerInfoOpen> callback)
    {
        if (_info != null)
        {
            if (callback != null)
                callback(_info);
            return;
        }
        if (_waiting != null)
        {
            _waiting.Add(callback);
            return;
        }
        _waiting = new List<Action<P_ServerInfoOpen>> { callback };
        Rpc.Send<P_ServerInfoOpen>("getServerInfoOpen", null, data =>
        {
            _info = data ?? new P_ServerInfoOpen();
            List<Action<P_ServerInfoOpen>> list = _waiting;
            _waiting = null;
            foreach (var cb in list)
            {
                if (cb != null)
                    cb(_info);
            }
        });
    }
}
