/*
 * Turns uncaught exceptions and failed asserts reported through Unity's log into an on-screen
 * error alert. The alert carries version, user, server, time and platform details. Init stores the
 * detail providers and subscribes to Application.logMessageReceived only once. The handler shows
 * at most one alert at a time: the alert is tracked in _alert, which is cleared when a button on
 * the alert is clicked or when Clear closes it. ShowAlert trims and spaces out the stack trace
 * before composing the message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class JDDefaultExceptionHandle
{
    /// <summary>
    /// Guards the log subscription, so a repeated Init replaces the providers without attaching a
    /// second handler.
    /// </summary>
    private static bool _hasInited;
    private static _AlertError _alert;
    private static IPlatform _platform;
    private static Func<string> _getServerInfo;
    private static Func<string> _getVersion;
    private static Action _handler;
    private static Func<string> _getUid;

 
    public static void Init(Action handler, IPlatform platform, Func<string> getServerInfo, Func<string> getVersion,
        Func<string> getUid)
    {
        Clear();
        _getServerInfo = getServerInfo;
        _getVersion = getVersion;
        _getUid = getUid;
        _handler = handler;
        _platform = platform;
        if (_hasInited==true)
        {
            return;
        }
        Application.logMessageReceived += ApplicationOnLogMessageReceived;
        _hasInited = true;
    }

    public static void Clear()
    {
        if (_alert)
        {
            _alert.Close();
            _alert = null;
        }
    }


    private static void ApplicationOnLogMessageReceived(string condition, string stackTrace, LogType type)
    {
        // While an alert is showing, further errors are dropped rather than stacked.
        if (_alert)
        {
            return;
        }

        // Only Exception and Assert entries raise the alert; Error and Warning logs pass through
        // untouched.
        if (type == LogType.Exception || type == LogType.Assert)
        {
            ShowAlert(condition, stackTrace);
        }
    }

    private static StringBuilder _sb = new StringBuilder();
    /// <summary>
    /// Returns true when ILRuntime frames are followed by at least one other frame; _sb then holds
    /// every line from the first non-ILRuntime line after them to the end. Example: lines A,
    /// ILRuntime.X, ILRuntime.Y, B, C leave B and C. A trace with no ILRuntime lines, or one ending
    /// with them, returns false.
    /// </summary>
    private static bool TryFilterIlrTrace(string stackTrace)
    {
        _sb.Remove(0, _sb.Length);
        string[] arr = stackTrace.Split('\n');
        bool showAll = false;
        bool hasIlr = false;
        for (int i = 0; i < arr.Length; i++)
        {
            string line = arr[i];
            if (line.StartsWith("ILRuntime."))
            {
                hasIlr = true;
            }
            else if (hasIlr)
            {
                showAll = true;
            }

            if (showAll)
            {
               _sb.AppendLine(line); 
            }
        }

        return hasIlr && showAll;
    }


    internal static void ShowAlert(string condition, string stackTrace)
    {
        // Removes the path prefix up to "Scripts/" in each frame; the greedy .* stops at the last
        // "Scripts/" on the line, since it never crosses a newline.
        stackTrace = Regex.Replace(stackTrace, "at .*Scripts/", "at ");

        if (TryFilterIlrTrace(stackTrace))
        {
            stackTrace = _sb.ToString();
        }

        // Doubles the line breaks so that frames are separated by blank lines in the alert.
        stackTrace = stackTrace.Replace("\n", "\n\n");

        // Each detail shows the text "null" when its provider was not supplied.
        string version = "null";
        if (_getVersion != null)
        {
            version = _getVersion();
        }

        string server = "null";
        if (_getServerInfo != null)
        {
            server = _getServerInfo();
        }

        string uid = "null";

        if (_getUid != null)
        {
            uid = _getUid();
        }

        string platform = "null";
        string channel = "null";
        if (_platform != null)
        {
            platform = _platform.getPlatformName();
            channel = _platform.GetChannel();
        }

        string time = DateTime.Now.ToString();
        string head = string.Format("Version={0},Uid={1},Server={2},Time={3},Platform={4},channel={5}\n\n", version,
            uid, server, time, platform, channel);

        string error = head + condition + "\n\n" + stackTrace;

        // The button callback clears _alert so the next exception can open a new alert; the Yes
        // button runs the Init handler only when one was given.
        _AlertError al = Alert.Error(error);
        al.SetButtonClickCallback(() =>
        {
            _alert = null;
        });

        al.SetYesButonText(Lang.Get("退出游戏"));
        if (_handler != null)
        {
            al.SetYesCallback(_handler);
        }
        _alert = al;
    }
}
