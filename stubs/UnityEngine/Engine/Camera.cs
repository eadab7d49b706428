// Stand-in for Unity's Camera (simple pinhole/orthographic projection from the camera transform and the Screen size), Ray and RectTransformUtility.
using System;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3 }

    public sealed class Camera : Behaviour
    {
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public CameraClearFlags clearFlags { get; set; } = CameraClearFlags.Skybox;
        public Color backgroundColor { get; set; } = new Color(0.19f, 0.3f, 0.47f, 0f);
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        float _aspect = -1f;
        // Until set, the aspect follows the camera's pixel rectangle.
        public float aspect
        {
            get { if (_aspect > 0f) return _aspect; var p = pixelRect; return p.height > 0f ? p.width / p.height : 1f; }
            set => _aspect = value;
        }

        public Rect pixelRect
        {
            get { var r = rect; return new Rect(r.x * Screen.width, r.y * Screen.height, r.width * Screen.width, r.height * Screen.height); }
            set => rect = new Rect(value.x / Screen.width, value.y / Screen.height, value.width / Screen.width, value.height / Screen.height);
        }

        // The enabled cameras in active objects, in hierarchy order.
        public static Camera[] allCameras => FindObjectsOfType<Camera>();

        static Camera s_Main;
        static int s_MainFrame = -1;

        // The first enabled camera tagged MainCamera. Scene cameras are placeholders here (untagged),
        // so failing that, one named like Unity's default main camera, else the first one.
        // Looked up once per frame (billboards ask every frame) unless that camera went away.
        public static Camera main
        {
            get
            {
                if (s_MainFrame == Time.frameCount && s_Main != null && s_Main.isActiveAndEnabled) return s_Main;
                var all = allCameras;
                Camera found = null;
                foreach (var c in all) if (c.CompareTag("MainCamera")) { found = c; break; }
                if (found == null) foreach (var c in all) if (c.gameObject.name == "Main Camera" || c.gameObject.name == "MainCamera") { found = c; break; }
                if (found == null && all.Length > 0) found = all[0];
                s_Main = found; s_MainFrame = Time.frameCount;
                return found;
            }
        }

        // Half extents of the view at distance z along the camera's forward axis.
        void HalfExtents(float z, out float hw, out float hh)
        {
            hh = orthographic ? orthographicSize : Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * z;
            hw = hh * aspect;
        }

        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var l = transform.InverseTransformPoint(position);
            HalfExtents(l.z, out var hw, out var hh);
            if (hw == 0f || hh == 0f) return new Vector3(0.5f, 0.5f, l.z);
            return new Vector3(l.x / (2f * hw) + 0.5f, l.y / (2f * hh) + 0.5f, l.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            HalfExtents(position.z, out var hw, out var hh);
            return transform.TransformPoint(new Vector3((position.x - 0.5f) * 2f * hw, (position.y - 0.5f) * 2f * hh, position.z));
        }

        public Vector3 ViewportToScreenPoint(Vector3 position)
        {
            var p = pixelRect;
            return new Vector3(p.x + position.x * p.width, p.y + position.y * p.height, position.z);
        }

        public Vector3 ScreenToViewportPoint(Vector3 position)
        {
            var p = pixelRect;
            return new Vector3(p.width != 0f ? (position.x - p.x) / p.width : 0f, p.height != 0f ? (position.y - p.y) / p.height : 0f, position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position) => ViewportToScreenPoint(WorldToViewportPoint(position));
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(ScreenToViewportPoint(position));

        public Ray ViewportPointToRay(Vector3 position)
        {
            var v = new Vector3(position.x, position.y, nearClipPlane);
            var origin = ViewportToWorldPoint(v);
            if (orthographic) return new Ray(origin, transform.forward);
            return new Ray(origin, origin - transform.position);
        }

        public Ray ScreenPointToRay(Vector3 position) => ViewportPointToRay(ScreenToViewportPoint(position));
    }

    public struct Ray
    {
        Vector3 m_Origin, m_Direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            m_Origin = origin;
            m_Direction = Normalize(direction);
        }

        internal static Vector3 Normalize(Vector3 v)
        {
            float m = (float)Math.Sqrt(v.x * v.x + v.y * v.y + v.z * v.z);
            return m > 1e-5f ? new Vector3(v.x / m, v.y / m, v.z / m) : new Vector3(0f, 0f, 0f);
        }

        public Vector3 origin { get => m_Origin; set => m_Origin = value; }
        public Vector3 direction { get => m_Direction; set => m_Direction = Normalize(value); }
        public Vector3 GetPoint(float distance) => m_Origin + m_Direction * distance;
        public override string ToString() => $"Origin: {m_Origin}, Dir: {m_Direction}";
    }

    public sealed class RectTransformUtility
    {
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            if (cam == null) return new Vector2(worldPoint.x, worldPoint.y);
            var p = cam.WorldToScreenPoint(worldPoint);
            return new Vector2(p.x, p.y);
        }

        // Where the screen point's ray meets the rectangle's plane, in world space.
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, 0f);
            if (rect == null) return false;
            var ray = cam == null ? new Ray(new Vector3(screenPoint.x, screenPoint.y, -1000f), new Vector3(0f, 0f, 1f))
                                  : cam.ScreenPointToRay(new Vector3(screenPoint.x, screenPoint.y, 0f));
            var n = rect.TransformDirection(new Vector3(0f, 0f, 1f));
            var o = rect.position;
            float denom = Dot(n, ray.direction);
            // Unlike Unity, which returns false when the rectangle's plane lies behind the ray, a
            // negative t is accepted here and gives a point behind the ray origin.
            if (Math.Abs(denom) < 1e-6f) return false;
            float t = Dot(n, o - ray.origin) / denom;
            worldPoint = ray.GetPoint(t);
            return true;
        }

        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(0f, 0f);
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var w)) return false;
            var l = rect.InverseTransformPoint(w);
            localPoint = new Vector2(l.x, l.y);
            return true;
        }

        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    }
}
