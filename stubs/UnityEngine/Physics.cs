// Stand-in for the Unity engine (not the engine): plain physics for what the game's scripts use.
// Gravity pulls every rigidbody, which carries a sphere collider; box colliders stand still. A body
// that meets a solid box is pushed out of it and loses the velocity that went into it, and its
// behaviours get OnCollisionEnter in the first frame of the contact, OnCollisionStay after it;
// entering a trigger sends OnTriggerEnter.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Step(float dt)
        {
            BoxCollider[] boxes = Engine.All<BoxCollider>().Where(b => b.gameObject.activeInHierarchy).ToArray();
            foreach (Rigidbody body in Engine.All<Rigidbody>().Where(b => b.gameObject.activeInHierarchy).ToList())
                body.Step(dt, boxes);
        }
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        HashSet<Collider> contacts = new HashSet<Collider>();

        public void AddForce(Vector3 force, ForceMode mode) => velocity += force;

        /// <summary>Moves in steps of at most half the radius, so that nothing is passed through.</summary>
        internal void Step(float dt, BoxCollider[] boxes)
        {
            float radius = GetComponent<SphereCollider>().radius;
            velocity += Physics.gravity * dt;
            HashSet<Collider> touching = new HashSet<Collider>();
            int steps = System.Math.Min(10000, Mathf.Max(1, Mathf.CeilToInt(velocity.magnitude * dt / (radius * 0.5f))));
            for (int i = 0; i < steps; i++)
            {
                transform.position += velocity * (dt / steps);
                foreach (BoxCollider box in boxes)
                {
                    Vector3 centre = transform.position, middle = box.transform.position, half = box.size * 0.5f;
                    Vector3 closest = new Vector3(Mathf.Clamp(centre.x, middle.x - half.x, middle.x + half.x),
                        Mathf.Clamp(centre.y, middle.y - half.y, middle.y + half.y), Mathf.Clamp(centre.z, middle.z - half.z, middle.z + half.z));
                    float distance = (centre - closest).magnitude;
                    if (distance >= radius)
                        continue;
                    touching.Add(box);
                    if (box.isTrigger)
                        continue;
                    Vector3 normal = distance > 0 ? (centre - closest) / distance : Vector3.up;
                    transform.position = closest + normal * radius;
                    float into = Vector3.Dot(velocity, normal);
                    if (into < 0)
                        velocity -= normal * into;
                }
            }
            HashSet<Collider> before = contacts;
            contacts = touching;
            foreach (Collider other in touching)
                foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour>().ToList())
                {
                    if (other.isTrigger)
                    {
                        if (!before.Contains(other))
                            Engine.Send(behaviour, "OnTriggerEnter", other);
                    }
                    else
                        Engine.Send(behaviour, before.Contains(other) ? "OnCollisionStay" : "OnCollisionEnter", new Collision(other));
                }
        }
    }

    public class Collider : Component
    {
        public bool isTrigger;
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public PhysicMaterial material;
    }

    /// <summary>An upright box of the given size about its object's position.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    /// <summary>Placeholder: nothing in the game reads its values.</summary>
    public class PhysicMaterial : Object { }

    public class Collision
    {
        public Collision(Collider collider) { this.collider = collider; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
    }
}
