// Stand-in for the Unity engine: plain physics. Colliders are spheres or boxes (a box is oriented with
// its transform); Raycast, SphereCast(All) and OverlapSphere test them geometrically against a layer
// mask. A step after FixedUpdate sends OnTriggerEnter/Exit(Collider) and OnCollisionEnter/Exit
// (Collision) when two colliders start or stop overlapping: a trigger message when either collider is
// a trigger, a collision message when neither is and one of them has a Rigidbody.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Collider : Component
    {
        internal bool m_enabled = true;
        public bool isTrigger;

        static Collider() { World.s_physics += Physics.Step; }

        public bool enabled { get { return m_enabled; } set { m_enabled = value; } }

        internal bool Live { get { return m_enabled && !m_destroyed && m_gameObject != null && !m_gameObject.m_destroyed && m_gameObject.m_inScene && m_gameObject.activeInHierarchy; } }
        internal Rigidbody Body { get { return transform.GetComponentInParent<Rigidbody>(); } }

        internal virtual Vector3 Center { get { return transform.position; } }
        internal virtual float Extent { get { return 0; } }
        /// <summary>The nearest point of the collider to p; p itself when it is inside.</summary>
        internal virtual Vector3 ClosestPoint(Vector3 p) { return Center; }
        internal virtual Vector3 Normal(Vector3 surface) { return (surface - Center).normalized; }
        internal float Distance(Vector3 p) { return (p - ClosestPoint(p)).magnitude; }

        /// <summary>How far a sphere of radius r goes along o + d t (d a unit vector) before it touches
        /// the collider, for a sphere that starts outside it.</summary>
        internal virtual bool Sweep(Vector3 o, Vector3 d, float r, float max, out float t)
        {
            // The distance from the moving centre to a convex collider is convex in t: find its least
            // value, then where it first comes down to r.
            t = 0;
            float hi = Mathf.Min(max, (o - Center).magnitude + Extent + r + 1);
            float a = 0, b = hi;
            for (int i = 0; i < 80; i++)
            {
                float m1 = a + (b - a) / 3, m2 = b - (b - a) / 3;
                if (Distance(o + d * m1) <= Distance(o + d * m2)) b = m2; else a = m1;
            }
            float tm = (a + b) / 2;
            if (Distance(o + d * tm) > r + 1e-5f) return false;
            a = 0; b = tm;
            for (int i = 0; i < 60; i++)
            {
                float m = (a + b) / 2;
                if (Distance(o + d * m) > r) a = m; else b = m;
            }
            t = b;
            return true;
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override Vector3 Center { get { return transform.TransformPoint(center); } }
        internal override float Extent
        {
            get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); }
        }
        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 c = Center, v = p - c;
            float r = Extent;
            return v.magnitude <= r ? p : c + v.normalized * r;
        }
        internal override bool Sweep(Vector3 o, Vector3 d, float r, float max, out float t)
        {
            Vector3 m = o - Center;
            float R = Extent + r, b = Vector3.Dot(m, d), c = m.sqrMagnitude - R * R;
            t = 0;
            float disc = b * b - c;
            if (c <= 0 || b > 0 || disc < 0) return false;
            t = -b - Mathf.Sqrt(disc);
            return t <= max;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Center { get { return transform.TransformPoint(center); } }
        internal Vector3 Half
        {
            get { Vector3 s = transform.lossyScale; return new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2; }
        }
        internal override float Extent { get { return Half.magnitude; } }
        Vector3 Local(Vector3 p) { return Quaternion.Inverse(transform.rotation) * (p - Center); }

        internal override Vector3 ClosestPoint(Vector3 p)
        {
            Vector3 l = Local(p), h = Half;
            l = new Vector3(Mathf.Clamp(l.x, -h.x, h.x), Mathf.Clamp(l.y, -h.y, h.y), Mathf.Clamp(l.z, -h.z, h.z));
            return Center + transform.rotation * l;
        }
        internal override Vector3 Normal(Vector3 surface)
        {
            Vector3 l = Local(surface), h = Half;
            float x = h.x > 0 ? Mathf.Abs(l.x) / h.x : 0, y = h.y > 0 ? Mathf.Abs(l.y) / h.y : 0, z = h.z > 0 ? Mathf.Abs(l.z) / h.z : 0;
            Vector3 n = x >= y && x >= z ? new Vector3(Math.Sign(l.x), 0, 0) : y >= z ? new Vector3(0, Math.Sign(l.y), 0) : new Vector3(0, 0, Math.Sign(l.z));
            return transform.rotation * n;
        }
        internal override bool Sweep(Vector3 o, Vector3 d, float r, float max, out float t)
        {
            if (r > 0) return base.Sweep(o, d, r, max, out t);
            // A ray: the slabs of the box in its own space.
            Quaternion inv = Quaternion.Inverse(transform.rotation);
            Vector3 lo = Local(o), ld = inv * d, h = Half;
            float near = 0, far = max;
            t = 0;
            for (int i = 0; i < 3; i++)
            {
                float p = i == 0 ? lo.x : i == 1 ? lo.y : lo.z, v = i == 0 ? ld.x : i == 1 ? ld.y : ld.z, e = i == 0 ? h.x : i == 1 ? h.y : h.z;
                if (Mathf.Abs(v) < 1e-8f) { if (p < -e || p > e) return false; continue; }
                float t1 = (-e - p) / v, t2 = (e - p) / v;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                near = Mathf.Max(near, t1); far = Mathf.Min(far, t2);
                if (near > far) return false;
            }
            t = near;
            return true;
        }

        internal void Axes(out Vector3[] axes, out float[] half)
        {
            Quaternion q = transform.rotation;
            Vector3 h = Half;
            axes = new[] { q * Vector3.right, q * Vector3.up, q * Vector3.forward };
            half = new[] { h.x, h.y, h.z };
        }
    }

    /// <summary>Its colliders and those of its children get collision messages; it does not move them.</summary>
    public class Rigidbody : Component { }

    /// <summary>
    /// Only the other collider and its Rigidbody are given here; Unity's Collision also carries
    /// contacts, relativeVelocity and impulse.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get; internal set; }
        public GameObject gameObject { get { return rigidbody != null ? rigidbody.gameObject : collider.gameObject; } }
    }

    public struct Ray
    {
        Vector3 m_origin, m_direction;
        public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }
        public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
        public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }
    }

    /// <summary>
    /// Unlike Unity's RaycastHit, there is no transform or rigidbody member here, only the
    /// collider, point, normal and distance.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    /// <summary>
    /// Only the conversions to and from int are given; Unity's LayerMask also has value, GetMask
    /// and NameToLayer.
    /// </summary>
    public struct LayerMask
    {
        int m_Mask;
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }
    }

    public static class Physics
    {
        static Dictionary<Tuple<Collider, Collider>, bool> s_contacts = new Dictionary<Tuple<Collider, Collider>, bool>(new PairComparer());

        static List<Collider> Colliders(int layerMask)
        {
            return Object.FindObjectsOfType<Collider>().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Live).ToList();
        }

        /// <summary>A collider that holds the origin is not hit, as in Unity.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return SphereCast(ray, 0, out hitInfo, maxDistance, layerMask);
        }

        /// <summary>A collider that the sphere overlaps where it starts is not hit, as in Unity.</summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Colliders(layerMask))
            {
                RaycastHit hit;
                if (Cast(c, ray, radius, maxDistance, out hit) && hit.distance > 0 && (!found || hit.distance < hitInfo.distance)) { hitInfo = hit; found = true; }
            }
            return found;
        }

        /// <summary>Every collider along the way, nearest first; one that the sphere overlaps where it
        /// starts comes with distance 0, point zero and the normal against the direction.</summary>
        public static RaycastHit[] SphereCastAll(Ray ray, float radius, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders(layerMask))
            {
                RaycastHit hit;
                if (Cast(c, ray, radius, maxDistance, out hit)) hits.Add(hit);
            }
            // The hits are sorted by distance here, while Unity's SphereCastAll returns its hits
            // in no set order.
            return hits.OrderBy(h => h.distance).ToArray();
        }

        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
        {
            return Colliders(layerMask).Where(c => c.Distance(position) <= radius).ToArray();
        }

        static bool Cast(Collider c, Ray ray, float radius, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit { collider = c };
            Vector3 o = ray.origin, d = ray.direction;
            if (c.Distance(o) <= radius)
            {
                hit.normal = -d;
                return true;
            }
            float t;
            if (!c.Sweep(o, d, radius, maxDistance, out t) || t > maxDistance) return false;
            Vector3 at = o + d * t, point = radius > 0 ? c.ClosestPoint(at) : at;
            hit.distance = Mathf.Max(t, 1e-6f);
            hit.point = point;
            hit.normal = radius > 0 && (at - point).sqrMagnitude > 1e-12f ? (at - point).normalized : c.Normal(point);
            return true;
        }

        internal static bool Overlaps(Collider a, Collider b)
        {
            if (a is BoxCollider && b is BoxCollider) return BoxBox((BoxCollider)a, (BoxCollider)b);
            if (b is SphereCollider) { Collider s = a; a = b; b = s; }
            if (a is SphereCollider) return b.Distance(a.Center) <= a.Extent;
            return false;
        }

        static bool BoxBox(BoxCollider a, BoxCollider b)
        {
            Vector3[] ua, ub;
            float[] ea, eb;
            a.Axes(out ua, out ea);
            b.Axes(out ub, out eb);
            var axes = new List<Vector3>(ua.Concat(ub));
            foreach (Vector3 x in ua)
                foreach (Vector3 y in ub)
                {
                    Vector3 n = Vector3.Cross(x, y);
                    if (n.sqrMagnitude > 1e-8f) axes.Add(n.normalized);
                }
            Vector3 between = b.Center - a.Center;
            foreach (Vector3 l in axes)
            {
                float ra = 0, rb = 0;
                for (int i = 0; i < 3; i++) { ra += ea[i] * Mathf.Abs(Vector3.Dot(ua[i], l)); rb += eb[i] * Mathf.Abs(Vector3.Dot(ub[i], l)); }
                if (Mathf.Abs(Vector3.Dot(between, l)) > ra + rb) return false;
            }
            return true;
        }

        /// <summary>Run by the frame loop after FixedUpdate.</summary>
        internal static void Step()
        {
            List<Collider> live = Colliders(~0);
            Rigidbody[] bodies = live.Select(c => c.Body).ToArray();
            var now = new Dictionary<Tuple<Collider, Collider>, bool>(new PairComparer());
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    if (a.gameObject == b.gameObject) continue;
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if (ra != null && ra == rb) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A pair with a trigger is kept even when neither collider has a Rigidbody,
                    // unlike Unity, which sends trigger messages only when one of the two has a
                    // Rigidbody.
                    if (!trigger && ra == null && rb == null) continue;
                    if (Overlaps(a, b)) now[Tuple.Create(a, b)] = trigger;
                }
            var started = now.Keys.Where(k => !s_contacts.ContainsKey(k)).ToList();
            var ended = s_contacts.Where(k => !now.ContainsKey(k.Key) && k.Key.Item1.Live && k.Key.Item2.Live).ToList();
            s_contacts = now;
            foreach (var k in started) Contact(k.Item1, k.Item2, now[k], true);
            foreach (var k in ended) Contact(k.Key.Item1, k.Key.Item2, k.Value, false);
        }

        static void Contact(Collider a, Collider b, bool trigger, bool enter)
        {
            // Only Enter and Exit messages are sent; Unity also sends OnTriggerStay and
            // OnCollisionStay on each physics step for as long as the contact lasts.
            string message = (trigger ? "OnTrigger" : "OnCollision") + (enter ? "Enter" : "Exit");
            if (trigger) { Send(a, message, b); Send(b, message, a); }
            else
            {
                Send(a, message, new Collision { collider = b, rigidbody = b.Body });
                Send(b, message, new Collision { collider = a, rigidbody = a.Body });
            }
        }

        // Unity sends these to the collider's object and to its rigidbody's, disabled scripts included.
        static void Send(Collider self, string message, object arg)
        {
            var targets = new List<GameObject> { self.gameObject };
            Rigidbody body = self.Body;
            if (body != null && body.gameObject != self.gameObject) targets.Add(body.gameObject);
            foreach (GameObject go in targets)
                foreach (MonoBehaviour b in go.m_components.OfType<MonoBehaviour>().ToArray())
                    if (!b.m_destroyed) World.Call(b, message, arg, true);
        }

        // Pairs by reference, in either order: a destroyed collider compares equal to null.
        sealed class PairComparer : IEqualityComparer<Tuple<Collider, Collider>>
        {
            public bool Equals(Tuple<Collider, Collider> x, Tuple<Collider, Collider> y)
            {
                return ReferenceEquals(x.Item1, y.Item1) && ReferenceEquals(x.Item2, y.Item2) || ReferenceEquals(x.Item1, y.Item2) && ReferenceEquals(x.Item2, y.Item1);
            }
            public int GetHashCode(Tuple<Collider, Collider> p) { return RuntimeHelpers.GetHashCode(p.Item1) ^ RuntimeHelpers.GetHashCode(p.Item2); }
        }
    }
}
