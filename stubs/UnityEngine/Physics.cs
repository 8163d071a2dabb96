// Stand-in for the Unity engine: plain box physics. Every collider is an axis-aligned box, its
// object's position ± localScale / 2 (rotation ignored); boxes within 0.01 of each other touch.
// Moves stop only vertically, on the top of a solid box or under it; there is no sideways blocking.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        internal Vector3 min => transform.position - transform.localScale / 2;

        internal Vector3 max => transform.position + transform.localScale / 2;
    }

    public class BoxCollider : Collider
    {
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class ControllerColliderHit
    {
        public Collider collider;

        public GameObject gameObject => collider.gameObject;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;

        public Transform transform => collider.transform;
    }

    [Flags]
    public enum CollisionFlags
    {
        None = 0,
        Above = 2,
        Below = 4
    }

    public class CharacterController : Collider
    {
        public float slopeLimit = 45;

        public bool isGrounded { get; private set; }

        public CollisionFlags collisionFlags { get; private set; }

        public CollisionFlags Move(Vector3 motion)
        {
            List<Collider> hits = Physics.MoveAndStop(this, motion);
            collisionFlags = hits.Count == 0 ? CollisionFlags.None : motion.y < 0 ? CollisionFlags.Below : CollisionFlags.Above;
            isGrounded = collisionFlags == CollisionFlags.Below;
            foreach (Collider hit in hits)
            {
                Engine.Send(gameObject, "OnControllerColliderHit", new ControllerColliderHit { collider = hit });
            }
            return collisionFlags;
        }

        public bool SimpleMove(Vector3 speed)
        {
            Move((new Vector3(speed.x, 0, speed.z) + Physics.gravity) * Time.deltaTime);
            return isGrounded;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public bool useGravity = true;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        public void MovePosition(Vector3 target)
        {
            position = target;
        }

        // Mass 1: a force changes the velocity by force × deltaTime.
        public void AddForce(Vector3 force)
        {
            velocity += force * Time.deltaTime;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        const float Touch = 0.01f;
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

        static List<Collider> Boxes() => Engine.Live<Collider>(false).Where(c => c.enabled).ToList();

        static bool Touching(Collider a, Collider b)
        {
            Vector3 gap = a.transform.position - b.transform.position;
            Vector3 reach = (a.transform.localScale + b.transform.localScale) / 2;
            return Math.Abs(gap.x) <= reach.x + Touch && Math.Abs(gap.y) <= reach.y + Touch && Math.Abs(gap.z) <= reach.z + Touch;
        }

        static bool HasBody(Collider c) => c.GetComponent<Rigidbody>() != null || c.GetComponent<CharacterController>() != null;

        // Moves self's object, then stops it on the first solid boxes it went into vertically;
        // returns those boxes.
        internal static List<Collider> MoveAndStop(Collider self, Vector3 motion)
        {
            Transform t = self.transform;
            float start = t.position.y;
            Vector3 end = t.position + motion;
            float half = t.localScale.y / 2;
            List<(Collider box, float rest)> hits = new List<(Collider, float)>();
            foreach (Collider box in Boxes().Where(c => !c.isTrigger && c.gameObject != self.gameObject))
            {
                Vector3 reach = (t.localScale + box.transform.localScale) / 2;
                Vector3 gap = end - box.transform.position;
                if (Math.Abs(gap.x) >= reach.x || Math.Abs(gap.z) >= reach.z)
                {
                    continue;
                }
                float rest = motion.y < 0 ? box.max.y + half : box.min.y - half;
                if (motion.y < 0 ? rest <= start + Touch && rest >= end.y : motion.y > 0 && rest >= start - Touch && rest <= end.y)
                {
                    hits.Add((box, rest));
                }
            }
            if (hits.Count > 0)
            {
                float stop = motion.y < 0 ? hits.Max(h => h.rest) : hits.Min(h => h.rest);
                hits.RemoveAll(h => Math.Abs(h.rest - stop) > Touch);
                end.y = stop;
            }
            t.position = end;
            return hits.Select(h => h.box).ToList();
        }

        // The physics step: bodies fall and move, then contacts send their messages.
        internal static void Step()
        {
            foreach (Rigidbody body in Engine.Live<Rigidbody>(false))
            {
                if (body.useGravity)
                {
                    // Gravity and motion scale by Time.deltaTime here, whereas Unity's physics
                    // advances by Time.fixedDeltaTime.
                    body.velocity += gravity * Time.deltaTime;
                }
                if (MoveAndStop(body.GetComponent<Collider>(), body.velocity * Time.deltaTime).Count > 0)
                {
                    body.velocity.y = 0;
                }
            }
            List<Collider> boxes = Boxes();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < boxes.Count; i++)
            {
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    Collider a = boxes[i];
                    Collider b = boxes[j];
                    bool trigger = a.isTrigger || b.isTrigger;
                    // A trigger pair counts only when the non-trigger side has a Rigidbody or
                    // CharacterController, so a trigger that carries the Rigidbody itself sends
                    // nothing against a plain collider here; Unity reports that pair.
                    bool counts = trigger ? (a.isTrigger && HasBody(b)) || (b.isTrigger && HasBody(a)) : a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null;
                    if (counts && a.gameObject != b.gameObject && Touching(a, b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            HashSet<(Collider, Collider)> before = contacts;
            contacts = now;
            foreach ((Collider, Collider) pair in now)
            {
                Report(pair, before.Contains(pair) ? "Stay" : "Enter");
            }
            foreach ((Collider, Collider) pair in before.Where(p => !now.Contains(p)))
            {
                Report(pair, "Exit");
            }
        }

        static void Report((Collider a, Collider b) pair, string phase)
        {
            if (pair.a.isTrigger || pair.b.isTrigger)
            {
                Engine.Send(pair.a.gameObject, "OnTrigger" + phase, pair.b);
                Engine.Send(pair.b.gameObject, "OnTrigger" + phase, pair.a);
            }
            else
            {
                Engine.Send(pair.a.gameObject, "OnCollision" + phase, new Collision { gameObject = pair.b.gameObject });
                Engine.Send(pair.b.gameObject, "OnCollision" + phase, new Collision { gameObject = pair.a.gameObject });
            }
        }

        // The nearest enabled box along the ray, triggers included, skipping boxes that hold the origin.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z };
            float[] v = { d.x, d.y, d.z };
            // No layer is skipped here, whereas Unity's default mask leaves out objects on the
            // Ignore Raycast layer.
            foreach (Collider box in Boxes())
            {
                float[] lo = { box.min.x, box.min.y, box.min.z };
                float[] hi = { box.max.x, box.max.y, box.max.z };
                bool holds = true;
                float enter = 0;
                float exit = maxDistance;
                for (int i = 0; i < 3; i++)
                {
                    holds &= o[i] >= lo[i] && o[i] <= hi[i];
                    if (Math.Abs(v[i]) < 1e-6f)
                    {
                        exit = o[i] < lo[i] || o[i] > hi[i] ? -1 : exit;
                        continue;
                    }
                    enter = Math.Max(enter, Math.Min((lo[i] - o[i]) / v[i], (hi[i] - o[i]) / v[i]));
                    exit = Math.Min(exit, Math.Max((lo[i] - o[i]) / v[i], (hi[i] - o[i]) / v[i]));
                }
                if (!holds && enter <= exit && (hitInfo.collider == null || enter < hitInfo.distance))
                {
                    hitInfo = new RaycastHit { collider = box, distance = enter };
                }
            }
            return hitInfo.collider != null;
        }
    }
}
