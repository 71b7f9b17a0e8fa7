using UnityEngine;

/// <summary>
/// A state holds the physics component it drives; the manager is passed in on every call.
/// Base for animal states; every callback receives the owning manager so states can switch it.
/// </summary>
public abstract class AnimalBaseState
{
    protected AnimalPhysics animalPhysics;
    protected AnimalBaseState(AnimalPhysics animalPhysics) { this.animalPhysics = animalPhysics; }
    public abstract void EnterState(AnimalStateManager animal);
    public abstract void UpdateState(AnimalStateManager animal);
    public abstract void FixedUpdateState(AnimalStateManager animal);
    public abstract void OnCollisionEnter(AnimalStateManager animal, Collision collision);
    public abstract void OnTriggerEnter(AnimalStateManager animal);
}
