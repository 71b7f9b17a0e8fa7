using UnityEngine;

[RequireComponent(typeof(AnimalAI))]
public partial class EnemyPhysics : AnimalPhysics
{
    public override float BouncingSeconds => physicsData.enemyBouncingTimeSeconds;

    #region Unity built-in methods

    protected override void Awake()
    {
        base.Awake();
    }

    
    protected override void Start()
    {
        base.Start();
        // Enable data retrieval when it's ready
        StartCoroutine(loadDataCoroutine());
    }

    protected override void FixedUpdate()
    {
        // physicsData loads asynchronously, so movement is skipped until it arrives.
        if (physicsData != null)
        {
            // The AI direction is scaled by the base speed, so the bouncing Speed is not used
            // here.
            movement = physicsData.enemyBaseSpeed * dirAI.Direction;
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
            PlayerPhysics otherChar = collision.gameObject.GetComponent<PlayerPhysics>();
            Vector3 otherMovementNoY = Utils.getDirectionNoY(otherChar.movement);
            Vector3 myMovementNoY = Utils.getDirectionNoY(movement);

            // This should enter only it we're the loser
            if (Vector3.Dot(otherMovementNoY, myMovementNoY) > 0.5)
            {
                if (physicsData.useAnimalForce)
                {
                    // Pushes along the player's flat direction of travel.
                    rigidBody.AddForce(physicsData.losingAnimalBumpForce * otherMovementNoY, ForceMode.Impulse);
                }
                setBouncingState();
            }

            // Regardless, change target
            StartCoroutine(fleeCoroutine(physicsData.animalFleeDuration));
        }
        else if (collision.gameObject.CompareTag("Bumper"))
        {
            // Uses the bumper parent's position, so a bumper collider needs a parent.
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
        Speed = physicsData.enemyBaseSpeed;
        MaxVelocity = physicsData.EnemyRollingMaxVelocity;
        // Resets scale and stops all motion so each roll starts from rest.
        transform.localScale = Vector3.one;
        rigidBody.velocity = Vector3.zero;
        rigidBody.angularVelocity = Vector3.zero;
    }
    public override void setBouncingStateStats()
    {
        Speed = physicsData.enemyBouncingSpeed;
        // Bouncing keeps the rolling velocity cap and changes only Speed.
        MaxVelocity = physicsData.EnemyRollingMaxVelocity;
    }
}
