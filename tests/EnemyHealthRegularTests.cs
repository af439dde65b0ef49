/*
 * Checks a drone enemy with 20 health in its isSparkyv1 mode, paired with an AutoMove that it
 * drives when it dies. Two hits kill it: the collider turns off, AutoMove rolls it forward at 4
 * with a fast spin, and the drone shrinks, is destroyed and spawns a death effect. Touching the
 * player costs the player 20 health and removes the drone at once, while other contacts are
 * ignored.
 */
using UnityEngine;
using Xunit;

public class EnemyHealthRegularTests : SceneTest
{
    static EnemyHealthRegular Drone()
    {
        GameObject d = Solid("Sparky");
        d.GetComponent<Collider>().isTrigger = true;
        d.AddComponent<AutoMove>();
        var e = d.AddComponent<EnemyHealthRegular>();
        e.Health = 20; e.isSparkyv1 = true;
        e.DeathEffect = Obj("Effect", "Effect");
        return e;
    }

    [Fact]
    public void TwoHitsSendTheDroneRollingAndShrinkingToItsDeath()
    {
        EnemyHealthRegular e = Drone();
        var roll = e.GetComponent<AutoMove>();
        // The short wait lets the drone's start-up run before any damage.
        Run(0.2f);
        e.TakenDamage();
        Run(1f);
        // The collider is still on a second after the first hit, so one hit alone does not kill.
        Assert.True(e.GetComponent<Collider>().enabled);
        e.TakenDamage();
        Assert.False(e.GetComponent<Collider>().enabled);
        Assert.True(roll.isRotating);
        Assert.Equal(4f, roll.MoveZAxis);
        Assert.InRange(roll.RotXAxis, 600f, 999f);
        Run(0.2f);
        Assert.True(e.transform.localScale.x < 1);
        Run(0.3f);
        // A destroyed Unity object compares as false, so this asserts the drone is gone.
        Assert.False(e.gameObject);
        // Two Effect-tagged objects: the prefab plus one spawned copy.
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Effect").Length);
    }

    [Fact]
    public void TouchingThePlayerCosts20AndRemovesTheDrone()
    {
        GameObject player = Solid("Player", "Player");
        var health = player.AddComponent<PlayerHealth>();
        EnemyHealthRegular e = Drone();
        Run(0.2f);
        // Contact from an untagged crate leaves the drone in place.
        EngineHost.Touch(Solid("Crate"), e.gameObject);
        EngineHost.Frame();
        Assert.True(e.gameObject);
        EngineHost.Touch(player, e.gameObject);
        EngineHost.Frame();
        // One frame after the contact, player health reads 80 and the drone is destroyed.
        Assert.Equal(80f, health.PlayerHealthLevel);
        Assert.False(e.gameObject);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Effect").Length);
    }
}
