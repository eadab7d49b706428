using System;
using System.Collections;
using LitJson;

/// <summary>
/// Game RPCs on top of BaseRpc. The reply is a JSON array [resultCode, payload, ...]:
/// - typed callbacks (Action&lt;T&gt;) get ToObject&lt;T&gt;(payload) when resultCode is OK; any other code
///   shows the error text (BaseRpc.DefaultErrorHandle) and the callback is not called;
/// - JsonData callbacks get the whole reply and check the code themselves.
/// Callbacks always run on the main thread.
/// Optional arguments: isLoading (network loading mark), isBlockTouch (touch block layer), socket index.
/// </summary>
public static class Rpc
{
    public enum RESULT_CODE
    {
        OK = 1,
    }

    public enum WIN_CODE
    {
        LOSE = 0,
        WIN = 1,
    }

    public static void Send<T>(string method, string param, Action<T> callback, bool isLoading = true, bool isBlockTouch = false, int socketIndex = 0)
    {
        BaseRpc.Send(method, param, (socket, json) => OnReply(socket, json, callback), isLoading, isBlockTouch, socketIndex);
    }

    public static void Send(string method, string param, Action<JsonData> callback, bool isLoading = true, bool isBlockTouch = false, int socketIndex = 0)
    {
        Send<JsonData>(method, param, callback, isLoading, isBlockTouch, socketIndex);
    }

    public static void SendWithTouchBlocking<T>(string method, string param, Action<T> callback)
    {
        Send(method, param, callback, true, true);
    }

    public static void SendWithTouchBlocking(string method, string param, Action<JsonData> callback)
    {
        Send<JsonData>(method, param, callback, true, true);
    }

    // socket thread: parse, then run the callback on the main thread
    private static void OnReply<T>(JDSocket socket, string json, Action<T> callback)
    {
        JsonData reply;
        try
        {
            reply = JsonMapper.ToObject(json);
        }
        catch (Exception e)
        {
            socket.RunInMainThread(() => BaseRpc.DefaultErrorHandle("json error: " + e.Message));
            return;
        }
        if (typeof(T) == typeof(JsonData))
        {
            if (callback != null)
            {
                socket.RunInMainThread(() => callback((T)(object)reply));
            }
            return;
        }
        int code = GetCode(reply);
        JsonData payload = reply.IsArray && reply.Count > 1 ? reply[1] : null;
        if (code != (int)RESULT_CODE.OK)
        {
            string error = payload == null ? json : BaseRpc.GetData(json);
            socket.RunInMainThread(() => BaseRpc.DefaultErrorHandle(error));
            return;
        }
        T result;
        try
        {
            result = ToObject<T>(payload);
        }
        catch (Exception e)
        {
            socket.RunInMainThread(() => BaseRpc.DefaultErrorHandle("json error: " + typeof(T).Name + " " + e.Message));
            return;
        }
        if (callback != null)
        {
            socket.RunInMainThread(() => callback(result));
        }
    }

    private static int GetCode(JsonData reply)
    {
        if (reply == null || !reply.IsArray || reply.Count == 0 || reply[0] == null)
        {
            return 0;
        }
        JsonData c = reply[0];
        if (c.IsInt) return (int)c;
        if (c.IsLong) return (int)(long)c;
        int code;
        return int.TryParse(c.ToString(), out code) ? code : 0;
    }

    /// <summary>
    /// Maps one reply element to T, then runs IProtocolPostprocess.OnToObject on the result (or on
    /// each element of a list result).
    /// </summary>
    public static T ToObject<T>(JsonData data)
    {
        if (data == null)
        {
            return default(T);
        }
        if (typeof(T) == typeof(JsonData))
        {
            return (T)(object)data;
        }
        if (typeof(T) == typeof(string))
        {
            return (T)(object)(data.IsString ? (string)data : data.ToJson());
        }
        if (typeof(T).IsPrimitive)
        {
            // LitJson maps only objects and arrays from text: a bare number/bool/string payload is converted here
            object v = data.IsString ? (object)(string)data : data.IsBoolean ? (bool)data : data.IsDouble ? (double)data : data.IsLong ? (long)data : (object)(int)data;
            return (T)Convert.ChangeType(v, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
        }
        T result = JsonMapper.ToObject<T>(data.ToJson());
        PostProcess(result);
        return result;
    }

    private static void PostProcess(object obj)
    {
        IProtocolPostprocess p = obj as IProtocolPostprocess;
        if (p != null)
        {
            p.OnToObject();
            return;
        }
        IEnumerable list = obj as IEnumerable;
        if (list != null && !(obj is string))
        {
            foreach (object o in list)
            {
                IProtocolPostprocess item = o as IProtocolPostprocess;
                if (item != null)
                {
                    item.OnToObject();
                }
            }
        }
    }
}
