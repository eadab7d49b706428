/*
 * Runs HTTP GET requests as coroutines on a singleton component set in Awake, optionally showing a
 * loading alert while waiting. The callback receives (body, null) on success. It receives (null,
 * message) when the request reports an error or the status is not 200.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Networking;

public class _JDHttp : MonoBehaviour
{
    public static _JDHttp Instance
    {
        get;
        set;
    }

    private void Awake()
    {
        Instance = this;
    }

    private static IEnumerator DoSend(string loadingText, string url, Action<string, string> callback)
    {
        _AlertLoading alert = null;
        if (loadingText != null)
        {
            alert = Alert.Loading(loadingText);
        }
        UnityWebRequest req = UnityWebRequest.Get(url);
        yield return req.Send();
        if (alert != null)
        {
            alert.Close();
        }
        if (req.error != null)
        {
            string error = $"http error: url={req.url},\n error={req.error}";
            callback(null, error);
            yield break;
        }
        if (req.responseCode != 200)
        {
            string error = $"http error: url={req.url},\n responseCode={req.responseCode}";
            callback(null, error);
            yield break;
        }
        callback(req.downloadHandler.text, null);
    }

    /// <summary>
    /// DoSend is static, but it needs this instance to host the coroutine.
    /// </summary>
    public void Send(string loadingText, string url, Action<string, string> callBack)
    {
        StartCoroutine(DoSend(loadingText, url, callBack));
    }
}
