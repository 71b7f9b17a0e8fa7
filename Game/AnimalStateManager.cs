/*
 * Runs a small state machine for one animal. Awake builds a rolling and a bouncing state around
 * the object's physics component, Start enters rolling, and the update, physics and contact
 * callbacks go to the current state. A hit on an Animal or Bumper switches to bouncing before the
 * collision is forwarded, so the bouncing handler receives it. A timer then returns the animal to
 * rolling.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(AnimalPhysics))]
[RequireComponent(typeof(Collider))]
public class AnimalStateManager : MonoBehaviour
{
    private AnimalPhysics animalPhysics;
    private Coroutine stateTimer;

    // Current state
    public AnimalBaseState CurrentState { get; private set; }

    // Animal States
    public AnimalBouncingState BouncingState { get; private set; }
    public AnimalRollingState RollingState { get; private set; }

    private void Awake()
    {
        animalPhysics = gameObject.GetComponent<AnimalPhysics>();
        RollingState = new(animalPhysics);
        BouncingState = new(animalPhysics);
    }

    private void Start()
    {
        CurrentState = RollingState;
        CurrentState.EnterState(this);
    }

    private void Update()
    {
        CurrentState.UpdateState(this);
    }

    private void FixedUpdate()
    {
        CurrentState.FixedUpdateState(this);
    }

    public void SwitchState(AnimalBaseState state)
    {
        CurrentState = state;
        state.EnterState(this);
    }

    // Switches after seconds
    public void SwitchState(AnimalBaseState startState, AnimalBaseState endState, float seconds)
    {
        CurrentState = startState;
        startState.EnterState(this);

        // Stopping the old timer makes a new hit restart the countdown; e.g. hits at 0 s and 0.3 s
        // with 0.5 s of bouncing return to rolling at 0.8 s, not 0.5 s.
        if (stateTimer != null)
        {
            StopCoroutine(stateTimer);
        }

        stateTimer = StartCoroutine(StateTimer(seconds, endState));

    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Animal") || collision.gameObject.CompareTag("Bumper")) 
        {
            // Switch to the 'Bouncing State' for a short time before returning to rolling
            SwitchState(BouncingState, RollingState, animalPhysics.BouncingSeconds);
        }

        CurrentState.OnCollisionEnter(this, collision);
    }

    private void OnTriggerEnter(Collider other)
    {
        CurrentState.OnTriggerEnter(this);
    }

    private IEnumerator StateTimer(float seconds, AnimalBaseState stateAfter) // timer for when to switch from rolling to bouncing and back
    {
        yield return new WaitForSeconds(seconds);

        SwitchState(stateAfter);
    }

}
