/*
 * Shows the timings of loading phases in on-screen Text fields. Awake registers the instance that
 * woke most recently as Instance. Each static setter writes its time into the matching field and
 * does nothing while no instance exists or after it has been destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class _LoadingProfiler : MonoBehaviour
{
    public static _LoadingProfiler Instance { get; set; }


    public static void SetTimeConnect(float time)
    {
        if (!Instance)
        {
            return;
        }

        // time is in seconds and is shown in milliseconds: 0.25 becomes "ConnectTime: 250ms".
        Instance.TimeConnect.text =string.Format("ConnectTime: {0}ms",time*1000);
    }

    public static void SetTimeLogin(float time)
    {
        if (!Instance)
        {
            return;
        }

        Instance.TimeLogin.text = string.Format("LoginTime: {0}ms", time * 1000);
    }

    public static void SetTimeEntryLoading(float time)
    {
        if (!Instance)
        {
            return;
        }

        Instance.TimeEntryLoading.text = string.Format("EntryLoadingTime: {0}ms", time * 1000);
    }

    public static void SetTimeUinfo(float time)
    {
        if (!Instance)
        {
            return;
        }

        Instance.TimeUinfo.text = string.Format("UinfoInitTime: {0}ms", time * 1000);
    }

    public static void SetTimeLoadScene(float time)
    {
        if (!Instance)
        {
            return;
        }

        Instance.TimeLoadScene.text = string.Format("LoadSceneTime: {0}ms", time * 1000);
    }

    public Text TimeConnect;
    public Text TimeLogin;
    public Text TimeEntryLoading;
    public Text TimeUinfo;
    public Text TimeLoadScene;
    public Text TimeDelay;

    void Awake()
    {
        // A later Awake replaces Instance; the setters' check on Instance treats a destroyed
        // instance as missing.
        Instance = this;
    }
}
