// Plain stand-in for the Unity engine, not Unity's code: rigidbodies and contacts, with no
// collision detection (the host delivers contacts as messages).
namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2 }

    public class Rigidbody : Component
    {
        Vector3 pendingVelocity, pendingSpin;

        public Vector3 velocity { get; set; }
        public Vector3 linearVelocity { get => velocity; set => velocity = value; }
        public Vector3 angularVelocity { get; set; }
        public Quaternion rotation { get; set; } = Quaternion.identity;

        // Forces take effect at the next fixed step, as in Unity.
        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => pendingVelocity += Change(force, mode);

        public void AddTorque(float x, float y, float z, ForceMode mode = ForceMode.Force) => pendingSpin += Change(new Vector3(x, y, z), mode);

        // With mass 1, an impulse is a velocity change.
        static Vector3 Change(Vector3 force, ForceMode mode) => mode == ForceMode.Force ? force * Time.fixedDeltaTime : force;

        internal void ApplyForces()
        {
            velocity += pendingVelocity;
            angularVelocity += pendingSpin;
            pendingVelocity = pendingSpin = Vector3.zero;
        }
    }

    public class Collider : Component { }

    public struct ContactPoint
    {
        public Vector3 normal { get; internal set; }
    }

    public class Collision
    {
        public Collision(GameObject other, Vector3 normal)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { normal = normal } };
        }

        public GameObject gameObject { get; }
        public ContactPoint[] contacts { get; }
    }
}
