// Stand-in for the Unity engine: plain physics on collider bounds (Physics, Rigidbody, colliders, LayerMask).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        const int DefaultRaycastLayers = ~(1 << 2);  // all but Ignore Raycast
        internal static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        static Dictionary<Tuple<Collider, Collider>, bool> touching = new Dictionary<Tuple<Collider, Collider>, bool>();

        static Tuple<Collider, Collider> Pair(Collider a, Collider b) { return a.GetInstanceID() < b.GetInstanceID() ? Tuple.Create(a, b) : Tuple.Create(b, a); }

        static IEnumerable<Collider> Colliders()
        {
            return Engine.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, distance, layerMask);
        }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, distance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : new RaycastHit();
            return hits.Length > 0;
        }
        public static bool Raycast(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, distance, layerMask);
        }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask);
        }
        public static RaycastHit[] RaycastAll(Ray ray, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(ray.origin, ray.direction, distance, layerMask);
        }
        /// Every enabled collider whose bounds the ray enters within distance, nearest first.
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            var hits = new List<RaycastHit>();
            foreach (Collider c in Colliders())
            {
                RaycastHit hit;
                if ((layerMask & (1 << c.gameObject.layer)) != 0 && c.Cast(origin, direction, distance, out hit)) hits.Add(hit);
            }
            // Sorting by distance belongs to this stub. Unity's RaycastAll gives its hits in no
            // set order.
            return hits.OrderBy(h => h.distance).ToArray();
        }
        // One fixed step: bodies move by velocity and forces, then overlapping bounds send trigger/collision messages.
        internal static void Simulate(float dt)
        {
            foreach (GameObject g in Engine.SceneObjects())
                if (g.activeInHierarchy) foreach (Rigidbody rb in g.components.OfType<Rigidbody>().ToList()) rb.Integrate(dt);
            var now = new Dictionary<Tuple<Collider, Collider>, bool>();
            Collider[] all = Colliders().ToArray();
            var bodies = all.Select(c => c.attachedRigidbody).ToArray();
            var lo = new Vector3[all.Length];
            var hi = new Vector3[all.Length];
            for (int i = 0; i < all.Length; i++) all[i].WorldBox(out lo[i], out hi[i]);
            for (int i = 0; i < all.Length; i++)
                for (int j = i + 1; j < all.Length; j++)
                {
                    Rigidbody ra = bodies[i], rb = bodies[j];
                    if (ra == rb || !Overlap(lo[i], hi[i], lo[j], hi[j])) continue;
                    bool trigger = all[i].isTrigger || all[j].isTrigger;
                    now[Pair(all[i], all[j])] = trigger;
                    // Only a body meeting a collider that has no body is pushed out. Two
                    // overlapping bodies pass through each other here and only get messages, where
                    // Unity would separate them.
                    if (!trigger && (ra == null) != (rb == null))
                        if (ra != null) PushOut(ra, lo[i], hi[i], lo[j], hi[j]); else PushOut(rb, lo[j], hi[j], lo[i], hi[i]);
                }
            foreach (var p in now) Contact(p.Key, p.Value, touching.ContainsKey(p.Key) ? "Stay" : "Enter");
            foreach (var p in touching) if (!now.ContainsKey(p.Key) && p.Key.Item1 && p.Key.Item2) Contact(p.Key, p.Value, "Exit");
            touching = now;
        }
        // A body does not go into a collider without one (the ground, a wall): it is moved out the shortest way
        // and loses its speed that way.
        static void PushOut(Rigidbody body, Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1)
        {
            int axis = 0;
            float best = float.MaxValue, sign = 1f;
            for (int k = 0; k < 3; k++)
            {
                float up = b1[k] - a0[k], down = a1[k] - b0[k];
                if (Math.Min(up, down) < best) { best = Math.Min(up, down); axis = k; sign = up < down ? 1f : -1f; }
            }
            Vector3 n = Vector3.zero;
            n[axis] = sign;
            body.transform.position = body.transform.position + n * best;
            float into = Vector3.Dot(body.velocity, n);
            // Only the speed into the surface is removed, with no bounce and no friction, while
            // Unity's default physic material has friction.
            if (into < 0f) body.velocity = body.velocity - n * into;
        }
        static bool Overlap(Vector3 a0, Vector3 a1, Vector3 b0, Vector3 b1)
        {
            return a0.x <= b1.x && b0.x <= a1.x && a0.y <= b1.y && b0.y <= a1.y && a0.z <= b1.z && b0.z <= a1.z;
        }
        static void Contact(Tuple<Collider, Collider> p, bool trigger, string phase)
        {
            Deliver(p.Item1, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger ? (object)p.Item2 : new Collision(p.Item2));
            Deliver(p.Item2, trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger ? (object)p.Item1 : new Collision(p.Item1));
        }
        static void Deliver(Collider self, string message, object other)
        {
            if (!self) return;
            Engine.Send(self.gameObject, message, other);
            Rigidbody body = self.attachedRigidbody;
            if (body != null && body.gameObject != self.gameObject) Engine.Send(body.gameObject, message, other);
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        /// <summary>
        /// Unity gives the transform of the collider's Rigidbody when it has one. This stub always
        /// gives the collider's own transform.
        /// </summary>
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public class Collision
    {
        internal Collision(Collider other) { collider = other; }
        public Collider collider { get; private set; }
        /// <summary>
        /// Unity returns the game object of the other collider's Rigidbody when there is one, and
        /// its transform likewise. This stub always uses the collider's own.
        /// </summary>
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };

        /// Built-in layers keep Unity's numbers; a project layer gets the next user layer (8..31) on first use.
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            // A name that is not known gets a new layer here. Unity's NameToLayer returns -1 for a
            // layer that is not set up in the project.
            if (i >= 0 || string.IsNullOrEmpty(layerName) || names.Count >= 32) return i;
            names.Add(layerName);
            return names.Count - 1;
        }
    }

    // Moves by its velocity (and gravity) each fixed step; forces change the velocity.
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public bool useGravity { get; set; } = true;
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
        public void AddForce(Vector3 force, ForceMode mode)
        {
            float dt = Time.fixedDeltaTime;
            switch (mode)
            {
                // The velocity changes at once here. In Unity a force is applied only at the next
                // physics step, so velocity read right after AddForce is still unchanged.
                case ForceMode.Force: velocity += force * (dt / mass); break;
                case ForceMode.Acceleration: velocity += force * dt; break;
                case ForceMode.Impulse: velocity += force * (1f / mass); break;
                default: velocity += force; break;
            }
        }

        internal void Integrate(float dt)
        {
            if (useGravity) velocity += Physics.gravity * dt;
            transform.position = transform.position + velocity * dt;
            // No angular drag slows this spin, unlike Unity's default angularDrag of 0.05.
            Vector3 w = angularVelocity;
            if (w == Vector3.zero) return;
            float speed = w.magnitude;
            transform.rotation = Quaternion.AngleAxis(speed * dt * Mathf.Rad2Deg, w / speed) * transform.rotation;
        }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        internal Rigidbody attachedRigidbody { get { return go == null ? null : go.GetComponentInParent<Rigidbody>(); } }

        // The collider's box in its own space: center and size.
        internal virtual void LocalBox(out Vector3 center, out Vector3 size) { center = Vector3.zero; size = Vector3.one; }

        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            Vector3 c, s;
            LocalBox(out c, out s);
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = new Vector3(float.MinValue, float.MinValue, float.MinValue);
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = transform.TransformPoint(new Vector3(c.x + s.x * ((i & 1) - 0.5f), c.y + s.y * (((i >> 1) & 1) - 0.5f), c.z + s.z * (((i >> 2) & 1) - 0.5f)));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }
        public Bounds bounds { get { Vector3 a, b; WorldBox(out a, out b); return new Bounds((a + b) * 0.5f, b - a); } }

        internal float DistanceTo(Vector3 p)
        {
            Vector3 a, b;
            WorldBox(out a, out b);
            var q = new Vector3(Math.Max(a.x, Math.Min(p.x, b.x)), Math.Max(a.y, Math.Min(p.y, b.y)), Math.Max(a.z, Math.Min(p.z, b.z)));
            return (q - p).magnitude;
        }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Cast(ray.origin, ray.direction, distance, out hitInfo); }

        // Slab test of the ray against the world bounds; a ray starting inside does not hit.
        internal bool Cast(Vector3 origin, Vector3 direction, float distance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized, lo, hi;
            // Rays and overlaps use the axis-aligned world box around the transformed collider. A
            // rotated box can therefore be hit where Unity, which tests the box as oriented, would
            // miss it.
            WorldBox(out lo, out hi);
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = -1;
            for (int i = 0; i < 3; i++)
            {
                float o = origin[i], v = d[i];
                if (Math.Abs(v) < 1e-8f) { if (o < lo[i] || o > hi[i]) return false; continue; }
                float t0 = (lo[i] - o) / v, t1 = (hi[i] - o) / v;
                if (t0 > t1) { float s = t0; t0 = t1; t1 = s; }
                if (t0 > enter) { enter = t0; axis = i; }
                exit = Math.Min(exit, t1);
            }
            if (axis < 0 || enter > exit || enter < 0 || enter > distance) return false;
            Vector3 n = Vector3.zero;
            n[axis] = d[axis] > 0 ? -1f : 1f;
            hit = new RaycastHit { point = origin + d * enter, normal = n, distance = enter, collider = this };
            return true;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
        internal override void LocalBox(out Vector3 c, out Vector3 s) { c = center; s = size; }
    }
}
