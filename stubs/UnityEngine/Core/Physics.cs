// Part of a plain stand-in for the Unity engine: plain physics (raycasts, triggers, rigidbody integration, no collision response).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask)
        {
            return mask.value;
        }

        public static implicit operator LayerMask(int value)
        {
            return new LayerMask { value = value };
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;

        public Transform transform
        {
            get { return collider?.transform; }
        }
    }

    public struct Bounds
    {
        public Vector3 center;
        public Vector3 extents;

        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            extents = size * 0.5f;
        }

        public Vector3 min
        {
            get { return center - extents; }
        }

        public Vector3 max
        {
            get { return center + extents; }
        }

        public bool Intersects(Bounds other)
        {
            return Math.Abs(center.x - other.center.x) <= extents.x + other.extents.x
                && Math.Abs(center.y - other.center.y) <= extents.y + other.extents.y
                && Math.Abs(center.z - other.center.z) <= extents.z + other.extents.z;
        }

        public Vector3 ClosestPoint(Vector3 point)
        {
            return Vector3.Min(Vector3.Max(point, min), max);
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
        public bool enabled = true;

        public Rigidbody attachedRigidbody
        {
            get { return GetComponentInParent<Rigidbody>(); }
        }

        public virtual Bounds bounds
        {
            get { return new Bounds(transform.position, Vector3.zero); }
        }

        internal bool Live
        {
            get { return !destroyed && enabled && gameObject.activeInHierarchy; }
        }

        internal virtual bool Cast(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 normal)
        {
            Bounds b = bounds;
            // For SphereCast, a box is grown by the radius on every axis, so near its edges and
            // corners it can report hits where Unity's rounded sweep would miss.
            b.extents += Vector3.one * radius;
            distance = float.NegativeInfinity;
            normal = Vector3.zero;
            float exit = float.PositiveInfinity;
            for (int axis = 0; axis < 3; axis++)
            {
                float o = origin[axis], d = dir[axis], lo = b.min[axis], hi = b.max[axis];
                if (Math.Abs(d) < 1e-8f)
                {
                    if (o < lo || o > hi)
                    {
                        return false;
                    }
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                if (Math.Min(t1, t2) > distance)
                {
                    distance = Math.Min(t1, t2);
                    normal = Vector3.zero;
                    normal[axis] = d > 0 ? -1 : 1;
                }
                exit = Math.Min(exit, Math.Max(t1, t2));
            }
            return distance >= 0 && distance <= exit;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                // Rotation is ignored: the box is treated as axis-aligned with its scaled size,
                // whereas Unity tests the oriented box and its bounds enclose that rotated box.
                Vector3 s = Vector3.Scale(size, transform.lossyScale);
                return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 WorldCenter
        {
            get { return transform.TransformPoint(center); }
        }

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get { return new Bounds(WorldCenter, Vector3.one * (2 * WorldRadius)); }
        }

        internal override bool Cast(Vector3 origin, Vector3 dir, float radius, out float distance, out Vector3 normal)
        {
            Vector3 c = WorldCenter, oc = origin - c;
            float r = WorldRadius + radius, b = Vector3.Dot(oc, dir), cc = oc.sqrMagnitude - r * r, disc = b * b - cc;
            distance = -b - (float)Math.Sqrt(Math.Max(disc, 0));
            normal = (origin + dir * distance - c).normalized;
            return cc >= 0 && disc >= 0 && distance >= 0;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        Vector3 force;

        // A force for the next fixed step, on a mass of 1.
        public void AddForce(Vector3 force)
        {
            this.force += force;
        }

        internal void Integrate(float dt)
        {
            if (!isKinematic)
            {
                velocity += force * dt + (useGravity ? Physics.gravity * dt : Vector3.zero);
                velocity *= Math.Max(0, 1 - drag * dt);
                transform.position += velocity * dt;
            }
            force = Vector3.zero;
        }
    }

    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        static readonly List<Collider> live = new List<Collider>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> current = new HashSet<(Collider, Collider)>();

        // Queries hit triggers, as with Unity's default settings.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            return Cast(origin, 0, direction, out hitInfo, maxDistance, layerMask);
        }

        public static bool SphereCast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity,
            int layerMask = DefaultRaycastLayers)
        {
            return Cast(origin, radius, direction, out hitInfo, maxDistance, layerMask);
        }

        static bool Cast(Vector3 origin, float radius, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = default;
            hit.distance = float.PositiveInfinity;
            Vector3 dir = direction.normalized;
            if (dir.sqrMagnitude == 0)
            {
                return false;
            }
            foreach (Component c in Engine.components)
            {
                if (c is Collider col && col.Live && (layerMask & (1 << col.gameObject.layer)) != 0
                    && col.Cast(origin, dir, radius, out float d, out Vector3 n) && d <= maxDistance && d < hit.distance)
                {
                    hit.collider = col;
                    hit.distance = d;
                    hit.normal = n;
                    hit.point = origin + dir * d - n * radius;
                }
            }
            return !(hit.collider is null);
        }

        internal static void Step(float dt)
        {
            live.Clear();
            foreach (Component c in Engine.components)
            {
                if (c is Rigidbody rb && !rb.destroyed && rb.gameObject.activeInHierarchy)
                {
                    rb.Integrate(dt);
                }
                else if (c is Collider col && col.Live)
                {
                    live.Add(col);
                }
            }
            current.Clear();
            for (int i = 0; i < live.Count; i++)
            {
                for (int j = i + 1; j < live.Count; j++)
                {
                    Collider a = live[i], b = live[j];
                    // No Rigidbody is needed here, so a trigger reports contacts with any other
                    // collider, whereas Unity sends trigger messages only when at least one of the
                    // two colliders has a Rigidbody.
                    if ((a.isTrigger || b.isTrigger) && a.gameObject != b.gameObject && Overlap(a, b))
                    {
                        Rigidbody ra = a.attachedRigidbody;
                        if (ra is null || !ReferenceEquals(ra, b.attachedRigidbody))
                        {
                            current.Add((a, b));
                        }
                    }
                }
            }
            foreach (var pair in current)
            {
                Notify(pair, contacts.Contains(pair) ? Engine.OnTriggerStay : Engine.OnTriggerEnter);
            }
            foreach (var pair in contacts)
            {
                if (!current.Contains(pair))
                {
                    Notify(pair, Engine.OnTriggerExit);
                }
            }
            (contacts, current) = (current, contacts);
        }

        static void Notify((Collider a, Collider b) pair, int message)
        {
            if (pair.a.Live && pair.b.Live)
            {
                Engine.SendToObject(pair.a.gameObject, message, pair.b);
            }
            if (pair.a.Live && pair.b.Live)
            {
                Engine.SendToObject(pair.b.gameObject, message, pair.a);
            }
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
            {
                float r = sa.WorldRadius + sb.WorldRadius;
                return (sa.WorldCenter - sb.WorldCenter).sqrMagnitude <= r * r;
            }
            if (b is SphereCollider && !(a is SphereCollider))
            {
                (a, b) = (b, a);
            }
            if (a is SphereCollider s)
            {
                Vector3 c = s.WorldCenter;
                return (b.bounds.ClosestPoint(c) - c).sqrMagnitude <= s.WorldRadius * s.WorldRadius;
            }
            return a.bounds.Intersects(b.bounds);
        }

        internal static void Reset()
        {
            contacts.Clear();
            gravity = new Vector3(0, -9.81f, 0);
        }
    }
}
