/*
 * Drives magicMissileBtn through the stub frame loop: a right-button press and release launches
 * it, Lava sends it back, and OnValidate must lift a cooldown of 1 to 2.1.
 */
using UnityEngine;
using Xunit;

public class MissileTests
{
    /// <summary>
    /// xUnit makes a new instance per test, so each test gets a freshly loaded missile.
    /// </summary>
    magicMissileBtn missile = Example.Load();

    [Fact]
    public void FiresThenCoolsDown()
    {
        missile.Frame(new(500, 100, 0), down: 1);
        missile.Frame(new(500, 100, 0), up: 1);
        Assert.True(missile.transform.position.x > 1);
        Assert.False(missile.magicHand.parameters["HasMagic"]);
        // 110 fixed 0.02 s frames add 2.2 s, beyond the 2.1 s cooldown set in Example.Load.
        for (int frame = 0; frame < 110; frame++) missile.Frame(default);
        Assert.Equal(default, missile.transform.position);
        Assert.True(missile.magicHand.parameters["HasMagic"]);
    }

    [Fact]
    public void LavaSendsMissileBack()
    {
        missile.Frame(default, down: 1);
        missile.Frame(default, up: 1);
        missile.SendMessage("OnTriggerEnter2D", new Collider2D { tag = "Lava" });
        Assert.Equal(default, missile.transform.position);
    }

    [Fact]
    public void OnValidateKeepsCooldownPastDuration()
    {
        missile.missileCooldown = 1;
        missile.SendMessage("OnValidate");
        Assert.Equal(2.1f, missile.missileCooldown);
    }
}
