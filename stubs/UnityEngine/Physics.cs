// Stand-in for Unity's engine (UnityEngine): rays, colliders as world boxes and spheres, raycasts, trigger messages, Rigidbody.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        /// <summary>
        /// This is always the collider's transform. Unity gives the transform of the Rigidbody
        /// attached to the hit collider when there is one.
        /// </summary>
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }
        // World shape: a box (centre, half extents) unless IsSphere, then a sphere (centre, radius).
        internal virtual bool IsSphere { get { return false; } }
        internal virtual Vector3 Centre { get { return transform.position; } }
        internal virtual Vector3 HalfExtents { get { return Abs(transform.lossyScale) * 0.5f; } }
        internal virtual float Radius { get { return 0f; } }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
        /// <summary>
        /// The box stays aligned to the world axes and ignores rotation, so a box turned 45 degrees
        /// about Y is tested as if unturned. Unity's boxes turn with the transform.
        /// </summary>
        internal override Vector3 HalfExtents { get { return Abs(Vector3.Scale(transform.lossyScale, size)) * 0.5f; } }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal override bool IsSphere { get { return true; } }
        internal override Vector3 Centre { get { return transform.TransformPoint(center); } }
        internal override float Radius
        {
            get { Vector3 s = Abs(transform.lossyScale); return radius * Mathf.Max(s.x, Mathf.Max(s.y, s.z)); }
        }
    }

    // Taken as a box of size one scaled by the transform.
    public class MeshCollider : Collider { }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing moves the body here: velocity and useGravity are never applied. MovePosition
        /// sets the position at once rather than at the next physics step.
        /// </summary>
        public Vector3 velocity;
        public bool isKinematic, useGravity = true;

        public void MovePosition(Vector3 position) { transform.position = position; }
    }

    public static class Physics
    {
        // Nearest hit among enabled colliders on active objects; a ray that starts inside a shape does not hit it.
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            float best = float.PositiveInfinity;
            foreach (Collider c in Live())
            {
                float t = c.IsSphere ? HitSphere(ray, c.Centre, c.Radius) : HitBox(ray, c.Centre, c.HalfExtents);
                if (t < 0f || t >= best) continue;
                best = t;
                hit = new RaycastHit { collider = c, point = ray.GetPoint(t), distance = t };
            }
            return hit.collider != null;
        }

        static List<Collider> Live()
        {
            List<Collider> list = new List<Collider>();
            foreach (GameObject go in EngineLoop.objects)
                if (go.activeInHierarchy)
                    foreach (Collider c in go.GetComponents<Collider>()) if (c.Live) list.Add(c);
            return list;
        }

        // Distance along the ray, or -1 for a miss.
        static float HitBox(Ray r, Vector3 c, Vector3 h)
        {
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                float o = Axis(r.origin, i), d = Axis(r.direction, i), lo = Axis(c, i) - Axis(h, i), hi = Axis(c, i) + Axis(h, i);
                if (Mathf.Abs(d) < 1e-9f) { if (o < lo || o > hi) return -1f; continue; }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = Mathf.Max(near, Mathf.Min(t1, t2));
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            return near <= far && near >= 0f ? near : -1f;
        }

        static float HitSphere(Ray r, Vector3 c, float radius)
        {
            Vector3 oc = r.origin - c;
            float b = Vector3.Dot(oc, r.direction), disc = b * b - (oc.sqrMagnitude - radius * radius);
            if (disc < 0f) return -1f;
            float t = -b - Mathf.Sqrt(disc);
            return t >= 0f ? t : -1f;
        }

        static float Axis(Vector3 v, int i) { return i == 0 ? v.x : i == 1 ? v.y : v.z; }

        // Spheres come with their radius in every component of the half extents.
        static bool Overlap(bool aSphere, Vector3 ac, Vector3 ah, bool bSphere, Vector3 bc, Vector3 bh)
        {
            if (aSphere && bSphere) return (ac - bc).magnitude <= ah.x + bh.x;
            if (aSphere || bSphere)
            {
                Vector3 c = aSphere ? bc : ac, h = aSphere ? bh : ah, p = aSphere ? ac : bc;
                float radius = aSphere ? ah.x : bh.x;
                Vector3 q = new Vector3(Mathf.Clamp(p.x, c.x - h.x, c.x + h.x), Mathf.Clamp(p.y, c.y - h.y, c.y + h.y), Mathf.Clamp(p.z, c.z - h.z, c.z + h.z));
                return (p - q).magnitude <= radius;
            }
            Vector3 d = Collider.Abs(ac - bc), e = ah + bh;
            return d.x <= e.x && d.y <= e.y && d.z <= e.z;
        }

        // A pair of colliders in either order; compared by reference, since a destroyed Object equals null.
        class PairComparer : IEqualityComparer<KeyValuePair<Collider, Collider>>
        {
            public bool Equals(KeyValuePair<Collider, Collider> x, KeyValuePair<Collider, Collider> y)
            {
                return ReferenceEquals(x.Key, y.Key) && ReferenceEquals(x.Value, y.Value)
                    || ReferenceEquals(x.Key, y.Value) && ReferenceEquals(x.Value, y.Key);
            }
            public int GetHashCode(KeyValuePair<Collider, Collider> p)
            {
                return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Key) ^ System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(p.Value);
            }
        }

        static HashSet<KeyValuePair<Collider, Collider>> pairs = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());

        // Called by the frame loop after FixedUpdate: OnTriggerEnter / Stay / Exit for trigger pairs with a Rigidbody on one side.
        internal static void Simulate()
        {
            List<Collider> live = Live();
            bool[] body = live.ConvertAll(c => c.GetComponentInParent<Rigidbody>() != null).ToArray();
            // Each shape is taken once a step, not once a pair.
            Vector3[] centre = live.ConvertAll(c => c.Centre).ToArray(), half = live.ConvertAll(c => c.IsSphere ? Vector3.one * c.Radius : c.HalfExtents).ToArray();
            HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>(new PairComparer());
            for (int i = 0; i < live.Count; i++)
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // Pairs without a trigger are skipped, so solid colliders never push each
                    // other apart and no OnCollision messages are sent, unlike Unity.
                    if (!(a.isTrigger || b.isTrigger) || !(body[i] || body[j]) || a.gameObject == b.gameObject) continue;
                    if (Overlap(a.IsSphere, centre[i], half[i], b.IsSphere, centre[j], half[j])) now.Add(new KeyValuePair<Collider, Collider>(a, b));
                }
            HashSet<KeyValuePair<Collider, Collider>> before = pairs;
            pairs = now;
            foreach (KeyValuePair<Collider, Collider> p in before)
                if (!now.Contains(p)) Send(p, "OnTriggerExit");
            foreach (KeyValuePair<Collider, Collider> p in now)
                Send(p, before.Contains(p) ? "OnTriggerStay" : "OnTriggerEnter");
        }

        static void Send(KeyValuePair<Collider, Collider> p, string message)
        {
            Send(p.Key, p.Value, message);
            Send(p.Value, p.Key, message);
        }

        static void Send(Collider to, Collider other, string message)
        {
            if (to.destroyed) return;
            // Only enabled scripts get the message here. Unity sends trigger messages to disabled
            // MonoBehaviours too.
            foreach (Component c in to.gameObject.components.ToArray())
                if (c is MonoBehaviour m && m.enabled) EngineLoop.Call(m, message, other, true);
        }
    }
}
