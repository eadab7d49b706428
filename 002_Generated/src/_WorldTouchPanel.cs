/*
 * Forwards UI pointer events on this object to three parameterless callbacks set by Init. The
 * event data is dropped, so the callbacks get no position or delta, and any callback left null is
 * skipped.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 世界地图的触摸层（全屏 UI）：按下、拖动、抬起分别调用 Init 传入的三个回调
/// </summary>
public class _WorldTouchPanel : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler
{
    private Action _onTouchDown;
    private Action _onTouchMove;
    private Action _onTouchUp;

    public void Init(Action onTouchDown, Action onTouchMove, Action onTouchUp)
    {
        _onTouchDown = onTouchDown;
        _onTouchMove = onTouchMove;
        _onTouchUp = onTouchUp;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (_onTouchDown != null) _onTouchDown();
    }

    /// <summary>
    /// OnDrag starts only after the EventSystem's drag threshold is passed. OnPointerUp reaches
    /// this object only because it also implements IPointerDownHandler.
    /// </summary>
    public void OnDrag(PointerEventData eventData)
    {
        if (_onTouchMove != null) _onTouchMove();
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if (_onTouchUp != null) _onTouchUp();
    }
}
