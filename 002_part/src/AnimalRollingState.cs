using UnityEngine;

/// <summary>
/// Default state; setRollingStateStats also zeroes velocity and spin.
/// </summary>
public class AnimalRollingState : AnimalBaseState
{
    public override void EnterState(AnimalStateManager animal)
    {
        animalPhysics = animal.GetComponent<AnimalPhysics>();
        animalPhysics.setRollingStateStats(); // Changes rigidbody stats for rolling
    }

    public override void FixedUpdateState(AnimalStateManager animal)
    {
        animalPhysics.DoMove();
    }

    public override void OnCollisionEnter(AnimalStateManager animal, Collision collision)
    {
        animalPhysics.DoCollision(collision);
    }

    /// <summary>
    /// Triggers change nothing here, since the character is already rolling.
    /// </summary>
    public override void OnTriggerEnter(AnimalStateManager animal)
    {
        // Right state. Triggers are for boosters
    }

    public override void UpdateState(AnimalStateManager animal)
    {
        // No Op
    }
}
