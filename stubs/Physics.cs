// Stand-in for the Unity engine: plain physics. Colliders are boxes; nothing falls or flies, objects
// move only when a script moves them; rays, overlaps and the trigger and collision messages are real.
using System;
using System.Collections.Generic;
using System.Linq;
using StandIn;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class PhysicMaterial : Object
    {
        public PhysicMaterial(string name) { this.name = name; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;

        internal virtual Vector3 BoxCenter { get { return Vector3.zero; } }
        internal virtual Vector3 BoxSize { get { return Vector3.one; } }

        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody body = t.gameObject.GetComponent<Rigidbody>();
                    if (body != null) return body;
                }
                return null;
            }
        }

        // The world-space corners' bounding box, used for overlaps.
        internal void WorldBounds(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            for (int i = 0; i < 8; i++)
            {
                Vector3 corner = BoxCenter + Vector3.Scale(BoxSize, new Vector3((i & 1) - 0.5f, ((i >> 1) & 1) - 0.5f, ((i >> 2) & 1) - 0.5f));
                Vector3 p = transform.TransformPoint(corner);
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }

        // Distance along the ray to the box, in the box's own space (slab test).
        internal bool Intersect(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 o = transform.InverseTransformPoint(ray.origin);
            Vector3 d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
            Vector3 min = BoxCenter - BoxSize / 2, max = BoxCenter + BoxSize / 2;
            float near = float.MinValue, far = float.MaxValue;
            Vector3 localNormal = Vector3.zero;
            for (int axis = 0; axis < 3; axis++)
            {
                float oa = Axis(o, axis), da = Axis(d, axis), lo = Axis(min, axis), hi = Axis(max, axis);
                if (Math.Abs(da) < 1e-9f)
                {
                    if (oa < lo || oa > hi) { distance = 0; normal = Vector3.zero; return false; }
                    continue;
                }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                float sign = -1;
                if (t1 > t2) { (t1, t2) = (t2, t1); sign = 1; }
                if (t1 > near) { near = t1; localNormal = Unit(axis) * sign; }
                far = Math.Min(far, t2);
            }
            // As in Unity, a ray that starts inside a collider does not hit it.
            distance = near;
            normal = transform.TransformDirection(localNormal).normalized;
            return near <= far && near >= 0;
        }

        static float Axis(Vector3 v, int axis) { return axis == 0 ? v.x : axis == 1 ? v.y : v.z; }
        static Vector3 Unit(int axis) { return axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;
        internal override Vector3 BoxCenter { get { return center; } }
        internal override Vector3 BoxSize { get { return size; } }
    }

    /// <summary>
    /// A SphereCollider keeps the base unit box here for rays and overlaps, unlike Unity, which
    /// tests a sphere of its radius.
    /// </summary>
    public class SphereCollider : Collider { }

    /// <summary>
    /// A MeshCollider is also a unit box here whatever its mesh or convex flag, while Unity uses
    /// the mesh's shape.
    /// </summary>
    public class MeshCollider : Collider
    {
        public bool convex;
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints;
        public bool useGravity = true;
        public float mass = 1f;
        public Vector3 velocity;

        /// <summary>
        /// Here the velocity changes at once by force × Time.deltaTime / mass, for example 10 ×
        /// 0.02 / 2 = 0.1; Unity applies the force during its next physics step, using the fixed
        /// time step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.deltaTime / mass; }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public float distance { get; internal set; }
        public Rigidbody rigidbody { get { return collider?.attachedRigidbody; } }
        public Transform transform { get { Rigidbody body = rigidbody; return body != null ? body.transform : collider?.transform; } }
    }

    // What was hit: its collider, and the object of its Rigidbody where it has one.
    public class Collision
    {
        public Collider collider { get; internal set; }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public Transform transform { get { return rigidbody != null ? rigidbody.transform : collider.transform; } }
        public GameObject gameObject { get { return transform.gameObject; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            hitInfo = default;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Engine.LiveColliders())
            {
                if (c.gameObject.layer == 2) continue;
                if (c.Intersect(ray, out float distance, out Vector3 normal) && distance <= best)
                {
                    best = distance;
                    found = true;
                    hitInfo = new RaycastHit { collider = c, distance = distance, normal = normal, point = ray.GetPoint(distance) };
                }
            }
            return found;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        }
    }
}
