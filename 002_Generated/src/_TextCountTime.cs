/*
 * Counts down against TimeManager.ServerTimestamp. Set stores the end time and the output settings
 * and draws at once, and Update keeps redrawing until the end is reached. Pause only stops the
 * redraws, so the end text and callback never appear while paused. Once the end is reached,
 * updates stop until the next Set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 倒计时文本：Set 一个结束时间戳（服务器秒），每秒显示 string.Format(format, 剩余时间)；
/// 到点后显示 endText（为 null 时保持原文本）并调用一次回调。
/// </summary>
public class _TextCountTime : MonoBehaviour
{
    public Text _text;

    private long _endTimestamp;
    private string _format = "{0}";
    private string _endText;
    private Action _endCallback;
    private bool _enableUpdate;
    private long _lastLeft = -1;

    void Awake()
    {
        if (_text == null)
        {
            _text = GetComponent<Text>();
        }
    }

    public void Set(long endTimestamp, string format, string endText, Action endCallback = null)
    {
        _endTimestamp = endTimestamp;
        _format = format ?? "{0}";
        _endText = endText;
        _endCallback = endCallback;
        _lastLeft = -1;
        _enableUpdate = true;
        Refresh();
    }

    public void Pause()
    {
        _enableUpdate = false;
    }

    void Update()
    {
        if (_enableUpdate)
        {
            Refresh();
        }
    }

    private void Refresh()
    {
        long left = _endTimestamp - TimeManager.ServerTimestamp;
        if (left <= 0)
        {
            _enableUpdate = false;
            if (_endText != null)
            {
                _text.text = _endText;
            }
            // Clearing the field before the call means the callback fires at most once, and a Set
            // made from inside it keeps its new callback.
            var cb = _endCallback;
            _endCallback = null;
            if (cb != null)
            {
                cb();
            }
            return;
        }
        // Only redraws when the whole second changes.
        if (left != _lastLeft)
        {
            _lastLeft = left;
            _text.text = string.Format(_format, GLobal.TimeFormat((float)left));
        }
    }
}
