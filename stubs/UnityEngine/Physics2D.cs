// Stand-in for the Unity engine: plain 2D physics. Bodies move by their velocity each fixed step
// and circles that begin to overlap get OnTriggerEnter2D or OnCollisionEnter2D; there is no
// collision response.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        [System.NonSerialized] Vector2? moveTarget;

        public Vector2 position { get { return transform.position; } set { transform.position = new Vector3(value.x, value.y, transform.position.z); } }

        public float rotation
        {
            get { return transform.eulerAngles.z; }
            set { transform.eulerAngles = new Vector3(0f, 0f, value); }
        }

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
        }

        /// <summary>The body goes there in the next physics step, in place of its velocity's move.</summary>
        public void MovePosition(Vector2 position) { moveTarget = position; }

        internal void Step()
        {
            // Velocity is applied as it is, with no gravity or drag. A dynamic body in Unity also
            // falls under gravity by default.
            position = moveTarget ?? position + velocity * Time.fixedDeltaTime;
            moveTarget = null;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public float radius = 0.5f;
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
    }

    internal static class Physics
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Clear() { touching.Clear(); }

        internal static void Step()
        {
            List<Collider2D> colliders = new List<Collider2D>();
            foreach (GameObject go in Host.objects.ToArray())
            {
                if (!go.inScene || !go.activeInHierarchy) continue;
                Rigidbody2D body = go.GetComponent<Rigidbody2D>();
                if (body != null) body.Step();
                foreach (Component c in go.components)
                    if (c is Collider2D col && col.enabled) colliders.Add(col);
            }
            touching.RemoveWhere(pair => !colliders.Contains(pair.Item1) || !colliders.Contains(pair.Item2));
            // Any two enabled colliders are paired here, even when neither object has a
            // Rigidbody2D. Unity needs a body on at least one side before it sends these messages.
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    bool overlap = Vector2.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
                    if (!overlap) { touching.Remove((a, b)); continue; }
                    if (!touching.Add((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Host.SendMessage(a.gameObject, "OnTriggerEnter2D", b);
                        Host.SendMessage(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Host.SendMessage(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
                        Host.SendMessage(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
                    }
                }
            }
        }
    }
}
