using UnityEngine;

/// <summary>
/// Temporary state after a bump, with its own physics stats.
/// </summary>
public class AnimalBouncingState : AnimalBaseState
{
    public override void EnterState(AnimalStateManager animal)
    {
        animalPhysics = animal.GetComponent<AnimalPhysics>();
        // Called on every entry, so the component lookup and stat change repeat each time.
        animalPhysics.setBouncingStateStats(); // Changes rigidbody stats for bouncing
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
        // Schedules the return to rolling after BouncingSeconds, only while this is still the
        // current state.
        animal.SwitchState(this, animal.RollingState, animalPhysics.BouncingSeconds);
    }

    public override void UpdateState(AnimalStateManager animal)
    {
        // NO OP
    }
}
