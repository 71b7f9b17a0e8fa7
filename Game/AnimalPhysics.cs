using UnityEngine;

/// <summary>
/// Shared force and speed limit logic for player and enemy animals. Subclasses set Speed and
/// MaxVelocity for each state.
/// </summary>
public abstract class AnimalPhysics : MonoBehaviour
{
    /*
     * This class handles the physics of the animals in the game so that they can be all unique in their movement.
     */

    protected PhysicsData physicsData; // Chained Data

    protected Rigidbody rigidBody;

    private float collisionTimer;
    /// <summary>
    /// The cooldown length; Start copies it into collisionTimer.
    /// </summary>
    private float collisionCooldown = 0.1f;

    private Rigidbody lastCollisionObject = null;

    /// <summary>
    /// Speed at which the character can move while rolling
    /// </summary>
    protected float Speed { get; set; }

    /// <summary>
    /// Max velocity the character can reach by rolling
    /// </summary>
    protected float MaxVelocity { get; set; }
    protected virtual void Awake() 
    {
        // Assumes a Rigidbody on the same GameObject; subclasses must call base.Awake.
        rigidBody = gameObject.GetComponent<Rigidbody>();
        physicsData = Resources.Load<PhysicsData>("PhysicsData");
    }

    protected virtual void Start()
    {
        // Starts the cooldown full, so the first animal hit is never ignored.
        collisionTimer = collisionCooldown;
    }

    protected virtual void FixedUpdate()
    {
        runCollisionTimer();
    }

    protected virtual void animalCollision(Collision collision)
    {
        if (!physicsData.useAnimalForce) return;

        Rigidbody otherRigidBody = collision.gameObject.GetComponent<Rigidbody>(); 

        // Repeated hits from the same rigidbody are ignored until the 0.1 s cooldown has passed.
        if (lastCollisionObject == otherRigidBody && collisionTimer < collisionCooldown)
        {
            return;
        }

        lastCollisionObject = otherRigidBody;
        collisionTimer = 0;

        Vector3 forceDirection = Utils.getDirectionNoY(collision.contacts[0].normal);

        // Only the faster animal applies the impulse to both. The slower side's own call does
        // nothing, so each bump is applied once.
        if (rigidBody.linearVelocity.magnitude > otherRigidBody.linearVelocity.magnitude) // Move Fastest to win
        {
            otherRigidBody.AddForce(-forceDirection * physicsData.winningAnimalBumpForce, ForceMode.Impulse);
            rigidBody.AddForce(forceDirection * physicsData.losingAnimalBumpForce, ForceMode.Impulse);
        }
    }

    protected virtual void bumperCollision(Collision collision)
    {
        Vector3 forceDirection = Utils.getDirectionNoY(collision.contacts[0].normal);

        // The direction is worked out before this check but only used when bumper force is on.
        if (!physicsData.useBumperForce) return;

        rigidBody.AddForce(forceDirection * physicsData.bumperForce, ForceMode.Impulse);
    }

    abstract public void DoCollision(Collision collision);
    abstract public void setRollingStateStats();
    abstract public void setBouncingStateStats();
    abstract public float BouncingSeconds { get; }

    private void runCollisionTimer()
    {
        if (collisionTimer < collisionCooldown)
        {
            collisionTimer += Time.fixedDeltaTime;
        }
        else
        {
            collisionTimer = collisionCooldown;
        }
    }

    // Common movement method
    public virtual void DoMove()
    {

        // Clamps speed to MaxVelocity while keeping direction. With infinite MaxVelocity, in the
        // bouncing state, no clamp applies.
        if (rigidBody.linearVelocity.magnitude > MaxVelocity)
        {
            rigidBody.linearVelocity = rigidBody.linearVelocity.normalized * MaxVelocity;
        }
    }

}
