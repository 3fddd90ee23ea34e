// Stand-in for the Unity engine (UnityEngine): box colliders, rigidbodies, raycasts, linecasts,
// trigger enter, and an orthographic camera. Written from the scripts' calls.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal virtual (Vector3 min, Vector3 max) Bounds() => (transform.position, transform.position);
        internal bool Usable => Alive && enabled && gameObject.activeInHierarchy;
        internal bool HasRigidbody()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.GetComponent<Rigidbody>() != null) return true;
            return false;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Raycasts and overlaps here test this world axis-aligned box around the eight transformed
        /// corners. A rotated box is therefore hit in its empty corners, unlike Unity, which tests
        /// the oriented box itself.
        /// </summary>
        internal override (Vector3 min, Vector3 max) Bounds()
        {
            Vector3 min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = center + Vector3.Scale(size * 0.5f, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
                Vector3 w = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
                max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
            }
            return (min, max);
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() => touching.Clear();

        static IEnumerable<Collider> All() => Engine.SceneObjects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Usable);

        public static bool Raycast(Ray ray, out RaycastHit hit) => Cast(ray.origin, ray.direction, float.MaxValue, out hit);

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hit) =>
            Cast(start, (end - start).normalized, (end - start).magnitude, out hit);

        /// <summary>A body with gravity rests on the static collider beneath it (the ground).</summary>
        internal static void Gravity(List<GameObject> live)
        {
            foreach (var body in live.SelectMany(g => g.components.OfType<Rigidbody>()).Where(b => b.useGravity && b.Alive).ToList())
            {
                Vector3 pos = body.transform.position;
                if (Cast(pos + Vector3.up, -Vector3.up, 3f, out RaycastHit hit, c => !c.isTrigger && !c.HasRigidbody()))
                    body.transform.position = new Vector3(pos.x, hit.point.y, pos.z);
            }
        }

        static bool Cast(Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit, Func<Collider, bool> which = null)
        {
            hit = default;
            float best = maxDistance;
            bool found = false;
            foreach (var c in All().Where(c => which == null || which(c)))
            {
                var (min, max) = c.Bounds();
                // A ray that starts inside a box enters at distance 0 and hits at its own origin
                // here. Unity's raycasts and linecasts ignore colliders that contain the origin.
                if (Slab(origin, dir, min, max, out float t) && t <= best)
                {
                    best = t;
                    found = true;
                    hit = new RaycastHit { collider = c, point = origin + dir * t };
                }
            }
            return found;
        }

        static bool Slab(Vector3 o, Vector3 d, Vector3 min, Vector3 max, out float tEnter)
        {
            float t0 = 0, t1 = float.MaxValue;
            float[] os = { o.x, o.y, o.z }, ds = { d.x, d.y, d.z }, mins = { min.x, min.y, min.z }, maxs = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(ds[i]) < 1e-8f)
                {
                    if (os[i] < mins[i] || os[i] > maxs[i]) { tEnter = 0; return false; }
                    continue;
                }
                float a = (mins[i] - os[i]) / ds[i], b = (maxs[i] - os[i]) / ds[i];
                if (a > b) (a, b) = (b, a);
                t0 = Math.Max(t0, a);
                t1 = Math.Min(t1, b);
                if (t0 > t1) { tEnter = 0; return false; }
            }
            tEnter = t0;
            return true;
        }

        static bool Overlap(Collider a, Collider b)
        {
            var (amin, amax) = a.Bounds();
            var (bmin, bmax) = b.Bounds();
            return amin.x <= bmax.x && amax.x >= bmin.x && amin.y <= bmax.y && amax.y >= bmin.y && amin.z <= bmax.z && amax.z >= bmin.z;
        }

        static bool Within(Transform t, Transform ancestor)
        {
            for (; t != null; t = t.parent) if (t == ancestor) return true;
            return false;
        }

        /// <summary>OnTriggerEnter for a trigger meeting a collider, one of them with a Rigidbody.</summary>
        internal static void Triggers(List<GameObject> live)
        {
            var colliders = live.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.Usable).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in colliders.Where(c => c.isTrigger))
                foreach (var other in colliders)
                {
                    if (other == trigger || Within(other.transform, trigger.transform) || Within(trigger.transform, other.transform)) continue;
                    if (!trigger.HasRigidbody() && !other.HasRigidbody()) continue;
                    if (!Overlap(trigger, other)) continue;
                    now.Add((trigger, other));
                    if (touching.Contains((trigger, other))) continue;
                    foreach (var mb in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (trigger.Usable && other.Usable) Engine.Call(mb, "OnTriggerEnter", other);
                    foreach (var mb in other.gameObject.components.OfType<MonoBehaviour>().ToList())
                        if (trigger.Usable && other.Usable) Engine.Call(mb, "OnTriggerEnter", trigger);
                }
            touching = now;
        }
    }

    /// <summary>An orthographic camera: orthographicSize is half the screen height in world units.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// The default is 10 here, while a new Unity camera starts at 5.
        /// </summary>
        public float orthographicSize = 10f;

        public static Camera main => Engine.SceneObjects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        float Scale => orthographicSize / (Screen.height / 2f);

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 origin = transform.position + transform.right * ((p.x - Screen.width / 2f) * Scale) + transform.up * ((p.y - Screen.height / 2f) * Scale);
            return new Ray(origin, transform.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 d = w - transform.position;
            return new Vector3(Screen.width / 2f + Vector3.Dot(d, transform.right) / Scale, Screen.height / 2f + Vector3.Dot(d, transform.up) / Scale, Vector3.Dot(d, transform.forward));
        }
    }
}
