/*
 * Default movement state: entering it restores the physics component's rolling speed and velocity
 * cap, and each physics step and collision is passed straight to that component.
 */
using UnityEngine;

public class AnimalRollingState : AnimalBaseState
{
    public AnimalRollingState(AnimalPhysics animalPhysics) : base(animalPhysics) { }
    public override void EnterState(AnimalStateManager animal)
    {
        animalPhysics.setRollingStateStats(); // Changes rigidbody stats for rolling
        // Moves the object back off the Pass Wall layer that the bouncing state sets.
        animal.gameObject.layer = LayerMask.NameToLayer("Default");
    }

    public override void FixedUpdateState(AnimalStateManager animal)
    {
        animalPhysics.DoMove();
    }

    public override void OnCollisionEnter(AnimalStateManager animal, Collision collision)
    {
        animalPhysics.DoCollision(collision);
    }

    public override void OnTriggerEnter(AnimalStateManager animal)
    {
        // Right state. Triggers are for boosters
    }

    public override void UpdateState(AnimalStateManager animal)
    {
        // No Op
    }
}
