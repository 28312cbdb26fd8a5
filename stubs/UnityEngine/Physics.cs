// Stand-in for the Unity engine's physics (not Unity itself): spheres and axis-aligned boxes,
// overlap and ray queries, bodies that move by their velocity, and trigger messages. No gravity and
// no collisions between solid bodies.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 center => transform.position;

        /// <summary>
        /// The point of the collider nearest to a world point.
        /// </summary>
        internal abstract Vector3 Closest(Vector3 point);

        /// <summary>
        /// How far along the ray the collider is entered, or -1: a ray that starts inside misses.
        /// </summary>
        internal abstract float Hit(Vector3 origin, Vector3 direction);

        internal virtual bool Overlaps(Collider other) => other.Overlaps(this);
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;

        float worldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        internal override Vector3 Closest(Vector3 point)
        {
            Vector3 away = point - center;
            return away.magnitude <= worldRadius ? point : center + away.normalized * worldRadius;
        }

        internal override float Hit(Vector3 origin, Vector3 direction)
        {
            Vector3 m = origin - center;
            float b = Vector3.Dot(m, direction);
            float c = m.sqrMagnitude - worldRadius * worldRadius;
            float discriminant = b * b - c;
            if (c <= 0 || b > 0 || discriminant < 0)
            {
                return -1;
            }
            return -b - MathF.Sqrt(discriminant);
        }

        internal override bool Overlaps(Collider other) => (other.Closest(center) - center).magnitude <= worldRadius;
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;

        /// <summary>
        /// Rotation is ignored here, so every box stays axis-aligned; Unity's box colliders turn
        /// with their transform.
        /// </summary>
        Vector3 half => Vector3.Scale(size, transform.lossyScale) / 2;
        Vector3 min => center - half;
        Vector3 max => center + half;

        internal override Vector3 Closest(Vector3 point) => new Vector3(
            Math.Clamp(point.x, min.x, max.x), Math.Clamp(point.y, min.y, max.y), Math.Clamp(point.z, min.z, max.z));

        internal override float Hit(Vector3 origin, Vector3 direction)
        {
            float enter = float.NegativeInfinity, leave = float.PositiveInfinity;
            float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
            float[] low = { min.x, min.y, min.z }, high = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-8f)
                {
                    if (o[i] < low[i] || o[i] > high[i])
                    {
                        return -1;
                    }
                    continue;
                }
                float t1 = (low[i] - o[i]) / d[i], t2 = (high[i] - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(t1, t2));
                leave = Math.Min(leave, Math.Max(t1, t2));
            }
            return enter >= 0 && enter <= leave ? enter : -1;
        }

        internal override bool Overlaps(Collider other)
        {
            if (other is BoxCollider box)
            {
                return min.x <= box.max.x && box.min.x <= max.x && min.y <= box.max.y && box.min.y <= max.y && min.z <= box.max.z && box.min.z <= max.z;
            }
            return base.Overlaps(other);
        }
    }

    /// <summary>
    /// A body that moves by its velocity each step, slowed by its drag.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;

        /// <summary>
        /// This sets the position at once; Unity moves the body there during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public struct Ray
    {
        public Vector3 origin, direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static Dictionary<long, (Collider, Collider)> touching = new Dictionary<long, (Collider, Collider)>();

        static Collider[] Colliders() => Object.FindObjectsOfType<Collider>().Where(c => c.enabled).ToArray();

        public static Collider[] OverlapSphere(Vector3 position, float radius) =>
            Colliders().Where(c => (c.Closest(position) - position).magnitude <= radius).ToArray();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = Cast(ray.origin, ray.direction, layerMask, true);
            return hitInfo.collider && hitInfo.distance <= maxDistance;
        }

        /// <summary>
        /// The nearest collider on the ray whose layer is in the mask, with its distance.
        /// </summary>
        internal static RaycastHit Cast(Vector3 origin, Vector3 direction, int layerMask, bool triggers)
        {
            direction = direction.normalized;
            return Colliders()
                .Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && (triggers || !c.isTrigger))
                .Select(c => new RaycastHit { collider = c, distance = c.Hit(origin, direction) })
                .Where(hit => hit.distance >= 0).OrderBy(hit => hit.distance).FirstOrDefault();
        }

        /// <summary>
        /// Moves the bodies, then sends OnTriggerEnter, OnTriggerStay and OnTriggerExit for every pair
        /// of overlapping colliders of which one is a trigger, to the scripts on both objects.
        /// </summary>
        internal static void Step()
        {
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
            {
                body.transform.position += body.velocity * Time.deltaTime;
                body.velocity *= Math.Max(0, 1 - body.drag * Time.deltaTime);
            }
            Collider[] colliders = Colliders();
            var now = new Dictionary<long, (Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Unless Rigidbody is attached, Unity sends no trigger messages; here any
                    // overlapping pair with a trigger gets them, bodies or not.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && a.Overlaps(b))
                    {
                        now[Math.Min(a.id, b.id) * 100000000L + Math.Max(a.id, b.id)] = (a, b);
                    }
                }
            }
            foreach (var pair in now)
            {
                Send(pair.Value, touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
            }
            foreach (var pair in touching.Where(p => !now.ContainsKey(p.Key) && p.Value.Item1 && p.Value.Item2))
            {
                Send(pair.Value, "OnTriggerExit");
            }
            touching = now;
        }

        static void Send((Collider a, Collider b) pair, string message)
        {
            PlayerLoop.SendAll(pair.a.gameObject, message, pair.b);
            PlayerLoop.SendAll(pair.b.gameObject, message, pair.a);
        }
    }
}
