using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Remote calls over a JDSocket: request opcode 11, seq = request index, payload
/// ["method", params] where params is a JSON array of the arguments. The reply (opcode 1100, same
/// seq) reaches the request's CallBack(socket, json) on the socket thread; an error reply (1000)
/// goes to Request.OnError or DefaultErrorHandle on the main thread.
/// </summary>
public static class BaseRpc
{
    public const int OPCODE_REQUEST = 11;
    private const float LoadingDelay = 0.5f;

    private static int _index;
    private static readonly Dictionary<int, Request> _requests = new Dictionary<int, Request>();

    public static void Init()
    {
        MessageHandler.OnGame = OnGame;
        MessageHandler.OnError = OnError;
    }

    public static void Send(string func, string param, Action<JDSocket, string> callback, bool isLoading = false, bool isBlockTouch = false, int socketIndex = 0)
    {
        Request req = Request.Create(func, callback);
        req.IsLoading = isLoading;
        req.IsBlockTouch = isBlockTouch;
        Send(_JDSocketManager.Instance.GetSocket(socketIndex), param, req);
    }

    public static void SendWithTouchBlocking(string func, string param, Action<JDSocket, string> callback)
    {
        Send(func, param, callback, true, true);
    }

    /// <summary>
    /// Main thread. Returns the request index (the frame's seq).
    /// </summary>
    public static int Send(JDSocket socket, string param, Request req)
    {
        int index;
        lock (_requests)
        {
            index = ++_index;
            _requests[index] = req;
        }
        if (req.IsBlockTouch && _TouchBlockLayer.Instance != null)
        {
            _TouchBlockLayer.Instance.SetBlock(true);
        }
        if (req.IsLoading && _NetworkLoading.Instance != null)
        {
            _NetworkLoading.Instance.Show(index, LoadingDelay);
        }
        string head = JsonMapper.ToJson(new[] { req.Func }); // ["method"]
        string args = string.IsNullOrEmpty(param) ? "[]" : param;
        socket.SendFrame(index, OPCODE_REQUEST, head.Substring(0, head.Length - 1) + "," + args + "]");
        return index;
    }

    private static Request Take(int index)
    {
        lock (_requests)
        {
            Request req;
            if (_requests.TryGetValue(index, out req))
            {
                _requests.Remove(index);
            }
            return req;
        }
    }

    private static void Release(int index, Request req)
    {
        if (req.IsBlockTouch && _TouchBlockLayer.Instance != null)
        {
            _TouchBlockLayer.Instance.SetBlock(false);
        }
        if (req.IsLoading && _NetworkLoading.Instance != null)
        {
            _NetworkLoading.Instance.Hide(index);
        }
    }

    /// <summary>
    /// Main thread: drops every pending request (the connection is gone).
    /// </summary>
    public static void ClearRequests()
    {
        List<KeyValuePair<int, Request>> pending;
        lock (_requests)
        {
            pending = new List<KeyValuePair<int, Request>>(_requests);
            _requests.Clear();
        }
        foreach (var p in pending)
        {
            Release(p.Key, p.Value);
        }
    }

    private static void OnGame(JDSocket socket, NetMessage message)
    {
        Request req = Take(message.Index);
        if (req == null)
        {
            return;
        }
        socket.RunInMainThread(() => Release(message.Index, req));
        req.CallBack(socket, message.JsonString);
    }

    private static void OnError(JDSocket socket, NetMessage message)
    {
        Request req = Take(message.Index);
        string error = GetData(message.JsonString);
        socket.RunInMainThread(() =>
        {
            if (req != null)
            {
                Release(message.Index, req);
            }
            if (req != null && req.OnError != null)
            {
                req.OnError(error, req);
            }
            else
            {
                DefaultErrorHandle(error);
            }
        });
    }

    /// <summary>
    /// [code, data, ...] → code
    /// </summary>
    public static int GetResultCode(string json)
    {
        JsonData data = JsonMapper.ToObject(json);
        return int.Parse(data[0].ToString());
    }

    /// <summary>
    /// [code, data, ...] → data as text (a string as is, anything else as JSON).
    /// </summary>
    public static string GetData(string json)
    {
        JsonData data = JsonMapper.ToObject(json);
        if (!data.IsArray || data.Count < 2 || data[1] == null)
        {
            return string.Empty;
        }
        return data[1].IsString ? (string)data[1] : data[1].ToJson();
    }

    public static void DefaultErrorHandle(string error)
    {
        Alert.Ok(Lang.TranslateJsonString(error));
    }
}
