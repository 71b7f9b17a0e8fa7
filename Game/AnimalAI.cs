using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Steers an enemy by moving its transform toward a changing target: another animal, a bumper, the
/// player or CentreBase. Direction is read by EnemyPhysics to apply force.
/// </summary>
public partial class AnimalAI : MonoBehaviour
{
    Transform player;

    [SerializeField]
    private PhysicsData physicsData; // Chained Data

    [SerializeField]
    [Range(0f, 50f)] // scale bar in unity editor
    [Tooltip("How far the enemy can see other enemies")]
    private float targetDetectionRadius;

    private Transform target; // player or animal target
    private Transform bumperTarget; // bumper target (separate)

    // Flag to indicate if the enemy is fleeing
    private bool isFleeing;
    // Direction to flee
    private Vector3 fleeDirection;
    
    public Vector3 Direction { get; private set; }

    private Transform centreBase; // Reference to CentreBase object
    private float timeSpentOnCurrentTarget; // Tracks how long the animal spends on its current target
    private const float maxTimeOnTarget = 3.5f; // Max time an animal can spend on the same target
    private Transform lastTarget; // Tracks the last target the animal was pursuing
    private float lastCentreBaseTime = -10f; // Tracks the last time the animal targeted CentreBase
    private const float centreBaseCooldown = 10f; // Cooldown in seconds before targeting CentreBase again

    void Awake()
    {
        // Falls back to the asset in a Resources folder when nothing was assigned in the
        // inspector.
        if(physicsData == null)
        {
            physicsData = Resources.Load<PhysicsData>("PhysicsData");
        }
    }
    void Start()
    {
        // Every animal listens to the same event and reacts only when it is the one that fell.
        DeathZone.Instance.AnimalDeathEvent.AddListener((GameObject animal) =>
        {
            // This animal fell off, it shouldn't exist anymore
            if (animal == gameObject)
            {
                // Removes only this AI component; the GameObject and its physics stay.
                Destroy(this);
            }
        });
        // get refs
        GameObject centreBaseObject = GameObject.Find("CentreBase");
        if (centreBaseObject != null)
        {
            centreBase = centreBaseObject.transform;
        }
        // GameManager.Instance.Player is set in GameManager.Start, so this relies on that Start
        // having run first.
        GameObject playerCharacter = GameManager.Instance.Player;
        if(playerCharacter != null)
        {
            player = playerCharacter.transform;
        }

        // Runs for the lifetime of this component and rerolls the target every minSwitchTime to
        // maxSwitchTime seconds.
        StartCoroutine(SwitchTargetPeriodically());
    }

    void Update()
    {
        // Check if current target is null or destroyed

        if (target == null && !isFleeing)
        {
            FindNewTarget(); // Target something new!
            
        }
    }

    void FixedUpdate()
    {
        // Unity's overloaded null check also catches destroyed targets, such as animals removed by
        // the death zone.
        if (target == null || target.gameObject == null)
        {
            SwitchToNewTarget();
            
        }
        else if(isFleeing){
            // While fleeing the target is ignored and the animal slides away from the contact
            // point at one unit per second.
            transform.position += fleeDirection * 1f * Time.fixedDeltaTime;
        }

        // Normal behavior: Move towards the target if not null
        else
        {
            // The vertical part is dropped so the animal is never pushed up or down toward a
            // target.
            Direction = Utils.getDirectionNoY((target.position - transform.position).normalized);

            transform.position += Direction * 1f * Time.fixedDeltaTime;

            // Checks if the AI has been following the same target for too long. If so it will switch.
            if (target != lastTarget)
            {
                // Target changed, reset the timer
                lastTarget = target;
                // Starting at zero on every change means a target is held for maxTimeOnTarget
                // seconds, 3.5 s here, before a forced switch.
                timeSpentOnCurrentTarget = 0f;
            }
            else
            {
                // Increment time spent on the current target
                timeSpentOnCurrentTarget += Time.fixedDeltaTime;
            }

            // Check if time spent exceeds the max allowable time on target
            if (timeSpentOnCurrentTarget >= maxTimeOnTarget)
            {
                SwitchToNewTarget();
            }
        }
    }

    /// <summary>
    /// Waits two seconds, then picks an animal or a bumper with equal chance.
    /// </summary>
    IEnumerator LeaveCentreBase()
    {
        yield return new WaitForSeconds(2f); // Give time to move away from CentreBase

        if (Random.value < 0.5f)
        {
            FindNewTarget();
        }
        else
        {
            FindNewBumperTarget();
        }
    }

    void FindNewTarget()
    {
        if (GameManager.Instance == null) return;

        // Use GameManager to manage animal targeting

        List<GameObject> animals = GameManager.Instance.AnimalList.FindAll(animal => animal != null && animal.gameObject != null); // avoid error where animal died and is no longer tracked
        // The list includes this animal, so at least two entries are needed or the loop below
        // could never pick someone else.
        if (animals == null || animals.Count <= 1) // accounts for fact that an animal gets access to itself along with all other animals.
        {
            return;
        }

        Transform newTarget;

        // continue getting a new animal until we dont get ourself
        do
        {
            int randomIndex = Random.Range(0, animals.Count);
            // The list is already filtered, but entries are checked again so a destroyed animal is
            // skipped rather than chosen.
            newTarget = animals[randomIndex]?.transform;
        }
        while (newTarget == null || newTarget == transform); // continue getting a new animal until we dont get ourself
        target = newTarget; // Assign

        
        // bumperTarget is kept only while the target is a bumper.
        bumperTarget = null; // Reset bumper target
    }

    void FindNewBumperTarget()
    {
        if (GameManager.Instance == null) return;

        // Ensure the bumper list exists and is initialized
        List<Transform> bumpers = GameManager.Instance.BumperList;
        // Returning leaves the current target unchanged when there are no bumpers.
        if (bumpers == null || bumpers.Count == 0)
        {
            return;
        }

        // Randomly select a bumper
        int randomIndex = Random.Range(0, bumpers.Count);
        bumperTarget = bumpers[randomIndex];
        target = bumperTarget; // Steer toward the bumper
    }

    IEnumerator SwitchTargetPeriodically()
    {
        while (true)
        {
            // Random.Range with floats can return either bound, so both times are possible.
            float waitTime = Random.Range(physicsData.minSwitchTime, physicsData.maxSwitchTime);
            yield return new WaitForSeconds(waitTime);

            // Randomly determine which target type to switch to
            float rand = Random.value;
            // Measured against the last time CentreBase was picked; the starting value of -10 lets
            // it be chosen right away.
            float timeSinceLastCentreBaseTarget = Time.time - lastCentreBaseTime;

            // Rolls: below 0.5 an animal, below 0.7 a bumper, below 0.9 the player, otherwise
            // CentreBase if its 10 s cooldown is over.
            if (rand < 0.5f)
            {
                // 50% chance to switch to another animal
                FindNewTarget();
            }
            else if (rand < 0.7f)
            {
                // 20% chance to switch to a random bumper
                FindNewBumperTarget();
            }
            else if (rand < 0.9f && player != null)
            {
                // 20% chance to switch to the player
                target = player;
                bumperTarget = null;
            }
            else if (centreBase != null && timeSinceLastCentreBaseTarget >= centreBaseCooldown)
            {
                // 10% chance to switch to the centre of the map (CentreBase)
                target = centreBase;
                bumperTarget = null;
                lastCentreBaseTime = Time.time; // Update the timestamp
            }
            else
            {
                // Fallback: No valid target available, switch to a random target
                SwitchToNewTarget();
            }

        }
    }

    void OnDrawGizmosSelected()
    {
        // Draw the detection radius in the editor
        Gizmos.color = Color.red;
        // Only drawn in the editor when selected; the radius is not used by the targeting code.
        Gizmos.DrawWireSphere(transform.position, targetDetectionRadius);

        // Draw a line to the target if there is one
        if (bumperTarget != null)
        {
            Gizmos.color = Color.blue;
            Gizmos.DrawLine(transform.position, bumperTarget.position);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Animal")) // When interacted with an animal, find a new target.
        {
            if (!isFleeing)
            {
                // Flee direction is fixed at first contact; later contacts while fleeing do not
                // change it or restart the timer.
                isFleeing = true;
                fleeDirection = (transform.position - other.transform.position).normalized; // Direction to flee

                // Start a coroutine to stop fleeing after a set duration
                StartCoroutine(StopFleeingAfterSeconds(physicsData.animalFleeDuration));
            }
                
            // A target is still chosen while fleeing so there is one to chase once fleeing ends.
            SwitchToNewTarget();
        }
        else if (other.CompareTag("Player"))
        {
            SwitchToNewTarget();
        }
        // A separate if rather than else, so tag checks for Bumper run even after the Animal and
        // Player branches.
        if (other.CompareTag("Bumper")) // when interacted with a bumper, find a new target.
        {   
            SwitchToNewTarget();
        }

    }

    void SwitchToNewTarget()
    {
        // Same split as the periodic switch but with 0.4, 0.6 and 0.8 bounds, giving 40, 20, 20
        // and 20 percent.
        float rand = Random.value;
        float timeSinceLastCentreBaseTarget = Time.time - lastCentreBaseTime;

        // Clear the current target if it's null or destroyed
        if (target != null && target.gameObject == null)
        {
            target = null;
        }

        // Try to switch to a new target
        if (rand < 0.4f) // 40% chance: Switch to a random animal
        {
            FindNewTarget();
        }
        else if (rand < 0.6f) // 20% chance: Switch to a random bumper
        {
            FindNewBumperTarget();
        }
        else if (rand < 0.8f && player != null) // 20% chance: Switch to the player
        {
            target = player;
            bumperTarget = null;
        }
        else if (centreBase != null && timeSinceLastCentreBaseTarget >= centreBaseCooldown) // 20% chance: Switch to CentreBase
        {
            target = centreBase;
            bumperTarget = null;

            // Starts the 10 s cooldown before CentreBase can be picked again.
            lastCentreBaseTime = Time.time; // Update the timestamp
        }
        else
        {
            // Fallback: If no valid new target can be found, stay calm and call SwitchToNewTarget again
            SwitchToNewTarget(); // Recursive call should pick another random target
        }
        // Reset here so the forced switch in FixedUpdate does not fire again on the next step.
        timeSpentOnCurrentTarget = 0f; // Reset the timer

    }

    /// <summary>
    /// Leaves CentreBase after one second, unless the target has already changed.
    /// </summary>
    IEnumerator SwitchFromCentreBase()
    {
        yield return new WaitForSeconds(1f); // Wait for 1 second

        // Check if the target is still CentreBase
        if (target == centreBase)
        {
            SwitchToNewTarget(); // Switch to a new target
        }
    }

    IEnumerator StopFleeingAfterSeconds(float duration)
    {
        yield return new WaitForSeconds(duration); // Wait for the designated duration
        // After this, Update and FixedUpdate pick or chase targets again.
        isFleeing = false; // Stop fleeing
    }
}
