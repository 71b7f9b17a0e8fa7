using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class RollingTests
{
    [Fact]
    public void PlayerRollsAlongXUpToTheRollingCap()
    {
        Play.Start();
        Play.Run("click Menu LoadScene 1");
        Play.Run("wait 0.1");
        Rigidbody player = GameObject.Find("Player").GetComponent<Rigidbody>();
        float cap = Resources.Load<PhysicsData>("PhysicsData").playerRollingMaxVelocity;
        float startX = player.transform.position.x;

        Play.Run("move 1 0");
        float[] speeds = Enumerable.Range(0, 50).Select(_ => { Play.Run("wait 0.02"); return player.velocity.x; }).ToArray();

        Assert.True(player.transform.position.x > startX + 1);
        Assert.True(speeds[10] > speeds[0] && speeds[49] > speeds[10]);
        Assert.All(speeds, speed => Assert.InRange(speed, 0, cap));
        Assert.Equal(cap, speeds[49], 3);
    }
}
