// Stand-in for the game engine's physics: axis-aligned boxes, gravity, push-out and contact
// messages, with no rotation and no friction but on landing. It is not the engine.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // A box the size of localScale centred on the position; rotation is ignored.
    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class CapsuleCollider : Collider { }

    public enum ForceMode { Force, Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public bool isKinematic;

        public Quaternion rotation
        {
            get => transform.rotation;
            set => transform.rotation = value;
        }

        /// <summary>
        /// The position is set at once, whereas the engine applies it in the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) => transform.position = position;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) =>
            velocity += force * ((mode == ForceMode.Force ? Time.deltaTime : 1) / mass);
    }

    public class Collision
    {
        internal Collision(GameObject other) => gameObject = other;
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Physics
    {
        const float Touch = 1e-4f;
        static HashSet<(Collider, Collider)> touching = new();

        public static bool CheckSphere(Vector3 position, float radius, int layerMask) =>
            Live<Collider>().Any(c => !c.isTrigger && (layerMask & 1 << c.gameObject.layer) != 0 && Outside(c, position) <= radius * radius + Touch);

        // The squared distance from a point to the box.
        static float Outside(Collider c, Vector3 point)
        {
            Vector3 d = point - c.transform.position, h = c.transform.localScale * 0.5f;
            return new Vector3(Math.Max(Math.Abs(d.x) - h.x, 0), Math.Max(Math.Abs(d.y) - h.y, 0), Math.Max(Math.Abs(d.z) - h.z, 0)).sqrMagnitude;
        }

        // How far two boxes overlap on each axis; negative where they are apart.
        static Vector3 Overlap(Collider a, Collider b)
        {
            Vector3 d = a.transform.position - b.transform.position, h = (a.transform.localScale + b.transform.localScale) * 0.5f;
            return new Vector3(h.x - Math.Abs(d.x), h.y - Math.Abs(d.y), h.z - Math.Abs(d.z));
        }

        static List<T> Live<T>() => GameObject.Active().SelectMany(g => g.components.OfType<T>()).ToList();

        internal static void Simulate()
        {
            foreach (var body in Live<Rigidbody>().Where(b => !b.isKinematic))
            {
                if (body.useGravity)
                    body.velocity += new Vector3(0, -9.81f, 0) * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
                var own = body.GetComponent<Collider>();
                if (own != null)
                    foreach (var other in Live<Collider>().Where(c => !c.isTrigger && c.gameObject != body.gameObject))
                        PushOut(body, Overlap(own, other), body.transform.position - other.transform.position);
            }
            var now = new HashSet<(Collider, Collider)>();
            var all = Live<Collider>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    var o = Overlap(all[i], all[j]);
                    // Any two overlapping colliders get messages here, even with no Rigidbody on
                    // either, whereas the engine needs a Rigidbody on at least one.
                    if (all[i].gameObject != all[j].gameObject && o.x >= -Touch && o.y >= -Touch && o.z >= -Touch)
                        now.Add((all[i], all[j]));
                }
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)))
                if (a.isTrigger || b.isTrigger)
                {
                    Send(a, "OnTriggerEnter", b);
                    Send(b, "OnTriggerEnter", a);
                }
                else
                {
                    Send(a, "OnCollisionEnter", new Collision(b.gameObject));
                    Send(b, "OnCollisionEnter", new Collision(a.gameObject));
                }
            // OnCollisionExit and the Stay messages are never sent here, unlike the engine.
            foreach (var (a, b) in touching.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed && (p.Item1.isTrigger || p.Item2.isTrigger)))
            {
                Send(a, "OnTriggerExit", b);
                Send(b, "OnTriggerExit", a);
            }
            touching = now;
        }

        // Pushes the body out along the axis of least overlap; pushed up, it also stops sliding.
        static void PushOut(Rigidbody body, Vector3 o, Vector3 away)
        {
            if (o.x <= 0 || o.y <= 0 || o.z <= 0)
                return;
            Vector3 p = body.transform.position, v = body.velocity;
            if (o.x < o.y && o.x < o.z)
            {
                p.x += away.x < 0 ? -o.x : o.x;
                v.x = 0;
            }
            else if (o.z < o.y)
            {
                p.z += away.z < 0 ? -o.z : o.z;
                v.z = 0;
            }
            else if (away.y < 0)
            {
                p.y -= o.y;
                v.y = 0;
            }
            else
            {
                p.y += o.y;
                v = Vector3.zero;
            }
            body.transform.position = p;
            body.velocity = v;
        }

        static void Send(Collider to, string message, object arg) => to.gameObject.Scripts().ForEach(s => s.Call(message, arg));
    }
}
