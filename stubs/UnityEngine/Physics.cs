// Stand-in for the Unity 4 engine (UnityEngine): plain physics. Axis-aligned box colliders sized
// by the object's scale, rays, gravity and constant forces, landing on colliders that have no
// rigidbody, and OnCollisionEnter once for each new contact.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Moves each rigidbody that has a collider by gravity and ConstantForce, lets it land only on
    /// colliders without a rigidbody, sends OnCollisionEnter to both objects of each new overlap,
    /// and answers rays with the nearest box. Collider carries center and size itself here, where
    /// Unity keeps them on BoxCollider.
    /// </summary>
    public class Collider : Component
    {
        /// <summary>Host: the box's centre and size in the object's own units, scaled by localScale.</summary>
        public Vector3 center = Vector3.zero;
        public Vector3 size = Vector3.one;

        internal Vector3 Min { get { return Centre - Half; } }
        internal Vector3 Max { get { return Centre + Half; } }

        Vector3 Scale { get { return transform.localScale; } }
        Vector3 Half { get { return new Vector3(Math.Abs(size.x * Scale.x), Math.Abs(size.y * Scale.y), Math.Abs(size.z * Scale.z)) / 2; } }
        Vector3 Centre { get { return transform.position + new Vector3(center.x * Scale.x, center.y * Scale.y, center.z * Scale.z); } }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        /// <summary>A kinematic body is not moved by gravity or forces, and meets no static collider.</summary>
        public bool isKinematic;
        internal Vector3 velocity;
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 force;
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Collider otherCollider;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;

        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            // A zero direction gives NaN here, while Unity's Ray normalizes it to a zero vector.
            this.direction = direction / direction.magnitude;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        const float Gravity = 9.81f;
        const float Touching = 0.01f;

        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo);
        }

        /// <summary>The nearest collider that the ray meets.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.PositiveInfinity;
            foreach (Collider c in Colliders())
            {
                float t;
                // A ray starting inside a box hits it at distance 0 here, while Unity's Raycast
                // skips colliders that contain its origin.
                if (Enters(ray, c.Min, c.Max, out t) && t < nearest)
                {
                    nearest = t;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }

        static bool Enters(Ray ray, Vector3 min, Vector3 max, out float t)
        {
            float near = 0, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z };
            float[] hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9f)
                {
                    if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; }
                    continue;
                }
                float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            t = near;
            return near <= far;
        }

        static List<Collider> Colliders()
        {
            List<Collider> found = new List<Collider>();
            foreach (GameObject go in Engine.Scene)
            {
                if (go.activeInHierarchy) found.AddRange(go.GetComponents<Collider>());
            }
            return found;
        }

        static bool Overlap(Vector3 aMin, Vector3 aMax, Vector3 bMin, Vector3 bMax, float slack)
        {
            return aMin.x <= bMax.x + slack && bMin.x <= aMax.x + slack
                && aMin.y <= bMax.y + slack && bMin.y <= aMax.y + slack
                && aMin.z <= bMax.z + slack && bMin.z <= aMax.z + slack;
        }

        /// <summary>One physics step of the frame: motion, landing, then the new contacts' messages.</summary>
        internal static void Step(float dt)
        {
            List<Collider> colliders = Colliders();
            foreach (Collider c in colliders)
            {
                Rigidbody body = c.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic || !c.gameObject.activeInHierarchy) continue;
                if (body.useGravity) body.velocity.y -= Gravity * dt;
                ConstantForce push = c.GetComponent<ConstantForce>();
                if (push != null && push.enabled) body.velocity += push.force * dt;
                Vector3 move = body.velocity * dt;
                // Only falls are stopped here, by the top faces of colliders without a rigidbody;
                // other moves pass through boxes, which Unity's solver would block.
                if (move.y < 0)
                {
                    // Land on the highest top, of a collider without a rigidbody, that this step passes.
                    float bottom = c.Min.y, floor = float.NegativeInfinity;
                    foreach (Collider other in colliders)
                    {
                        if (other.GetComponent<Rigidbody>() != null) continue;
                        float top = other.Max.y;
                        if (top <= bottom + Touching && top >= bottom + move.y && OverlapXZ(c, other))
                        {
                            floor = Math.Max(floor, top);
                        }
                    }
                    if (floor > float.NegativeInfinity)
                    {
                        move.y = floor - bottom;
                        body.velocity = Vector3.zero;
                    }
                }
                c.transform.position += move;
            }

            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
            int n = colliders.Count;
            Vector3[] min = new Vector3[n], max = new Vector3[n];
            bool[] moving = new bool[n], ready = new bool[n];
            for (int i = 0; i < n; i++)
            {
                min[i] = colliders[i].Min;
                max[i] = colliders[i].Max;
                Rigidbody body = colliders[i].GetComponent<Rigidbody>();
                moving[i] = body != null && !body.isKinematic;
                // An object whose scripts have not started yet comes into contact once they have.
                ready[i] = Array.TrueForAll(colliders[i].GetComponents<MonoBehaviour>(), script => script.started || !script.enabled);
            }
            for (int i = 0; i < n; i++)
            {
                for (int j = i + 1; j < n; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (!moving[i] && !moving[j] || !ready[i] || !ready[j]) continue;
                    if (!Overlap(min[i], max[i], min[j], max[j], Touching) || a.gameObject == b.gameObject) continue;
                    now.Add((a, b));
                    if (!contacts.Contains((a, b))) entered.Add((a, b));
                }
            }
            contacts = now;
            foreach ((Collider a, Collider b) in entered)
            {
                Vector3 point = (Max(a.Min, b.Min) + Min(a.Max, b.Max)) / 2;
                Touch(a, b, point);
                Touch(b, a, point);
            }
        }

        static bool OverlapXZ(Collider a, Collider b)
        {
            return a.Min.x <= b.Max.x && b.Min.x <= a.Max.x && a.Min.z <= b.Max.z && b.Min.z <= a.Max.z;
        }

        static Vector3 Max(Vector3 a, Vector3 b) { return new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z)); }
        static Vector3 Min(Vector3 a, Vector3 b) { return new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z)); }

        static void Touch(Collider self, Collider other, Vector3 point)
        {
            if (self.destroyed || !self.gameObject.activeInHierarchy) return;
            Collision collision = new Collision
            {
                gameObject = other.gameObject,
                contacts = new[] { new ContactPoint { point = point, otherCollider = other } }
            };
            foreach (MonoBehaviour script in self.GetComponents<MonoBehaviour>())
            {
                // Only enabled scripts get the message here, while Unity also sends collision
                // messages to disabled MonoBehaviours.
                if (script.enabled) Engine.Call(script, "OnCollisionEnter", collision);
            }
        }

        internal static void Reset()
        {
            contacts.Clear();
        }
    }
}
