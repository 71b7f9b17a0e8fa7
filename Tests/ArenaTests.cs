/*
 * Checks the Arena's gameplay by typing commands into Play and stepping frames. It covers player
 * rolling, enemy target choice and fleeing, animal and bumper bumps, bouncing time, camera follow
 * and the PhysicsData values. Each test first calls Host.Arena, which restarts the engine in MAIN
 * MENU and loads a freshly built Arena. Private fields such as target or isFleeing are read by
 * reflection through Host.Field. Each Host.Wait(0.02f) is exactly one frame, and positions and
 * velocities are compared with small tolerances.
 */
using System.Collections.Generic;
using System.Linq;
using SmoothShakeFree;
using UnityEngine;
using Xunit;

public class ArenaTests
{
    static readonly string[] Enemies = { "Enemy1", "Enemy2", "Enemy3" };

    static Vector3 Flat(Vector3 vector) => new Vector3(vector.x, 0, vector.z);

    static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;

    // How far AnimalAI moved the animal itself in one frame, per second.
    static Vector3 StepOfTheAI(GameObject animal)
    {
        Vector3 from = animal.transform.position;
        Host.Wait(0.02f);
        // The engine moves each body by its velocity times 0.02 in a frame. Subtracting that
        // leaves the move the AI made on the transform, and dividing by 0.02 gives it per second,
        // so a 0.02 shift with zero velocity reads as 1.
        return (animal.transform.position - from - animal.GetComponent<Rigidbody>().velocity * 0.02f) / 0.02f;
    }

    [Fact]
    public void PlayerRollsAlongXUpToTheRollingCapAndStopsPushingWithoutInput()
    {
        Host.Arena();
        Rigidbody player = Host.Get<Rigidbody>("Player");
        float cap = Host.Data.playerRollingMaxVelocity;
        float startX = player.transform.position.x;

        Play.Run("move 1 0");
        // speeds[i] is the x velocity after i + 1 frames, so the 50 samples cover one second.
        float[] speeds = Enumerable.Range(0, 50).Select(_ => { Host.Wait(0.02f); return player.velocity.x; }).ToArray();
        Assert.True(player.transform.position.x > startX + 1);
        // Rising speed at the 1st, 11th and 36th frame shows a gradual push rather than a jump to
        // the cap.
        Assert.True(speeds[10] > speeds[0] && speeds[35] > speeds[10]);
        Assert.All(speeds, speed => Assert.InRange(speed, 0, cap));
        Assert.Equal(cap, speeds[49], 3);

        Play.Run("move 0 -1");
        Host.Wait(0.2f);
        Play.Run("move 0 0");
        Host.Wait(0.02f);
        Vector3 rolling = player.velocity;
        Host.Wait(0.2f);
        Assert.True(rolling.z < -1);
        // Equality is exact: with no input, the velocity neither grows nor decays over ten frames.
        Assert.Equal(rolling, player.velocity);
    }

    [Fact]
    public void EnemiesSteerTowardTargetsOtherThanThemselvesAndSwitchThem()
    {
        Host.Arena();
        List<Transform> allowed = GameManager.Instance.AnimalList.Select(animal => animal.transform)
            .Concat(GameManager.Instance.BumperList).Append(Host.Find("CentreBase").transform).ToList();
        AnimalAI[] ais = Enemies.Select(Host.Get<AnimalAI>).ToArray();
        HashSet<Transform>[] targets = ais.Select(_ => new HashSet<Transform>()).ToArray();
        int steered = 0;

        for (int frame = 0; frame < 500; frame++)
        {
            // Target and position are taken before the frame, so the direction check uses what the
            // AI aimed at during that frame.
            var before = ais.Select(ai => (target: Host.Field<Transform>(ai, "target"), from: ai.transform.position)).ToArray();
            Vector3[] aims = before.Select(b => b.target.position).ToArray();
            Host.Wait(0.02f);
            for (int i = 0; i < ais.Length; i++)
            {
                Transform target = Host.Field<Transform>(ais[i], "target");
                Assert.NotSame(ais[i].transform, target);
                Assert.Contains(target, allowed);
                targets[i].Add(target);
                Vector3 toward = Flat(aims[i] - before[i].from);
                // Only frames that kept the same target and started more than one unit from it in
                // XZ are checked. A dot product above 0.95 means the Direction is within about 18
                // degrees of the target.
                if (target == before[i].target && toward.magnitude > 1)
                {
                    Assert.True(Dot(ais[i].Direction, toward.normalized) > 0.95f);
                    steered++;
                }
            }
        }
        // Out of 1500 checks (500 frames times three enemies), more than 50 must have qualified,
        // and some enemy must have had two or more targets.
        Assert.True(steered > 50);
        Assert.Contains(targets, seen => seen.Count > 1);

        // A bumper's trigger switches the target; a bumper picked then is the target itself.
        bool bumperPicked = false;
        for (int touch = 0; touch < 100; touch++)
        {
            // Enemy1 is the trigger here, so it is sent Bumper1's collider. The touch is repeated
            // 100 times, and one bumper choice among them is enough.
            Play.Run("enter Bumper1 Enemy1");
            Transform target = Host.Field<Transform>(ais[0], "target");
            Assert.Contains(target, allowed);
            bumperPicked |= GameManager.Instance.BumperList.Contains(target);
        }
        Assert.True(bumperPicked);
    }

    [Fact]
    public void EnemiesThatTouchFleeAwayFromEachOtherThenChaseAgain()
    {
        Host.Arena();
        GameObject first = Host.Find("Enemy1"), second = Host.Find("Enemy2");
        // With Enemy1 at (0, 0, 4) and Enemy2 at (-4, 0, 0), away is about (0.707, 0, 0.707).
        Vector3 away = (first.transform.position - second.transform.position).normalized;

        Play.Run("enter Enemy1 Enemy2");
        // Right after the touch, Enemy1's own move is one unit per second straight away from
        // Enemy2, and Enemy2 is fleeing as well.
        Assert.True((StepOfTheAI(first) - away).magnitude < 1e-3f);
        Assert.True(Host.Field<bool>(second.GetComponent<AnimalAI>(), "isFleeing"));

        Host.Wait(Host.Data.animalFleeDuration);
        Assert.False(Host.Field<bool>(first.GetComponent<AnimalAI>(), "isFleeing"));
        Assert.True((StepOfTheAI(first) - first.GetComponent<AnimalAI>().Direction).magnitude < 1e-3f);
    }

    [Fact]
    public void OnlyTheFasterAnimalGivesTheBumpAndBothBounceForTheirTime()
    {
        Host.Arena();
        Play.Run("move 1 0");
        Host.Wait(1);
        Rigidbody player = Host.Get<Rigidbody>("Player"), enemy = Host.Get<Rigidbody>("Enemy1");
        Vector3 playerBefore = player.velocity, enemyBefore = enemy.velocity;

        Play.Run("hit Player Enemy1 -1 0");
        // The contact is sent twice, yet each velocity must change by a single force, within 0.3:
        // the player's by losingAnimalBumpForce along -x and Enemy1's by winningAnimalBumpForce
        // along +x.
        Play.Run("hit Player Enemy1 -1 0");
        Host.Wait(0.02f);
        Assert.True((player.velocity - playerBefore - new Vector3(-Host.Data.losingAnimalBumpForce, 0, 0)).magnitude < 0.3f);
        Assert.True((enemy.velocity - enemyBefore - new Vector3(Host.Data.winningAnimalBumpForce, 0, 0)).magnitude < 0.3f);
        foreach (Rigidbody animal in new[] { player, enemy })
        {
            Assert.IsType<AnimalBouncingState>(animal.GetComponent<AnimalStateManager>().CurrentState);
            // Bouncing animals sit on the Pass Wall layer; they must be back on Default once the
            // longer of the two bouncing times has passed.
            Assert.Equal("Pass Wall", LayerMask.LayerToName(animal.gameObject.layer));
        }

        Host.Wait(System.Math.Max(Host.Data.playerBouncingTimeSeconds, Host.Data.enemyBouncingTimeSeconds));
        foreach (Rigidbody animal in new[] { player, enemy })
        {
            Assert.IsType<AnimalRollingState>(animal.GetComponent<AnimalStateManager>().CurrentState);
            Assert.Equal("Default", LayerMask.LayerToName(animal.gameObject.layer));
        }
    }

    [Fact]
    public void ANewHitWhileBouncingRestartsTheBouncingTime()
    {
        Host.Arena();
        AnimalStateManager player = Host.Get<AnimalStateManager>("Player");
        float seconds = Host.Data.playerBouncingTimeSeconds;

        Play.Run("hit Player Bumper3 0 1");
        // In units of the bouncing time, the hits come at 0 and 0.6. The player is still bouncing
        // at 1.2, though the first hit alone would have ended at 1.0. It is rolling at 1.8, after
        // the restarted time ran out at 1.6.
        Host.Wait(seconds * 0.6f);
        Play.Run("hit Player Bumper3 0 1");
        Host.Wait(seconds * 0.6f);
        Assert.IsType<AnimalBouncingState>(player.CurrentState);
        Host.Wait(seconds * 0.6f);
        Assert.IsType<AnimalRollingState>(player.CurrentState);
    }

    [Fact]
    public void BumpersBounceAnimalsAndGiveTheirFeedback()
    {
        Host.Arena();
        Rigidbody player = Host.Get<Rigidbody>("Player");
        Vector3 before = player.velocity;

        // The normal (0, 1) becomes (0, 0, 1), so the player must gain bumperForce along +z.
        Play.Run("hit Player Bumper1 0 1");
        Assert.True(Host.Get<SmoothShake>("Bumper1").isShaking);
        Assert.True(Host.Get<AudioSource>("Bumper1").isPlaying);
        // Bumper1 shakes itself and plays its sound but leaves the camera still; Bumper2 below
        // shakes the camera.
        Assert.False(Host.Get<SmoothShake>("Camera").isShaking);
        Host.Wait(0.02f);
        Assert.IsType<AnimalBouncingState>(player.GetComponent<AnimalStateManager>().CurrentState);
        Assert.True((player.velocity - before - new Vector3(0, 0, Host.Data.bumperForce)).magnitude < 0.3f);

        Play.Run("hit Enemy1 Bumper2 1 0");
        Assert.True(Host.Get<AudioSource>("Bumper2").isPlaying);
        Assert.True(Host.Get<SmoothShake>("Camera").isShaking);
        Play.Run("hit Enemy2 Bumper3 1 0");
        Assert.True(Host.Get<AudioSource>("Bumper3").isPlaying);
    }

    [Fact]
    public void CameraFollowsThePlayerSmoothlyAtItsOwnHeight()
    {
        Host.Arena();
        Transform camera = Host.Find("Camera").transform, player = Host.Find("Player").transform;
        // The offset starts at (0, 10, -10); the camera's height and depth must follow the player
        // exactly.
        Vector3 offset = camera.position - player.position;

        Play.Run("move 1 0");
        Host.Wait(1);
        Assert.Equal(offset.y, camera.position.y, 3);
        Assert.Equal(player.position.z + offset.z, camera.position.z, 3);
        // The camera's x must have moved at least 0.1 past its start, yet trail the player's by at
        // least 0.1, so it follows with a lag.
        Assert.InRange(camera.position.x, offset.x + 0.1f, player.position.x + offset.x - 0.1f);
    }

    [Fact]
    public void TuningValuesComeFromThePhysicsDataAsset()
    {
        PhysicsData data = Host.Data;
        // Every float field of PhysicsData must be positive; a failure is reported by field name.
        Assert.All(typeof(PhysicsData).GetFields().Where(field => field.FieldType == typeof(float)),
            field => Assert.True((float)field.GetValue(data) > 0, field.Name));
        Assert.True(data.useAnimalForce && data.useBumperForce);
        Assert.InRange(data.playerBouncingTimeSeconds, 0, 1);
        Assert.InRange(data.enemyBouncingTimeSeconds, 0, 1);
    }
}
