using UnityEngine;

[RequireComponent(typeof(PlayerController))]
public partial class PlayerPhysics : AnimalPhysics
{
    public override float BouncingSeconds => physicsData.playerBouncingTimeSeconds;

    #region Unity built-in methods

    protected override void Awake()
    {
        base.Awake();
    }

    
    protected override void Start()
    {
        base.Start();

        StartCoroutine(loadDataCoroutine());
    }

    protected override void FixedUpdate()
    {
        // Skipped until the physics data coroutine has filled physicsData.
        if (physicsData != null)
        {
            movement = physicsData.playerBaseSpeed * movementDirection;
            DoMove();
        }
    }
    #endregion
    
    public override void DoMove()
    {
        base.DoMove();
    }

    public override void DoCollision(Collision collision)
    {
        if (collision.gameObject.CompareTag("Animal"))
        {
            AnimalPhysics otherChar = collision.gameObject.GetComponent<AnimalPhysics>();
            animalCollision(collision);
        }
        else if (collision.gameObject.CompareTag("Player"))
        {
            // We shouldn't be able to join a session with multiple players
        }
        else if (collision.gameObject.CompareTag("Bumper"))
        {
            // Direction from this player to the bumper's parent, flattened on Y.
            Vector3 bumperDirectionNoY = Utils.getDirectionNoY(collision.transform.parent.position - transform.position);
            if (physicsData.useBumperForce)
            {
                rigidBody.AddForce(physicsData.bumperForce * bumperDirectionNoY, ForceMode.Impulse);
            }
            setBouncingState();
        }
    }

    public override void setRollingStateStats()
    {
        Speed = physicsData.playerBaseSpeed;
        MaxVelocity = physicsData.playerRollingMaxVelocity;
        transform.localScale = Vector3.one;
        // Entering rolling stops the player dead, including any leftover bounce.
        rigidBody.velocity = Vector3.zero;
        rigidBody.angularVelocity = Vector3.zero;
    }
    public override void setBouncingStateStats()
    {
        Speed = physicsData.playerBouncingSpeed;
        // Only Speed differs from rolling; the velocity cap stays the same.
        MaxVelocity = physicsData.playerRollingMaxVelocity;
    }
}
