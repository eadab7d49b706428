// Stand-in for Unity's Canvas, CanvasGroup and CanvasRenderer: they keep their settings; a canvas's pixel rectangle follows its camera or the Screen.
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1 }

    public sealed class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public float planeDistance { get; set; } = 100f;
        public int sortingOrder { get; set; }
        public bool overrideSorting { get; set; }

        // A nested canvas sits under another canvas in the hierarchy.

        // The topmost canvas above (or at) this one.
        public Canvas rootCanvas
        {
            get
            {
                Canvas c = this, p;
                while ((p = c.FindParentCanvas()) != null) c = p;
                return c;
            }
        }

        Canvas FindParentCanvas()
        {
            for (var t = transform.parent; t != null; t = t.parent)
                foreach (var c in t.GetComponents<Canvas>())
                    if (c != null) return c;
            return null;
        }

        public Rect pixelRect
        {
            get
            {
                var root = rootCanvas;
                if (root.renderMode != RenderMode.ScreenSpaceOverlay && root.worldCamera != null) return root.worldCamera.pixelRect;
                return new Rect(0f, 0f, Screen.width, Screen.height);
            }
        }

    }

    public sealed class CanvasGroup : Component, ICanvasRaycastFilter
    {
        public float alpha { get; set; } = 1f;
    }

    public sealed class CanvasRenderer : Component
    {
    }
}
