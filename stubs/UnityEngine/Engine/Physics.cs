// Stand-in for Unity's 3D physics queries: colliders, LayerMask and Physics.Raycast against the box colliders of active objects.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // World-space box; the base collider has no shape and sits at its transform's position.
        public virtual Bounds bounds => new Bounds(transform.position, new Vector3(0f, 0f, 0f));

        internal static List<Collider> Live()
        {
            var res = new List<Collider>();
            foreach (var c in FindObjectsOfType<Collider>()) if (c.enabled) res.Add(c);
            return res;
        }
    }

    public sealed class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

        // Axis-aligned box around the collider's eight corners in world space.
        public override Bounds bounds
        {
            get
            {
                var t = transform;
                float[] mn = { float.MaxValue, float.MaxValue, float.MaxValue }, mx = { float.MinValue, float.MinValue, float.MinValue };
                for (int i = 0; i < 8; i++)
                {
                    var c = new Vector3(center.x + size.x * ((i & 1) == 0 ? -0.5f : 0.5f),
                                        center.y + size.y * ((i & 2) == 0 ? -0.5f : 0.5f),
                                        center.z + size.z * ((i & 4) == 0 ? -0.5f : 0.5f));
                    var w = t.TransformPoint(c);
                    mn[0] = Math.Min(mn[0], w.x); mn[1] = Math.Min(mn[1], w.y); mn[2] = Math.Min(mn[2], w.z);
                    mx[0] = Math.Max(mx[0], w.x); mx[1] = Math.Max(mx[1], w.y); mx[2] = Math.Max(mx[2], w.z);
                }
                return new Bounds(new Vector3((mn[0] + mx[0]) / 2, (mn[1] + mx[1]) / 2, (mn[2] + mx[2]) / 2),
                                  new Vector3(mx[0] - mn[0], mx[1] - mn[1], mx[2] - mn[2]));
            }
        }
    }

    public struct RaycastHit
    {
        internal Collider m_Collider;
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider => m_Collider;
    }

    public struct LayerMask
    {
        int m_Mask;
        static readonly string[] s_Names = new string[32];

        static LayerMask()
        {
            s_Names[0] = "Default"; s_Names[1] = "TransparentFX"; s_Names[2] = "Ignore Raycast"; s_Names[4] = "Water"; s_Names[5] = "UI";
        }

        public int value { get => m_Mask; set => m_Mask = value; }
        public static implicit operator LayerMask(int intVal) => new LayerMask { m_Mask = intVal };

        // Unity's built-in layer names; the project's own layers are only used by number.
        public static int NameToLayer(string layerName) => Array.IndexOf(s_Names, layerName);
    }

    public class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers);

        // Nearest hit along the ray among the box colliders of active objects on the masked layers.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in Collider.Live())
            {
                // Only box colliders are tested and triggers are skipped, unlike Unity, which also
                // tests other collider shapes and by default hits triggers.
                if (!(c is BoxCollider) || c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                // The test uses the collider's world-space axis-aligned bounds, so a rotated box
                // is hit anywhere in its enclosing box, unlike Unity, which tests the oriented
                // box.
                var b = c.bounds;
                if (IntersectBox(ray, b.center, b.size, out float d) && d <= best)
                {
                    best = d; found = true;
                    // The normal is just the reversed ray direction, unlike Unity, which gives the
                    // surface normal at the hit point.
                    hitInfo = new RaycastHit { m_Collider = c, point = ray.GetPoint(d), distance = d, normal = new Vector3(-ray.direction.x, -ray.direction.y, -ray.direction.z) };
                }
            }
            return found;
        }

        static bool IntersectBox(Ray ray, Vector3 center, Vector3 size, out float dist)
        {
            // Starting tmin at 0 makes a ray whose origin is inside a box hit it at distance 0,
            // unlike Unity, where such a collider is not detected.
            float tmin = 0f, tmax = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { center.x - size.x / 2, center.y - size.y / 2, center.z - size.z / 2 };
            float[] hi = { center.x + size.x / 2, center.y + size.y / 2, center.z + size.z / 2 };
            dist = 0f;
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) return false;
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                if (t1 > t2) (t1, t2) = (t2, t1);
                tmin = Math.Max(tmin, t1); tmax = Math.Min(tmax, t2);
                if (tmin > tmax) return false;
            }
            dist = tmin;
            return true;
        }
    }
}
