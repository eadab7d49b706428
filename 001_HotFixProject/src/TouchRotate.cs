using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Turns horizontal drags on a touch panel into rotation angles for the displayed ship
/// (_ShipDisplayControl sets OnTouchRotate).
/// </summary>
public class TouchRotate
{
    /// <summary>
    /// Degrees per pixel of horizontal drag.
    /// </summary>
    public const float Speed = 0.5f;

    public static Action<float> OnTouchRotate;

    public TouchRotate(Transform panel)
    {
        GameObject obj = panel.gameObject;
        var trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
            trigger = obj.AddComponent<EventTrigger>();
        if (trigger.triggers == null)
            trigger.triggers = new List<EventTrigger.Entry>();
        var entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.Drag;
        entry.callback.AddListener(OnDrag);
        trigger.triggers.Add(entry);
    }

    private static void OnDrag(BaseEventData data)
    {
        var pointer = data as PointerEventData;
        if (pointer == null || OnTouchRotate == null)
            return;
        OnTouchRotate(-pointer.delta.x * Speed);
    }
}
