using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One on/off switch row of the settings: clicking the switch flips it, shows the "On" or "Off"
/// mark and calls the enable or disable callback. SetDefaultState only sets the shown state.
/// </summary>
public class _SetFunctionEnable
{
    private readonly Button _btn;
    private readonly GameObject _on;
    private readonly GameObject _off;
    private bool _enable;
    private Action _onEnable;
    private Action _onDisable;

    public _SetFunctionEnable(Transform trs)
    {
        _btn = trs.Find<Button>("Switch", true);
        _on = trs.Find("Switch/On").gameObject;
        _off = trs.Find("Switch/Off").gameObject;
        _btn.onClick.SetListener(() =>
        {
            SetState(!_enable);
            Action cb = _enable ? _onEnable : _onDisable;
            if (cb != null)
            {
                cb();
            }
        });
    }

    public bool IsEnable
    {
        get { return _enable; }
    }

    public _SetFunctionEnable SetDefaultState(bool enable)
    {
        SetState(enable);
        return this;
    }

    public _SetFunctionEnable OnEnableClick(Action callback)
    {
        _onEnable = callback;
        return this;
    }

    public _SetFunctionEnable OnDisableClick(Action callback)
    {
        _onDisable = callback;
        return this;
    }

    private void SetState(bool enable)
    {
        _enable = enable;
        _on.SetActive(enable);
        _off.SetActive(!enable);
    }
}
