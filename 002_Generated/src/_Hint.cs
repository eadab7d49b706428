/*
 * Animates a reusable floating hint. Awake records the first child's local position as the rest
 * point. Each Show restarts DoShow, which hides the child during the delay, raises it from the
 * rest point, and then passes itself to the destroy callback. Reset restores text, font size,
 * position, visibility, Time and Distance for the next use.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 飘字提示（HintWithBg 预制体上的脚本）：Show(delay) 等待 delay 秒后显示，
/// 在 Time 秒内上升 Distance，然后交给销毁回调（通常放回池）。Reset 恢复默认值以便复用。
/// </summary>
public class _Hint : MonoBehaviour
{
    private const int DefaultFontSize = 30;
    private const float DefaultTime = 2f;
    private const float DefaultDistance = 200f;

    public Transform Root { get; set; }
    public Text Text;
    public float Time;
    public float Distance;

    private Action<_Hint> _onDestroy;
    private Vector3 _initRootPosition;
    private Coroutine _showing;

    void Awake()
    {
        Root = transform.GetChild(0);
        _initRootPosition = Root.localPosition;
        Reset();
    }

    public void Show(float delay)
    {
        // Stopping the running coroutine means a second Show starts the rise over from the rest
        // point instead of two animations fighting over Root.
        if (_showing != null)
        {
            StopCoroutine(_showing);
        }
        _showing = StartCoroutine(DoShow(delay));
    }

    private IEnumerator DoShow(float delay)
    {
        if (delay > 0)
        {
            Root.gameObject.SetActive(false);
            yield return new WaitForSeconds(delay);
        }
        Root.gameObject.SetActive(true);

        float passed = 0;
        while (passed < Time)
        {
            passed += UnityEngine.Time.deltaTime;
            var pos = _initRootPosition;
            // The offset is set from the rest point each frame, not added, and clamped. With
            // Distance 200 and Time 2, the child is 100 up after one second and exactly 200 on the
            // last frame. If Time is 0 or less, it never moves and the callback runs at once.
            pos.y += Distance * Mathf.Min(1f, passed / Time);
            Root.localPosition = pos;
            yield return null;
        }
        _showing = null;
        if (_onDestroy != null)
        {
            _onDestroy(this);
        }
    }

    public void Reset()
    {
        Text.text = string.Empty;
        Text.fontSize = DefaultFontSize;
        Root.localPosition = _initRootPosition;
        Root.gameObject.SetActive(true);
        Time = DefaultTime;
        Distance = DefaultDistance;
    }

    public void SetDestroyCallback(Action<_Hint> callback)
    {
        _onDestroy = callback;
    }
}
