// Plain stand-in for the Unity engine: 2D bodies, box colliders and the physics step that moves
// the bodies and sends the trigger and collision messages. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public bool isKinematic;
        Vector2 _force;

        /// <summary>Changes the velocity by force / mass over the next step.</summary>
        public void AddForce(Vector2 force) { _force = _force + force; }

        internal void Step()
        {
            // A kinematic body does not move at all here, whereas Unity moves a kinematic body by
            // its velocity.
            if (!isKinematic)
            {
                velocity = velocity + (_force / mass + new Vector2(0, -9.81f) * gravityScale) * Physics2D.step;
                transform.position = transform.position + (Vector3)(velocity * Physics2D.step);
            }
            _force = new Vector2();
        }
    }

    public class Collider2D : Component
    {
        public bool isTrigger;

        /// <summary>Its own or its nearest parent's body; null for a static collider.</summary>
        internal Rigidbody2D body
        {
            get
            {
                Rigidbody2D found = null;
                for (Transform t = transform; t != null && found == null; t = t.parent)
                    found = t.GetComponent<Rigidbody2D>();
                return found;
            }
        }

        internal virtual bool Box(out Vector2 min, out Vector2 max) { min = max = new Vector2(); return false; }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;

        internal override bool Box(out Vector2 min, out Vector2 max)
        {
            // Rotation is ignored, so the box stays axis-aligned, unlike Unity's collider.
            Vector3 s = transform.lossyScale, p = transform.position;
            Vector2 half = new Vector2(Math.Abs(size.x * s.x) / 2, Math.Abs(size.y * s.y) / 2);
            Vector2 center = new Vector2(p.x + offset.x * s.x, p.y + offset.y * s.y);
            min = center - half;
            max = center + half;
            return true;
        }
    }

    /// <summary>
    /// Its Box gives false, so the physics step leaves it out and it never touches anything, unlike
    /// Unity's polygon collider.
    /// </summary>
    public class PolygonCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Collider2D collider;
    }

    internal static class Physics2D
    {
        internal const float step = 0.02f;
        const float contact = 0.01f;
        static HashSet<Tuple<Collider2D, Collider2D>> _touching = new HashSet<Tuple<Collider2D, Collider2D>>();

        internal static void Clear() { _touching.Clear(); }

        /// <summary>Moves the bodies, pushes solid overlaps apart, then sends Exit, Enter and Stay messages.</summary>
        internal static void Step()
        {
            Component[] all = GameObject.scene.SelectMany(g => g.components).ToArray();
            foreach (Rigidbody2D b in all.OfType<Rigidbody2D>())
                b.Step();
            Collider2D[] colliders = all.OfType<Collider2D>().Where(c => c.Box(out _, out _)).ToArray();
            HashSet<Tuple<Collider2D, Collider2D>> now = new HashSet<Tuple<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.body == b.body)
                        continue;
                    if (!a.isTrigger && !b.isTrigger)
                        Separate(a, b);
                    if (Touch(a, b))
                        now.Add(Tuple.Create(a, b));
                }
            HashSet<Tuple<Collider2D, Collider2D>> before = _touching;
            _touching = now;
            foreach (Tuple<Collider2D, Collider2D> p in before.Where(p => !now.Contains(p)))
                Send(p, "Exit");
            foreach (Tuple<Collider2D, Collider2D> p in now)
                Send(p, before.Contains(p) ? "Stay" : "Enter");
        }

        static void Send(Tuple<Collider2D, Collider2D> pair, string phase)
        {
            bool trigger = pair.Item1.isTrigger || pair.Item2.isTrigger;
            Notify(pair.Item1, pair.Item2, phase, trigger);
            Notify(pair.Item2, pair.Item1, phase, trigger);
        }

        static void Notify(Collider2D self, Collider2D other, string phase, bool trigger)
        {
            if (self.destroyed || other.destroyed)
                return;
            if (trigger)
                MonoBehaviour.Send(self.gameObject, "OnTrigger" + phase + "2D", other);
            else
                MonoBehaviour.Send(self.gameObject, "OnCollision" + phase + "2D", new Collision2D { gameObject = other.gameObject, collider = other });
        }

        static bool Touch(Collider2D a, Collider2D b)
        {
            Vector2 a0, a1, b0, b1;
            a.Box(out a0, out a1);
            b.Box(out b0, out b1);
            return a0.x <= b1.x + contact && b0.x <= a1.x + contact && a0.y <= b1.y + contact && b0.y <= a1.y + contact;
        }

        static bool Dynamic(Rigidbody2D body) { return body != null && !body.isKinematic; }

        /// <summary>Moves the lighter dynamic body out along the axis of least overlap until they just meet.</summary>
        static void Separate(Collider2D a, Collider2D b)
        {
            Rigidbody2D ra = a.body, rb = b.body;
            if (!Dynamic(ra) && !Dynamic(rb))
                return;
            bool moveA = Dynamic(ra) && (!Dynamic(rb) || ra.mass < rb.mass);
            Rigidbody2D mover = moveA ? ra : rb;
            Vector2 m0, m1, o0, o1;
            (moveA ? a : b).Box(out m0, out m1);
            (moveA ? b : a).Box(out o0, out o1);
            float ox = Math.Min(m1.x, o1.x) - Math.Max(m0.x, o0.x), oy = Math.Min(m1.y, o1.y) - Math.Max(m0.y, o0.y);
            if (ox <= 0 || oy <= 0)
                return;
            Vector3 p = mover.transform.position;
            if (ox < oy)
            {
                p.x += m0.x + m1.x < o0.x + o1.x ? -ox : ox;
                mover.velocity.x = 0;
            }
            else
            {
                p.y += m0.y + m1.y < o0.y + o1.y ? -oy : oy;
                mover.velocity.y = 0;
            }
            mover.transform.position = p;
        }
    }
}
