/*
 * Fetches the server list over HTTP and caches it in static fields, handing it to one pending
 * callback. SetDirty forces the next Get to fetch again.
 */
using LitJson;
using System;
using UnityEngine;
public class ServerList
{
    static bool _dirty = true;
    static Action<P_ServerList> _callBack;
    static P_ServerList _serverListInfo;
    /// <summary>
    /// On a network error the callback is kept, so the retry button can pass it to Get again;
    /// cancel quits the application. On a parse failure an alert is shown, and the callback runs
    /// only if a list is already cached.
    /// </summary>
    static void OnData(string response, string errorMsg)
    {
        if (errorMsg != null)
        {
            _AlertYesNo alert = Alert.YesNo(Lang.Get("获取服务列表失败: ") + errorMsg);
            alert.SetYesButonText(Lang.Get("重试"));
            alert.SetNoButonText(Lang.Get("取消"));
            alert.SetYesCallback(() =>
            {
                Get(_callBack);
                alert.Close();
            });
            alert.SetNoCallback(Application.Quit);
            return;
        }
        else
        {
            try
            {
                // 获取服务器状态信息
                _serverListInfo = JsonMapper.ToObject<P_ServerList>(response);
            }
            catch(Exception)
            {
                string text = Lang.Get("获取服务器列表失败: json 解析失败");
                Alert.Ok(text);
            }
        }
        
        _dirty = false;

        if (_callBack != null && _serverListInfo != null)
        {
            _callBack(_serverListInfo);
        }
        _callBack = null;
    }

    public static void SetDirty()
    {
        _dirty = true;
    }

    /// <summary>
    /// A new call replaces any callback still waiting for a reply. When the cache is clean, the
    /// callback runs at once.
    /// </summary>
    public static void Get(Action<P_ServerList> callBack)
    {
        _callBack = callBack;
        if (_dirty || _serverListInfo == null)
        {
            string url = Config.GetServerListUrl();
            _JDHttp.Instance.Send(Lang.Get("正在获取服务器列表..."), url, OnData);
        }
        else
        {
            if (_callBack != null)
            {
                _callBack(_serverListInfo);
            }
            _callBack = null;
        }
    }
}
