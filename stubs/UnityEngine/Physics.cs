// Stand-in for Unity's 3D physics as this 2D game uses it: colliders are circles in x and y
// (SphereCollider's radius; half the larger side of a BoxCollider), a Rigidbody's velocity moves its
// object, and Engine.Frame sends OnTriggerEnter / OnCollisionEnter when two colliders start to touch.
using System;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePositionX = 2,
        FreezePositionY = 4,
        FreezePositionZ = 8,
        FreezeRotationX = 16,
        FreezeRotationY = 32,
        FreezeRotationZ = 64,
        FreezePosition = 14,
        FreezeRotation = 112,
        FreezeAll = 126,
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }

        // On this object or the nearest parent, as Unity attaches it.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody>() is Rigidbody r)
                        return r;
                return null;
            }
        }

        internal virtual float Radius => 0f;

        protected float Scale(float x, float y)
        {
            Vector3 s = transform.lossyScale;
            return Math.Max(Math.Abs(s.x) * x, Math.Abs(s.y) * y);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;
        internal override float Radius => Scale(radius, radius);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;
        internal override float Radius => Scale(size.x, size.y) / 2f;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public bool isKinematic { get; set; }
        public RigidbodyConstraints constraints { get; set; }

        public void AddForce(Vector3 force) => AddForce(force, ForceMode.Force);

        /// <summary>
        /// Velocity changes at once, even on a kinematic body, which Move then leaves in place.
        /// Unity applies the force at the next physics step and not to kinematic bodies.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / mass); break;
                case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                case ForceMode.VelocityChange: velocity += force; break;
            }
        }

        public void Sleep() { velocity = Vector3.zero; }

        internal void Move(float dt)
        {
            if (isKinematic)
                return;
            if (drag > 0f)
                velocity *= Math.Max(0f, 1f - drag * dt);
            Vector3 d = velocity * dt;
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) d.x = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) d.y = 0f;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) d.z = 0f;
            transform.position += d;
        }
    }

    /// <summary>
    /// Here a Collision carries only the other collider, so it has none of the contact points or
    /// relative velocity that Unity's Collision gives.
    /// </summary>
    public class Collision
    {
        internal Collision(Collider other) { collider = other; }

        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }
}
