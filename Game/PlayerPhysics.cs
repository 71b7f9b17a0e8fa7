/*
 * Input-driven variant of the shared animal physics. Each step pushes the rigidbody along the
 * PlayerController's input direction, so the force scales with stick deflection, then applies the
 * base velocity cap. Rolling uses the player base speed and cap, and bouncing uses the player
 * bouncing speed with no cap. Collisions are routed by tag to the animal or bumper handlers.
 */
using UnityEngine;

[RequireComponent(typeof(PlayerController))]
public class PlayerPhysics : AnimalPhysics
{
    private PlayerController controller;

    public override float BouncingSeconds => physicsData.playerBouncingTimeSeconds;


    protected override void Awake()
    {
        base.Awake(); // Get all the Animal Physics stuff

        controller = gameObject.GetComponent<PlayerController>();
    }

    protected override void Start()
    {
        base.Start(); // Get all the Animal Physics stuff
        Speed = physicsData.playerBaseSpeed;
        MaxVelocity = physicsData.playerRollingMaxVelocity;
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
        // Tags other than Animal and Bumper are ignored.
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
        Speed = physicsData.playerBaseSpeed;
        MaxVelocity = physicsData.playerRollingMaxVelocity;
    }

    public override void setBouncingStateStats()
    {
        Speed = physicsData.playerBouncingSpeed;
        // Infinity turns off the cap in DoMove while bouncing.
        MaxVelocity = Mathf.Infinity;
    }
}
