// Engine stand-in: box colliders without rotation or scale. Each fixed step sends OnTriggerEnter and
// OnTriggerExit to the scripts of both objects when a collider starts or stops overlapping a
// trigger; Raycast tests the boxes it does not start inside. Rigidbody keeps a velocity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        internal abstract (Vector3 min, Vector3 max) Box();
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override (Vector3 min, Vector3 max) Box()
        {
            var middle = transform.position + center;
            return (middle - size / 2, middle + size / 2);
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;

        /// <summary>Pushes away from the explosion point, lowered by upwardsModifier, fading to nothing at radius.</summary>
        public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
        {
            float distance = Vector3.Distance(transform.position, explosionPosition);
            if (distance > explosionRadius) return;
            var direction = (transform.position - (explosionPosition - Vector3.up * upwardsModifier)).normalized;
            // The force is added straight to velocity in this stub, ignoring mass, whereas Unity
            // applies it as a force over the physics step, divided by the body's mass.
            velocity += direction * explosionForce * (1 - distance / explosionRadius);
        }
    }

    public static class Physics
    {
        internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static Collider[] Live() => Object.FindObjectsOfType<Collider>();

        static bool Overlap((Vector3 min, Vector3 max) a, (Vector3 min, Vector3 max) b) =>
            a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;

        internal static void Step()
        {
            var colliders = Live();
            contacts.RemoveWhere(p => !colliders.Contains(p.Item1) || !colliders.Contains(p.Item2));
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    // Trigger messages are sent here with no Rigidbody on either object, whereas
                    // Unity sends OnTriggerEnter and OnTriggerExit only when at least one of the
                    // two has a Rigidbody.
                    if (a.gameObject == b.gameObject || !(a.isTrigger || b.isTrigger)) continue;
                    bool touching = Overlap(a.Box(), b.Box());
                    if (touching == contacts.Contains((a, b))) continue;
                    if (touching) contacts.Add((a, b));
                    else contacts.Remove((a, b));
                    string message = touching ? "OnTriggerEnter" : "OnTriggerExit";
                    Tell(a, message, b);
                    Tell(b, message, a);
                }
        }

        static void Tell(Collider to, string message, Collider other)
        {
            if (to.destroyed) return;
            foreach (var b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Host.Send(b, message, other);
        }

        public static bool Raycast(Ray ray, float maxDistance)
        {
            foreach (var c in Live())
            {
                var (min, max) = c.Box();
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Axis(ray.origin, axis), d = Axis(ray.direction, axis), lo = Axis(min, axis), hi = Axis(max, axis);
                    inside &= o > lo && o < hi;
                    if (Math.Abs(d) < 1e-9f)
                    {
                        if (o < lo || o > hi) far = -1;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far) return true;
            }
            return false;
        }

        static float Axis(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }
}
