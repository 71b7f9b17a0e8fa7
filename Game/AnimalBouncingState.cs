using UnityEngine;

/// <summary>
/// Short state after a hit: no speed cap, and the animal is put on the "Pass Wall" layer.
/// Temporary state after a bump, with its own physics stats.
/// </summary>
public class AnimalBouncingState : AnimalBaseState
{
    public AnimalBouncingState(AnimalPhysics animalPhysics) : base(animalPhysics) { }
    public override void EnterState(AnimalStateManager animal)
    {
        animalPhysics.setBouncingStateStats(); // Changes rigidbody stats for bouncing
        // The layer changes here and is set back to "Default" by the rolling state.
        animal.gameObject.layer = LayerMask.NameToLayer("Pass Wall");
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

    }

    public override void UpdateState(AnimalStateManager animal)
    {
        // NO OP
    }
}
