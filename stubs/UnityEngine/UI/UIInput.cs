// Stand-in for the player's touch and keyboard on uGUI: the host's entry points, sending the events an input module would.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public static class UIInput
    {
        static PointerEventData NewPointer(GameObject go)
        {
            var pos = go != null ? (Vector2)go.transform.position : Vector2.zero;
            return new PointerEventData(EventSystem.current) { position = pos, pressPosition = pos, button = PointerEventData.InputButton.Left, eligibleForClick = true, pointerEnter = go };
        }

        // A tap on go, as StandaloneInputModule does it: enter, down (to the first handler up the
        // hierarchy, which also selects it), up, and click when the click handler is the pressed one.
        // Returns false when go is inactive or nothing on it or above it takes the tap.
        public static bool Click(GameObject go)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var es = EventSystem.current;
            var data = NewPointer(go);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerEnterHandler);
            if (es != null && ExecuteEvents.GetEventHandler<ISelectHandler>(go) != es.currentSelectedGameObject) es.SetSelectedGameObject(null, data);
            var pressed = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            var clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            if (pressed == null) pressed = clickHandler;
            data.pointerPress = pressed;
            if (pressed != null) ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerUpHandler);
            bool clicked = pressed != null && pressed == clickHandler && go.activeInHierarchy;
            if (clicked) ExecuteEvents.Execute(pressed, data, ExecuteEvents.pointerClickHandler);
            ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerExitHandler);
            return clicked || pressed != null;
        }

        // A drag over go from one screen point to another in a few steps.
        public static bool Drag(GameObject go, Vector2 from, Vector2 to, int steps = 5)
        {
            if (go == null || !go.activeInHierarchy) return false;
            var data = new PointerEventData(EventSystem.current) { position = from, pressPosition = from, button = PointerEventData.InputButton.Left };
            var down = ExecuteEvents.ExecuteHierarchy(go, data, ExecuteEvents.pointerDownHandler);
            var target = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (target != null) ExecuteEvents.Execute(target, data, ExecuteEvents.initializePotentialDrag);
            if (target != null) { data.pointerDrag = target; data.dragging = true; ExecuteEvents.Execute(target, data, ExecuteEvents.beginDragHandler); }
            var last = from;
            for (int i = 1; i <= steps && target != null; i++)
            {
                var p = Vector2.Lerp(from, to, (float)i / steps);
                data.delta = p - last; data.position = p; last = p;
                ExecuteEvents.Execute(target, data, ExecuteEvents.dragHandler);
            }
            if (down != null) ExecuteEvents.Execute(down, data, ExecuteEvents.pointerUpHandler);
            if (target != null) { data.dragging = false; ExecuteEvents.Execute(target, data, ExecuteEvents.endDragHandler); }
            return target != null || down != null;
        }

        // Typing into a field: tap it (focus, Select events), type over the whole text, then Enter
        // (onEndEdit) when submit is set. Returns false when the field can't take input.
        public static bool Type(InputField field, string text, bool submit = true)
        {
            if (field == null || !field.IsActive() || !field.IsInteractable() || field.readOnly) return false;
            Click(field.gameObject);
            field.ActivateInputField();
            field.TypeText(text, true);
            if (submit) field.DeactivateInputField();
            return true;
        }

        // Taps the toggle when it is not yet in the wanted state.

        // Moves the slider's handle to a value (clamped and rounded by the slider).

        // Picks an option of a dropdown.
    }
}
