/*
 * A floating text hint that is set up with fluent setters, starts on the next LateUpdate, tweens
 * upward with DOTween and then reports back through a destroy callback. Awake records the starting
 * positions of the child root and the text. Reset restores those positions along with the default
 * text, color, size, time and distance, so one instance can be reused. Both the show and destroy
 * callbacks must be set before Show, because DoShow calls them without checks.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using DG.Tweening;

public class _HintOld : MonoBehaviour
{
    private const int DefaultFontSize = 30;
    private const int DefaultTime = 2;
    private const int DefaultDistance = 200;

    public Transform Root { get; set; }
    public Text Text;
    public float Time;
    public float Distance;

    private Action<_HintOld> _onDestroy;
    private Vector3 _initRootPosition;
    private Vector3 _initPosition;

    private bool _toShow = false;
    private Action _onShow;

    void Awake()
    {
        // Root is the first child. Text must already be assigned here, because its local position
        // is recorded for Reset.
        Root = this.transform.GetChild(0);
        _initPosition = Text.transform.localPosition;
        _initRootPosition = Root.position;
        Reset();
    }

    public void Show()
    {
        // Only a flag is set here, and the tween starts in LateUpdate, so setters called after
        // Show in the same frame still take effect.
        this._toShow = true;
    }

    private void DoShow()
    {
        _onShow();
        // SetRelative makes Distance an offset from the current local Y. With the defaults, the
        // text moves 200 units up over 2 seconds.
        Text.transform.DOLocalMoveY(Distance, Time).SetRelative().OnComplete(delegate()
        {
            _onDestroy(this);
        });
    }

    private void LateUpdate()
    {
        if (_toShow)
        {
            DoShow();
            _toShow = false;
        }
    }

    public _HintOld SetPosition(Vector3 pos)
    {
        Text.rectTransform.position = pos;
        return this;
    }

    static private readonly Color _defaultColor = new Color(1f, 1f, 1f);
    private _HintOld SetColor(Color color)
    {
        Text.color = color;
        return this;
    }

    public _HintOld SetFontSize(int fontSize)
    {
        Text.fontSize = fontSize;
        return this;
    }

    public _HintOld SetDistance(float dis)
    {
        Distance = dis;
        return this;
    }

    public _HintOld SetTime(float time)
    {
        Time = time;
        return this;
    }

    public void Reset()
    {
        Text.text = "Error: defaultMsg";
        Text.color = _defaultColor;
        Text.fontSize = DefaultFontSize;
        Text.transform.localPosition = _initPosition;
        Root.position = _initRootPosition;

        Time = DefaultTime;
        Distance = DefaultDistance;
    }

    public void SetDestroyCallback(Action<_HintOld> callback)
    {
        this._onDestroy = callback;
    }

    public void SetOnShowCallback(Action callback)
    {
        this._onShow = callback;
    }
}
