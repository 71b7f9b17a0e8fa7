/*
 * Holds an animal's current movement state and, each frame, calls the handler method that matches
 * it.
 */
using UnityEngine;

public class AnimalStateMachine : MonoBehaviour
{
    private AnimalPhysics animalPhysics;
    private PhysicsData physicsData;

    public enum AnimalState {ROLLING, BOOSTED, BOUNCED}
    /// <summary>
    /// Public, so other scripts or the Inspector can change the state; Update reads it afresh every
    /// frame.
    /// </summary>
    public AnimalState currentState;

    // Start is called before the first frame update
    void Start()
    {
        animalPhysics = gameObject.GetComponent<AnimalPhysics>();
        physicsData = gameObject.GetComponent<PhysicsData>();
        // Start resets the state to ROLLING, replacing any value set in the Inspector before play.
        currentState = AnimalState.ROLLING;
    }

    // Update is called once per frame
    void Update()
    {
        // One handler runs per frame, chosen by the state at that moment.
        switch (currentState)
        {
            case AnimalState.ROLLING:
                RollingState();
                break;
            case AnimalState.BOOSTED:
                BoostedState();
                break;
            case AnimalState.BOUNCED:
                BouncedState();
                break;
            default: break;
        }
    }

    void RollingState()
    {
       
    }

    void BoostedState()
    {
       
    }

    void BouncedState()
    {
       
    }
}
