// Stand-in for Unity's physics queries and trigger messages (UnityEngine): box colliders as axis-aligned boxes; not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        /// <summary>
        /// The box ignores the transform's rotation and stays axis-aligned, whereas Unity's
        /// Collider.bounds encloses the rotated collider.
        /// </summary>
        public Bounds bounds
        {
            get
            {
                var s = transform.lossyScale;
                var abs = new Vector3(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z));
                return new Bounds(transform.position + Vector3.Scale(center, s), Vector3.Scale(size, abs));
            }
        }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = -5;

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        { return Cast(ray.origin, ray.direction, 0f, out hitInfo, maxDistance, layerMask); }
        /// <summary>
        /// The sphere is treated as a box grown by the radius on every axis, so near corners it
        /// hits sooner than a real sphere, and the point lies on the grown box instead of on the
        /// collider surface as in Unity.
        /// </summary>
        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        { return Cast(ray.origin, ray.direction, radius, out hitInfo, maxDistance, layerMask); }

        // Slab test against each box (grown by the radius); a box holding the origin is not hit, as in Unity.
        static bool Cast(Vector3 o, Vector3 d, float radius, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default(RaycastHit);
            d = d.normalized;
            float best = float.PositiveInfinity;
            foreach (var box in Engine.ActiveBoxes())
            {
                if (((1 << box.gameObject.layer) & layerMask) == 0) continue;
                var b = box.bounds;
                Vector3 min = b.min - Vector3.one * radius, max = b.max + Vector3.one * radius;
                float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
                int axis = -1;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float oi = o[i], di = d[i];
                    if (Math.Abs(di) < 1e-9f) { miss = oi < min[i] || oi > max[i]; continue; }
                    float t1 = (min[i] - oi) / di, t2 = (max[i] - oi) / di;
                    if (t1 > t2) { var k = t1; t1 = t2; t2 = k; }
                    if (t1 > tmin) { tmin = t1; axis = i; }
                    if (t2 < tmax) tmax = t2;
                }
                if (miss || tmax < tmin || tmin < 0f || tmin > maxDistance || tmin >= best) continue;
                best = tmin;
                var n = Vector3.zero;
                if (axis >= 0) n[axis] = d[axis] > 0 ? -1f : 1f;
                hit = new RaycastHit { collider = box, point = o + d * tmin, normal = n, distance = tmin };
            }
            return hit.collider != null;
        }

        static Dictionary<(int, int), (BoxCollider, BoxCollider)> _pairs = new Dictionary<(int, int), (BoxCollider, BoxCollider)>();
        internal static void ResetTriggers() { _pairs.Clear(); }

        // Trigger messages: pairs of active boxes (one a trigger) that overlap; Enter when they begin to, Exit when they part.
        internal static void CheckTriggers()
        {
            // Unlike Unity, neither box needs a Rigidbody for messages to be sent, and no
            // OnTriggerStay is ever sent.
            var boxes = Engine.ActiveBoxes();
            var now = new Dictionary<(int, int), (BoxCollider, BoxCollider)>();
            var events = new List<(BoxCollider, BoxCollider, string)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (!a.isTrigger && !b.isTrigger) continue;
                    if (a.transform.IsChildOf(b.transform) || b.transform.IsChildOf(a.transform)) continue;
                    if (!a.bounds.Intersects(b.bounds)) continue;
                    var key = a._id < b._id ? (a._id, b._id) : (b._id, a._id);
                    now[key] = (a, b);
                    if (!_pairs.ContainsKey(key)) events.Add((a, b, "OnTriggerEnter"));
                }
            foreach (var kv in _pairs)
            {
                var (a, b) = kv.Value;
                if (!now.ContainsKey(kv.Key) && a.isActiveAndEnabled && b.isActiveAndEnabled && !a._destroyed && !b._destroyed)
                    events.Add((a, b, "OnTriggerExit"));
            }
            _pairs = now;
            foreach (var (a, b, msg) in events)
            {
                Tell(a.gameObject, msg, b);
                Tell(b.gameObject, msg, a);
            }
        }

        static void Tell(GameObject go, string msg, Collider other)
        {
            if (go._destroyed || other._destroyed) return;
            foreach (var c in go._components.ToArray())
                if (c is MonoBehaviour && c._awoken && !c._destroyed) Engine.Send(c, msg, other);
        }
    }
}
