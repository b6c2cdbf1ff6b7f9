// Stand-in for Unity's physics: rigidbodies integrated in fixed steps, and box colliders as
// axis-aligned boxes raising trigger and collision messages.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static partial class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        internal static void Reset() { touching.Clear(); gravity = new Vector3(0, -9.81f, 0); }

        internal static void Step(float dt)
        {
            foreach (Rigidbody b in Engine.Components<Rigidbody>()) b.Integrate(dt);
            var cols = Engine.Components<Collider>().Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    Collider a = cols[i], b = cols[j];
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (ra == null && rb == null || ra == rb || !a.Overlaps(b)) continue;
                    var key = a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a);
                    now.Add(key);
                    bool trigger = a.isTrigger || b.isTrigger;
                    bool first = !touching.Contains(key);
                    if (!trigger)
                    {
                        if ((ra == null || ra.isKinematic) && (rb == null || rb.isKinematic)) { now.Remove(key); continue; }
                        if (ra != null && !ra.isKinematic) Resolve(a, b, ra);
                        else Resolve(b, a, rb);
                    }
                    Raise(key, trigger, first ? "Enter" : "Stay");
                }
            foreach (var key in touching.Where(k => !now.Contains(k)).ToList())
                if (key.Item1 && key.Item2) Raise(key, key.Item1.isTrigger || key.Item2.isTrigger, "Exit");
            touching = now;
        }

        static void Raise((Collider, Collider) key, bool trigger, string phase)
        {
            Collider a = key.Item1, b = key.Item2;
            if (trigger) { Tell(a, "OnTrigger" + phase, b); Tell(b, "OnTrigger" + phase, a); }
            else { Tell(a, "OnCollision" + phase, new Collision(b, a)); Tell(b, "OnCollision" + phase, new Collision(a, b)); }
        }

        static void Tell(Collider c, string message, object arg)
        {
            if (!c || !c.gameObject.activeInHierarchy) return;
            Engine.Send(c.gameObject, message, arg);
            Rigidbody r = c.attachedRigidbody;
            if (r != null && r.gameObject != c.gameObject) Engine.Send(r.gameObject, message, arg);
        }

        // the default material's friction: the speed along the surface drops by 0.6 of the speed
        // into it that the contact takes away, so a resting body slows by 0.6 of gravity
        const float Friction = 0.6f;
        static float Rub(float along, float into) { return Mathf.MoveTowards(along, 0, Friction * Mathf.Abs(into)); }

        static void Resolve(Collider mover, Collider other, Rigidbody body)
        {
            Bounds a = mover.bounds, b = other.bounds;
            float dx1 = b.max.x - a.min.x, dx2 = a.max.x - b.min.x, dy1 = b.max.y - a.min.y, dy2 = a.max.y - b.min.y;
            float px = Mathf.Min(dx1, dx2), py = Mathf.Min(dy1, dy2);
            Vector3 v = body.velocity;
            Transform t = body.transform;
            if (py <= px)
            {
                float push = dy1 < dy2 ? dy1 : -dy2;
                t.position += new Vector3(0, push, 0);
                if (v.y * push < 0) { v.x = Rub(v.x, v.y); v.y = 0; }
            }
            else
            {
                float push = dx1 < dx2 ? dx1 : -dx2;
                t.position += new Vector3(push, 0, 0);
                if (v.x * push < 0) { v.y = Rub(v.y, v.x); v.x = 0; }
            }
            body.relative = body.velocity;
            body.velocity = v;
        }
    }

    public partial class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1, drag, angularDrag = 0.05f;
        public bool useGravity = true, isKinematic, freezeRotation;
        internal Vector3 force, relative;
        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.Force) force += f / mass;
            else if (mode == ForceMode.Acceleration) force += f;
            else if (mode == ForceMode.Impulse) velocity += f / mass;
            else velocity += f;
        }
        public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) { AddForce(transform.rotation * f, mode); }
        /// <summary>
        /// In Unity, Sleep leaves the body asleep until it is woken or hit, and WakeUp wakes it.
        /// Here Sleep only zeroes velocity, WakeUp does nothing, and integration carries on.
        /// </summary>
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        /// <summary>
        /// Unity moves the body during the next physics step, interpolating for a kinematic body.
        /// This stub sets the transform at once.
        /// </summary>
        public void MovePosition(Vector3 p) { transform.position = p; }
        internal void Integrate(float dt)
        {
            if (isKinematic) { force = Vector3.zero; return; }
            if (useGravity) velocity += Physics.gravity * dt;
            velocity += force * dt;
            force = Vector3.zero;
            velocity *= Mathf.Clamp01(1 - drag * dt);
            transform.position += velocity * dt;
        }
    }

    public partial class Collider : Component
    {
        bool _enabled = true;
        public bool enabled { get { return _enabled; } set { _enabled = value; } }
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { for (Transform t = transform; t != null; t = t.parent) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; } }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
        internal bool Overlaps(Collider o)
        {
            Bounds a = bounds, b = o.bounds;
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
        }
    }

    public partial class BoxCollider : Collider
    {
        public Vector3 center, size = Vector3.one;
        public override Bounds bounds
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return new Bounds(transform.position + Vector3.Scale(center, s), new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)));
            }
        }
    }
    public partial class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; public override Bounds bounds { get { float r = radius * 2 * Mathf.Abs(transform.lossyScale.x); return new Bounds(transform.position + center, new Vector3(r, r, r)); } } }
    public partial class MeshCollider : BoxCollider { }

    public partial class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public Vector3 relativeVelocity { get; }
        internal Collision(Collider other, Collider self)
        {
            collider = other;
            Vector3 a = self.attachedRigidbody ? self.attachedRigidbody.velocity : Vector3.zero, b = other.attachedRigidbody ? other.attachedRigidbody.velocity : Vector3.zero;
            relativeVelocity = b - a;
        }
    }
}
