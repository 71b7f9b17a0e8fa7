using System.Collections;
using UnityEngine;

[RequireComponent (typeof(AnimalPhysics))]
[RequireComponent (typeof(Collider))]
public class AnimalStateManager : MonoBehaviour
{
    #region Declarations

    // Current state
    public AnimalBaseState CurrentState { get; private set; }

    // Animal States
    public AnimalBouncingState BouncingState { get; private set; }
    public AnimalRollingState RollingState { get; private set; }

    #endregion

    #region Public methods

    /// <summary>
    /// UpdateState runs before EnterState, so it must not rely on anything EnterState sets up.
    /// </summary>
    public void SwitchState(AnimalBaseState state)
    {
        CurrentState = state;
        CurrentState.UpdateState(this);
        CurrentState.EnterState(this);
    }

    // Switches after seconds
    public void SwitchState(AnimalBaseState startState, AnimalBaseState endState, float seconds)
    {
        if (CurrentState == startState)
        {
            StartCoroutine(SwitchStateCoroutine(endState, seconds));
        }
    }
    #endregion

    private IEnumerator SwitchStateCoroutine(AnimalBaseState stateAfter, float seconds)
    {
        // Scaled time, so the wait stalls while Time.timeScale is 0.
        yield return new WaitForSeconds(seconds);

        SwitchState(stateAfter);
    }
}
