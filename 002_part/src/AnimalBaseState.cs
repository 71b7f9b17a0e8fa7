using UnityEngine;

/// <summary>
/// Base for animal states; every callback receives the owning manager so states can switch it.
/// </summary>
public abstract class AnimalBaseState
{
    /// <summary>
    /// Set by each state's EnterState; null until the state has been entered.
    /// </summary>
    protected AnimalPhysics animalPhysics;
    public abstract void EnterState(AnimalStateManager animal);
    public abstract void UpdateState(AnimalStateManager animal);
    public abstract void FixedUpdateState(AnimalStateManager animal);
    public abstract void OnCollisionEnter(AnimalStateManager animal, Collision collision);
    public abstract void OnTriggerEnter(AnimalStateManager animal);
}
