using UnityEngine;

public abstract partial class AnimalPhysics : MonoBehaviour
{
    protected PhysicsData physicsData;
    protected Rigidbody rigidBody;

    // This is either bouncing seconds
    public abstract float BouncingSeconds { get; }

    #region Unity built-in methods

    protected virtual void Awake()
    {
        // Assumes a Rigidbody on the same GameObject; subclasses must call base.Awake.
        rigidBody = gameObject.GetComponent<Rigidbody>();
    }

    // Default values are valid for rolling state
    protected virtual void Start()
    {
    }

    protected virtual void FixedUpdate()
    {
    }

    protected virtual void animalCollision(Collision collision)
    {
        
    }

    protected virtual void bumperCollision(Collision collision)
    {

    }

    #endregion

    // Common movement method
    public virtual void DoMove()
    {
        // Applied continuously each physics step; the force grows with Speed times direction.
        rigidBody.AddForce(movement, ForceMode.Force);
    }

    public abstract void DoCollision(Collision collision);

    /// <summary>
    /// For rolling state, we set the rigidbody to its default component values
    /// </summary>
    public abstract void setRollingStateStats();

    /// <summary>
    /// For bouncing state, we set the rigidbody to its bouncing component values
    /// </summary>
    public abstract void setBouncingStateStats();

    #region Properties

    /// <summary>
    /// Speed at which the character can move while rolling
    /// </summary>
    protected float Speed { get; set; }

    /// <summary>
    /// Max velocity the character can reach by rolling
    /// </summary>
    protected float MaxVelocity { get; set; }
    #endregion
}
