// Stand-in for Unity's physics: sphere and capsule colliders are spheres, box colliders are
// axis-aligned boxes; Raycast, RaycastAll and OverlapSphere skip triggers; OnTriggerEnter and
// OnTriggerExit go to both objects' scripts when a trigger starts or stops overlapping on a fixed
// step; a Rigidbody moves by its velocity; Terrain.activeTerrain answers SampleHeight.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool enabledField = true;
        public bool enabled { get => enabledField; set => enabledField = value; }
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }
        internal Vector3 WorldCenter => transform.position + transform.rotation * Scaled(center);
        internal Vector3 Scaled(Vector3 v) { var s = transform.lossyScale; return new Vector3(v.x * s.x, v.y * s.y, v.z * s.z); }
        internal float MaxScale { get { var s = transform.lossyScale; return Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
        internal virtual float Radius => 0.5f * MaxScale;
        internal virtual bool IsBox => false;
        internal Vector3 HalfExtents => IsBox ? Scaled(((BoxCollider)this).size) * 0.5f : Vector3.one * Radius;
        internal bool Live => enabledField && !destroyed && gameObject.activeInHierarchy;
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override float Radius => radius * MaxScale;
    }

    public class CapsuleCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        public float height { get; set; } = 2f;
        /// <summary>
        /// A capsule of radius 0.5 and height 2 becomes a sphere of radius 1 here, twice as wide as
        /// Unity's capsule, which stays 0.5 around its axis.
        /// </summary>
        internal override float Radius => Math.Max(radius, height / 2) * MaxScale;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override bool IsBox => true;
        internal override float Radius => HalfExtents.magnitude;
    }

    public class Collision { public Collider collider; public GameObject gameObject => collider?.gameObject; }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public bool isKinematic { get; set; }
        public Vector3 position { get => transform.position; set => transform.position = value; }
        public Quaternion rotation { get => transform.rotation; set => transform.rotation = value; }
        /// <summary>
        /// The body jumps at once in this stub, whereas Unity applies MovePosition to a kinematic
        /// body during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 p) => transform.position = p;
        public void MoveRotation(Quaternion q) => transform.rotation = q;
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
        public float distance;
        public Collider collider;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~4;
        static HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
        internal static void Reset() => overlapping = new HashSet<(Collider, Collider)>();

        static List<Collider> LiveColliders() => EngineHost.Components<Collider>().Where(c => c.Live).ToList();

        internal static void Step(float dt)
        {
            // Velocity is never changed by gravity or contacts here, unlike Unity, where a
            // non-kinematic body with useGravity, which is on by default, falls.
            foreach (var rb in EngineHost.Components<Rigidbody>())
                if (!rb.isKinematic && !rb.destroyed && rb.gameObject.activeInHierarchy) rb.transform.position += rb.velocity * dt;

            var cols = LiveColliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    // No Rigidbody is needed for trigger messages in this stub, unlike Unity,
                    // which sends OnTriggerEnter and OnTriggerExit only when at least one of the
                    // two objects has a Rigidbody.
                    if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject) continue;
                    if (Overlaps(a, b)) now.Add((a, b));
                }
            foreach (var p in now.Where(p => !overlapping.Contains(p)).ToList())
            {
                if (!p.Item1.Live || !p.Item2.Live) continue;
                EngineHost.SendMessage(p.Item1.gameObject, "OnTriggerEnter", p.Item2);
                if (p.Item1.Live && p.Item2.Live) EngineHost.SendMessage(p.Item2.gameObject, "OnTriggerEnter", p.Item1);
            }
            foreach (var p in overlapping.Where(p => !now.Contains(p)).ToList())
            {
                if (!p.Item1.Live || !p.Item2.Live) continue;
                EngineHost.SendMessage(p.Item1.gameObject, "OnTriggerExit", p.Item2);
                EngineHost.SendMessage(p.Item2.gameObject, "OnTriggerExit", p.Item1);
            }
            overlapping = now;
        }

        static bool Overlaps(Collider a, Collider b)
        {
            if (a.IsBox && b.IsBox)
            {
                Vector3 d = a.WorldCenter - b.WorldCenter, ea = a.HalfExtents, eb = b.HalfExtents;
                return Math.Abs(d.x) <= ea.x + eb.x && Math.Abs(d.y) <= ea.y + eb.y && Math.Abs(d.z) <= ea.z + eb.z;
            }
            if (a.IsBox || b.IsBox)
            {
                var box = a.IsBox ? a : b; var sph = a.IsBox ? b : a;
                return Distance(box, sph.WorldCenter) <= sph.Radius;
            }
            return Vector3.Distance(a.WorldCenter, b.WorldCenter) <= a.Radius + b.Radius;
        }

        static float Distance(Collider c, Vector3 p)
        {
            if (!c.IsBox) return Math.Max(0, Vector3.Distance(c.WorldCenter, p) - c.Radius);
            Vector3 d = p - c.WorldCenter, e = c.HalfExtents;
            var q = new Vector3(Math.Max(Math.Abs(d.x) - e.x, 0), Math.Max(Math.Abs(d.y) - e.y, 0), Math.Max(Math.Abs(d.z) - e.z, 0));
            return q.magnitude;
        }

        static bool Intersect(Collider c, Ray ray, out float dist, out Vector3 normal)
        {
            dist = 0; normal = Vector3.up;
            Vector3 o = ray.origin, d = ray.direction;
            if (c.IsBox)
            {
                Vector3 min = c.WorldCenter - c.HalfExtents, max = c.WorldCenter + c.HalfExtents;
                if (o.x > min.x && o.x < max.x && o.y > min.y && o.y < max.y && o.z > min.z && o.z < max.z) return false;
                float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = 0;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(d[i]) < 1e-9f) { if (o[i] < min[i] || o[i] > max[i]) return false; continue; }
                    float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
                    if (t1 > t2) (t1, t2) = (t2, t1);
                    if (t1 > tmin) { tmin = t1; axis = i; }
                    tmax = Math.Min(tmax, t2);
                }
                if (tmin > tmax || tmin < 0) return false;
                dist = tmin; normal = Vector3.zero; normal[axis] = -Math.Sign(d[axis]);
                return true;
            }
            Vector3 oc = o - c.WorldCenter; float r = c.Radius;
            if (oc.sqrMagnitude <= r * r) return false;
            float b = Vector3.Dot(oc, d), disc = b * b - (oc.sqrMagnitude - r * r);
            if (disc < 0) return false;
            dist = -b - (float)Math.Sqrt(disc);
            if (dist < 0) return false;
            normal = (o + d * dist - c.WorldCenter).normalized;
            return true;
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in LiveColliders())
            {
                // Triggers are never hit here, whereas Unity's queries hit triggers by default
                // unless Physics.queriesHitTriggers is turned off; OverlapSphere below skips them
                // the same way.
                if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                if (Intersect(c, ray, out float dist, out var n) && dist <= maxDistance)
                    hits.Add(new RaycastHit { point = ray.GetPoint(dist), normal = n, distance = dist, collider = c });
            }
            return hits.OrderBy(h => h.distance).ToArray();
        }
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance) => RaycastAll(new Ray(origin, direction), maxDistance);

        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var all = RaycastAll(ray, maxDistance, layerMask);
            hit = all.FirstOrDefault();
            return all.Length > 0;
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity) =>
            Raycast(new Ray(origin, direction), out hit, maxDistance);
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity) =>
            Raycast(new Ray(origin, direction), out _, maxDistance);

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            LiveColliders().Where(c => !c.isTrigger && Distance(c, position) <= radius).ToArray();
    }

    public class Terrain : Behaviour
    {
        static Terrain active;
        public static Terrain activeTerrain { get => active != null && active.isActiveAndEnabled ? active : null; set => active = value; }
        /// <summary>Flat terrain: the ground height is the terrain object's height.</summary>
        public float SampleHeight(Vector3 worldPosition) => transform.position.y;
        public Terrain() { active = this; }
    }
}
