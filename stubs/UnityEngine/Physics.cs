// Stand-in for UnityEngine (Unity engine): 2D and 3D colliders and queries. Point, ray and overlap tests are
// real geometry on the colliders' world shapes (box: transform, offset and size; circle/sphere: centre and
// radius times the largest scale axis). No dynamics: overlaps of a trigger with a Rigidbody2D on either
// side raise OnTriggerEnter2D/OnTriggerExit2D, checked once a frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Empty here: no body type, velocity or simulation; its only role is to let a collider under
    /// it take part in trigger events.
    /// </summary>
    public class Rigidbody2D : Component { }

    public abstract class Collider2D : Behaviour
    {
        public Vector2 offset;
        public bool isTrigger;
        internal abstract bool Contains(Vector2 p);
        internal abstract Vector2 ClosestPoint(Vector2 p);
        internal abstract void Aabb(out Vector2 min, out Vector2 max);
        internal abstract float RayEntry(Vector2 o, Vector2 d);
        protected float MaxScale => MathF.Max(MathF.Abs(transform.lossyScale.x), MathF.Abs(transform.lossyScale.y));

        protected internal override void EngineUpdate() => Physics2D.StepTriggers();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        Vector2 Local(Vector2 p) => (Vector2)transform.InverseTransformPoint(p) - offset;
        internal override bool Contains(Vector2 p)
        {
            var l = Local(p);
            return MathF.Abs(l.x) <= size.x / 2 && MathF.Abs(l.y) <= size.y / 2;
        }
        internal override Vector2 ClosestPoint(Vector2 p)
        {
            var l = Local(p);
            var c = new Vector2(Math.Clamp(l.x, -size.x / 2, size.x / 2), Math.Clamp(l.y, -size.y / 2, size.y / 2)) + offset;
            return transform.TransformPoint(c);
        }
        internal override void Aabb(out Vector2 min, out Vector2 max)
        {
            min = new Vector2(float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 4; i++)
            {
                Vector2 c = transform.TransformPoint(offset + new Vector2((i & 1) == 0 ? -size.x / 2 : size.x / 2, i < 2 ? -size.y / 2 : size.y / 2));
                min = new Vector2(MathF.Min(min.x, c.x), MathF.Min(min.y, c.y));
                max = new Vector2(MathF.Max(max.x, c.x), MathF.Max(max.y, c.y));
            }
        }
        internal override float RayEntry(Vector2 o, Vector2 d)
        {
            Vector2 lo = Local(o), ld = Local(o + d) - lo;
            float t0 = 0f, t1 = float.PositiveInfinity;
            return RayGeometry.Slab(lo.x, ld.x, size.x / 2, ref t0, ref t1) && RayGeometry.Slab(lo.y, ld.y, size.y / 2, ref t0, ref t1) ? t0 : -1f;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
        Vector2 Center => transform.TransformPoint(offset);
        float R => radius * MaxScale;
        internal override bool Contains(Vector2 p) => (p - Center).magnitude <= R;
        internal override Vector2 ClosestPoint(Vector2 p) => Contains(p) ? p : Center + (p - Center).normalized * R;
        internal override void Aabb(out Vector2 min, out Vector2 max)
        {
            min = Center - new Vector2(R, R);
            max = Center + new Vector2(R, R);
        }
        internal override float RayEntry(Vector2 o, Vector2 d) => RayGeometry.SphereEntry(o, d, Center, R);
    }

    /// <summary>
    /// Only collider and point are filled in; Unity's hit also reports distance, normal and
    /// fraction, which this stub lacks.
    /// </summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static int lastStep = -1;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        // Live colliders, nearest to the camera (lowest z) first.
        static IEnumerable<Collider2D> Live() => Object.FindObjectsOfType<Collider2D>()
            .Where(c => c.isActiveAndEnabled && c.gameObject.layer != 2).OrderBy(c => c.transform.position.z);

        public static Collider2D OverlapPoint(Vector2 point) => OverlapPointAll(point).FirstOrDefault();
        public static Collider2D[] OverlapPointAll(Vector2 point) => Live().Where(c => c.Contains(point)).ToArray();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity) =>
            RaycastAll(origin, direction, distance).FirstOrDefault();
        public static RaycastHit2D[] RaycastAll(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity)
        {
            if (direction.sqrMagnitude < 1e-12f)
                return OverlapPointAll(origin).Select(c => new RaycastHit2D { collider = c, point = origin }).ToArray();
            var d = direction.normalized;
            return Live().Select(c => (c, t: c.RayEntry(origin, d))).Where(x => x.t >= 0 && x.t <= distance)
                .OrderBy(x => x.t).Select(x => new RaycastHit2D { collider = x.c, point = origin + d * x.t }).ToArray();
        }

        static bool Overlap(Collider2D a, Collider2D b)
        {
            if (a is CircleCollider2D || b is CircleCollider2D)
            {
                var (c, o) = a is CircleCollider2D ? (a, b) : (b, a);
                Vector2 p = c.transform.TransformPoint(c.offset);
                return c.Contains(o.ClosestPoint(p)) || o.Contains(p);
            }
            // Two boxes count as overlapping when their world-axis bounding rectangles meet, so
            // rotated boxes can touch here where Unity, which tests the true shapes, would find no
            // contact.
            a.Aabb(out var amin, out var amax);
            b.Aabb(out var bmin, out var bmax);
            return amin.x <= bmax.x && bmin.x <= amax.x && amin.y <= bmax.y && bmin.y <= amax.y;
        }

        static bool HasBody(Collider2D c) => c.GetComponentInParent<Rigidbody2D>() != null;

        internal static void StepTriggers()
        {
            if (Time.frameCount == lastStep) return;
            lastStep = Time.frameCount;
            var live = Object.FindObjectsOfType<Collider2D>().Where(c => c.isActiveAndEnabled).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                    if ((live[i].isTrigger || live[j].isTrigger) && (HasBody(live[i]) || HasBody(live[j])) && Overlap(live[i], live[j]))
                        now.Add(live[i].GetInstanceID() < live[j].GetInstanceID() ? (live[i], live[j]) : (live[j], live[i]));
            // Only enter and exit are raised; Unity also sends OnTriggerStay2D for each pair that
            // stays in contact, which this stub never does.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
                Send("OnTriggerExit2D", a, b);
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList())
                Send("OnTriggerEnter2D", a, b);
            touching = now;
        }

        static void Send(string message, Collider2D a, Collider2D b)
        {
            if (a && b && a.gameObject != b.gameObject)
            {
                a.SendMessage(message, b, SendMessageOptions.DontRequireReceiver);
                b.SendMessage(message, a, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    public abstract class Collider : Behaviour
    {
        internal abstract float RayEntry(Vector3 o, Vector3 d);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        internal override float RayEntry(Vector3 o, Vector3 d)
        {
            Vector3 lo = transform.InverseTransformPoint(o), ld = transform.InverseTransformPoint(o + d) - lo;
            float t0 = 0f, t1 = float.PositiveInfinity;
            return RayGeometry.Slab(lo.x, ld.x, size.x / 2, ref t0, ref t1) && RayGeometry.Slab(lo.y, ld.y, size.y / 2, ref t0, ref t1)
                && RayGeometry.Slab(lo.z, ld.z, size.z / 2, ref t0, ref t1) ? t0 : -1f;
        }
    }

    /// <summary>
    /// Unity's SphereCollider also has a center offset; here the sphere always sits at the
    /// transform position.
    /// </summary>
    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        internal override float RayEntry(Vector3 o, Vector3 d)
        {
            var s = transform.lossyScale;
            float r = radius * MathF.Max(MathF.Abs(s.x), MathF.Max(MathF.Abs(s.y), MathF.Abs(s.z)));
            return RayGeometry.SphereEntry(o, d, transform.position, r);
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        /// <summary>
        /// A ray that starts inside a collider hits it at distance 0 here, since both shape tests
        /// return 0 for an inside origin, whereas Unity's Physics.Raycast does not detect colliders
        /// that contain its origin.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var d = ray.direction.normalized;
            var best = Object.FindObjectsOfType<Collider>()
                .Where(c => c.isActiveAndEnabled && (layerMask & (1 << c.gameObject.layer)) != 0)
                .Select(c => (c, t: c.RayEntry(ray.origin, d))).Where(x => x.t >= 0 && x.t <= maxDistance)
                .OrderBy(x => x.t).FirstOrDefault();
            hitInfo = best.c == null ? default : new RaycastHit { collider = best.c, point = ray.origin + d * best.t };
            return best.c != null;
        }
    }

    static class RayGeometry
    {
        // Clips the ray's entry/exit interval [t0, t1] by one axis of a box centred on 0 with half-size h.
        internal static bool Slab(float s, float v, float h, ref float t0, ref float t1)
        {
            if (MathF.Abs(v) < 1e-9f) return MathF.Abs(s) <= h;
            float ta = (-h - s) / v, tb = (h - s) / v;
            t0 = MathF.Max(t0, MathF.Min(ta, tb));
            t1 = MathF.Min(t1, MathF.Max(ta, tb));
            return t0 <= t1;
        }

        // Distance along the unit direction d from o to where the ray enters the sphere; 0 if o is inside, -1 if missed.
        internal static float SphereEntry(Vector3 o, Vector3 d, Vector3 c, float r)
        {
            Vector3 m = o - c;
            float b = Vector3.Dot(m, d), q = m.sqrMagnitude - r * r;
            if (q <= 0) return 0f;
            float disc = b * b - q;
            if (b > 0 || disc < 0) return -1f;
            return -b - MathF.Sqrt(disc);
        }
    }
}
