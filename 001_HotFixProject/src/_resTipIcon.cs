using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Resource tip over a resource field: the "half" or "full" storage icon; clicking it runs the
/// callback. Hide(true) hides it only while something else (the progress bar) uses the place and
/// Resume brings it back; Hide(false) hides it for good until the next Show.
/// </summary>
public class _resTipIcon
{
    public Transform transform { get; private set; }

    private readonly GameObject _half;
    private readonly GameObject _full;
    private Action _callback;
    private bool _shown;
    private bool _suspended;

    public _resTipIcon(Transform trs)
    {
        transform = trs;
        _half = trs.Find("Btn/Half").gameObject;
        _full = trs.Find("Btn/Full").gameObject;
        trs.FindButton("Btn", true).onClick.SetListener(() =>
        {
            if (_callback != null) _callback();
        });
    }

    public void SetCallback(Action callback)
    {
        _callback = callback;
    }

    public void Show(ResTipIconType type)
    {
        _half.SetActive(type == ResTipIconType.Half);
        _full.SetActive(type == ResTipIconType.Full);
        _shown = true;
        Apply();
    }

    public void Hide(bool active)
    {
        if (active)
        {
            _suspended = true;
        }
        else
        {
            _shown = false;
        }
        Apply();
    }

    public void Resume()
    {
        _suspended = false;
        Apply();
    }

    private void Apply()
    {
        transform.gameObject.SetActive(_shown && !_suspended);
    }
}
