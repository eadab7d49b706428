using System;

/// <summary>
/// Fetches the recommendation state and a random name over blocking RPCs and parses each JSON array
/// reply. Results are handed to callers on the main thread. In both replies element 0 is a status
/// where 1 means success, and any other value sends element 1 to the default error handler.
/// </summary>
public class RecomendInfo
{
    public P_Recomend Info;

    public void Refresh(Action callback)
    {
        BaseRpc.SendWithTouchBlocking("getRecommendState", null, (socket, message) =>
        {
            var data = LitJson.JsonMapper.ToObject(message);
            socket.RunInMainThread(() =>
            {
                // A successful reply is laid out as [1, state, rewardKr, name].
                if ((int)data[0] == 1)
                {
                    var info = new P_Recomend()
                    {
                        state = (int)data[1],
                        rewardKr = (int)data[2],
                        name = (string)data[3]
                    };
                    Info = info;
                    if (callback != null) callback();
                }
                else
                {
                    BaseRpc.DefaultErrorHandle(data[1].ToString());
                }
            });
        });
    }

    public void RequestRankName(Action<string> callback)
    {
        BaseRpc.SendWithTouchBlocking("getRandName", null, (socket, data) =>
        {
            var message = LitJson.JsonMapper.ToObject(data);
            // The reply is parsed on the socket callback before switching threads. Element 1 is
            // the name on success and the error text otherwise.
            var state = (int)message[0];
            var name = (string)message[1];
            socket.RunInMainThread(() =>
            {
                if (state == 1)
                {
                    // Precondition: Info must already have been set by a successful Refresh.
                    Info.name = name;
                    if (callback != null) callback(name);
                }
                else
                {
                    BaseRpc.DefaultErrorHandle(name);
                }
            });
        });
    }
}

public class P_Recomend
{
    public int state; // 0 没有被人 1 有人
    public int rewardKr;
    public string name;
}
