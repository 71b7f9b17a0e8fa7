/*
 * AI-driven variant of the shared animal physics. Each step pushes the rigidbody along the
 * direction the AnimalAI on the same object computed, then applies the base velocity cap. Rolling
 * uses the enemy base speed and cap, bouncing uses the bouncing speed with no cap, and collisions
 * are dispatched by tag to the shared animal or bumper handlers.
 */
using UnityEngine;

[RequireComponent(typeof(AnimalAI))]
public class EnemyPhysics : AnimalPhysics
{
    private AnimalAI controller;

    public override float BouncingSeconds => physicsData.enemyBouncingTimeSeconds;


    protected override void Awake()
    {
        base.Awake(); // Get all the Animal Physics stuff

        controller = gameObject.GetComponent<AnimalAI>();
    }

    protected override void Start()
    {
        base.Start(); // Get all the Animal Physics stuff
        Speed = physicsData.enemyBaseSpeed;
        MaxVelocity = physicsData.EnemyRollingMaxVelocity;


    }

    protected override void FixedUpdate()
    {
        // Do all of the Animal Physics Logic
        base.FixedUpdate();
    }

    public override void DoMove()
    {
        // Do additional Logic
        rigidBody.AddForce(controller.Direction * Speed, ForceMode.Force);

        // Call Animal Physics Logic
        base.DoMove();
    }

    public override void DoCollision(Collision collision)
    {
        switch (collision.gameObject.tag)
        {
            case "Animal":
                animalCollision(collision);
                return;
            case "Bumper":
                bumperCollision(collision);
                return;
        }
    }

    public override void setRollingStateStats()
    {
        Speed = physicsData.enemyBaseSpeed;
        MaxVelocity = physicsData.EnemyRollingMaxVelocity;
    }
    public override void setBouncingStateStats()
    {
        Speed = physicsData.enemyBouncingSpeed;
        // Infinity disables the clamp in the base DoMove, so bump impulses are not cut off.
        MaxVelocity = Mathf.Infinity;
    }
}
