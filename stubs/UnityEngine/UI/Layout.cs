// Stand-in for uGUI layout, canvas and scroll components (ScrollRect keeps its position and reports changes; layout itself is not computed).
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public interface ILayoutController { }
    public interface ILayoutElement { }
    public interface ILayoutGroup : ILayoutController { }
    public interface ILayoutIgnorer { }
    public interface ILayoutSelfController : ILayoutController { }

    public abstract class LayoutGroup : UIBehaviour, ILayoutElement, ILayoutGroup { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }
    public class LayoutElement : UIBehaviour, ILayoutElement, ILayoutIgnorer { }
    public class ContentSizeFitter : UIBehaviour, ILayoutSelfController { }
    public class AspectRatioFitter : UIBehaviour, ILayoutSelfController { }
    public class CanvasScaler : UIBehaviour { }
    public class GraphicRaycaster : BaseRaycaster { }

    // Positions are not laid out here, so a rebuild has nothing to do.
    public class LayoutRebuilder : ICanvasElement
    {
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour, IInitializePotentialDragHandler, IBeginDragHandler, IEndDragHandler, IDragHandler, IScrollHandler, ICanvasElement, ILayoutElement, ILayoutGroup
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }

        // (0,1) is the top-left start of a list; onValueChanged reports a change in the next LateUpdate, as in Unity.
        Vector2 m_Position = new Vector2(0f, 1f);
        Vector2 m_PrevPosition = new Vector2(0f, 1f);
        bool m_Dragging;

        RectTransform m_Content;
        // A scroll view of a missing prefab gets its content the way the prefab's would be: the "Viewport/Content" child.
        public RectTransform content { get { return m_Content ?? (m_Content = gameObject.IsPlaceholder ? transform.Find("Viewport/Content") as RectTransform : null); } set { m_Content = value; } }
        public RectTransform viewport { get; set; }
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public Vector2 velocity { get; set; }
        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();

        public Vector2 normalizedPosition
        {
            get { return m_Position; }
            set { m_Position = new Vector2(Mathf.Clamp01(value.x), Mathf.Clamp01(value.y)); }
        }
        public float verticalNormalizedPosition { get { return m_Position.y; } set { normalizedPosition = new Vector2(m_Position.x, value); } }

        public virtual void StopMovement() { velocity = Vector2.zero; }

        protected virtual void LateUpdate()
        {
            if (m_Position == m_PrevPosition) return;
            m_PrevPosition = m_Position;
            onValueChanged.Invoke(m_Position);
        }

        public virtual void OnInitializePotentialDrag(PointerEventData eventData) { velocity = Vector2.zero; }
        public virtual void OnBeginDrag(PointerEventData eventData) { m_Dragging = true; }
        public virtual void OnEndDrag(PointerEventData eventData) { m_Dragging = false; }

        // A drag or wheel moves the content by the pointer movement; the position changes by that over
        // the scrollable length (content minus viewport, 1000 units when unknown).
        public virtual void OnDrag(PointerEventData eventData) { if (m_Dragging) MoveContent(eventData.delta); }
        public virtual void OnScroll(PointerEventData eventData) { MoveContent(new Vector2(eventData.scrollDelta.x, -eventData.scrollDelta.y)); }

        void MoveContent(Vector2 delta)
        {
            var view = viewport != null ? viewport : transform as RectTransform;
            float w = Range(content, view, true), h = Range(content, view, false);
            normalizedPosition = new Vector2(m_Position.x - (horizontal ? delta.x / w : 0f), m_Position.y - (vertical ? delta.y / h : 0f));
        }

        static float Range(RectTransform content, RectTransform view, bool x)
        {
            float c = content != null ? (x ? content.rect.width : content.rect.height) : 0f;
            float v = view != null ? (x ? view.rect.width : view.rect.height) : 0f;
            return c - v > 0f ? c - v : 1000f;
        }
    }
}
