// Stand-in for the game engine (not the engine itself): plain physics. Colliders are boxes of `size` around
// their object (rotation ignored); rigidbodies move by their velocity; a CharacterController moves on a
// ground plane at y = 0; rays hit the nearest box that is not a trigger.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        public bool isTrigger;
        public Vector3 size = Vector3.one;

        internal bool Live => this && enabled && gameObject.activeInHierarchy;
        internal bool Moves => this is CharacterController || rigidbody;
        internal bool Overlaps(Collider other)
        {
            Vector3 d = transform.position - other.transform.position;
            Vector3 s = (size + other.size) / 2;
            return Math.Abs(d.x) < s.x && Math.Abs(d.y) < s.y && Math.Abs(d.z) < s.z;
        }
        internal bool Contains(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return Math.Abs(d.x) <= size.x / 2 && Math.Abs(d.y) <= size.y / 2 && Math.Abs(d.z) <= size.z / 2;
        }
        // Distance along the unit direction at which the ray enters the box, or null.
        internal float? Enter(Vector3 origin, Vector3 direction)
        {
            float near = 0, far = float.MaxValue;
            float[] o = { origin.x, origin.y, origin.z }, dir = { direction.x, direction.y, direction.z };
            Vector3 c = transform.position;
            float[] min = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 }, max = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(dir[i]) < 1e-8f)
                {
                    if (o[i] < min[i] || o[i] > max[i]) return null;
                    continue;
                }
                float t1 = (min[i] - o[i]) / dir[i], t2 = (max[i] - o[i]) / dir[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far ? near : null;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class CharacterController : Collider
    {
        public float height = 2;
        public bool isGrounded;
        public Vector3 velocity;

        public void Move(Vector3 motion)
        {
            Vector3 from = transform.position;
            Vector3 to = from + motion;
            isGrounded = to.y <= 0;
            if (isGrounded) to.y = 0;
            transform.position = to;
            velocity = Time.deltaTime > 0 ? (to - from) / Time.deltaTime : Vector3.zero;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask = ~(1 << 2))
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            foreach (Collider c in Colliders())
            {
                // Triggers are always skipped here, while Unity's raycasts hit triggers by default
                // because Physics.queriesHitTriggers starts on.
                if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0 || c.Contains(origin)) continue;
                float? t = c.Enter(origin, dir);
                if (t <= distance && (hitInfo.collider == null || t < hitInfo.distance))
                    hitInfo = new RaycastHit { point = origin + dir * t.Value, distance = t.Value, collider = c };
            }
            return hitInfo.collider != null;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask) =>
            Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);

        private static List<Collider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).Where(c => c.enabled).ToList();

        internal static void Clear() => touching.Clear();

        // Moves rigidbodies, then sends OnTriggerEnter/Stay/Exit (either collider a trigger) or
        // OnCollisionEnter (neither a trigger, one of them moving) to the scripts of both objects.
        internal static void Step()
        {
            foreach (GameObject o in Engine.objects.Where(o => o.activeInHierarchy).ToList())
                if (o.rigidbody) o.transform.position += o.rigidbody.velocity * Time.deltaTime;
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Unity needs a rigidbody on one side for trigger messages and sends
                    // OnCollisionEnter/Stay/Exit only when a rigidbody is involved, with a
                    // CharacterController getting OnControllerColliderHit instead; here a trigger
                    // pair of two still objects still gets messages, a CharacterController counts
                    // as moving, and only OnCollisionEnter is sent.
                    if ((!trigger && !a.Moves && !b.Moves) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    bool entered = !touching.Contains((a, b));
                    if (trigger)
                    {
                        if (entered) Send(a, b, "OnTriggerEnter", b, a);
                        Send(a, b, "OnTriggerStay", b, a);
                    }
                    else if (entered)
                        Send(a, b, "OnCollisionEnter", new Collision { collider = b }, new Collision { collider = a });
                }
            foreach ((Collider a, Collider b) in touching.Except(now).ToList())
                if (a.Live && b.Live && (a.isTrigger || b.isTrigger)) Send(a, b, "OnTriggerExit", b, a);
            touching = now;
        }

        private static void Send(Collider a, Collider b, string message, object toA, object toB)
        {
            foreach (MonoBehaviour m in a.gameObject.components.OfType<MonoBehaviour>().ToList()) if (a.Live) m.Send(message, toA);
            foreach (MonoBehaviour m in b.gameObject.components.OfType<MonoBehaviour>().ToList()) if (b.Live) m.Send(message, toB);
        }
    }
}
