/*
 * Fires the weapon twice and touches each new projectile against a wall, the drone and a boss. The
 * drone with 20 health must reach 0 and be removed later, and the boss must read 1998. The shot
 * object is a tagged template, so the weapon's copies share its tag.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ProjectileHitTests : SceneTest
{
    [Fact]
    public void ShotsFiredByTheWeaponBringADroneDown()
    {
        Rig rig = PlayerRig();
        GameObject gun = Obj("Gun", "Untagged", rig.Camera), barrel = Obj("Barrel", "Untagged", gun);
        barrel.AddComponent<AutoMove>();
        GameObject shot = Solid("Shot", "Shot");
        shot.AddComponent<ProjectileHit>();
        var weapon = gun.AddComponent<WeaponFunction>();
        weapon.ProjectileSpawnPoint = gun; weapon.Projectile = shot; weapon.AnimatedPart = barrel;
        GameObject drone = Solid("Drone"), wall = Solid("Wall"), boss = Solid("Boss");
        drone.GetComponent<Collider>().isTrigger = wall.GetComponent<Collider>().isTrigger = boss.GetComponent<Collider>().isTrigger = true;
        var bossHealth = boss.AddComponent<EnemyHealth>();
        bossHealth.EnemyHealthBar = Obj("Bar");
        var health = drone.AddComponent<EnemyHealthRegular>();
        health.Health = 20;
        health.DeathEffect = Obj("Spark");
        Run(0.5f);
        for (int i = 0; i < 2; i++)
        {
            Input.PressMouseButton(0);
            EngineHost.Frame();
            // The last match is taken as the shot just fired and must not be the template itself.
            GameObject fired = GameObject.FindGameObjectsWithTag("Shot").Last();
            Assert.NotSame(shot, fired);
            EngineHost.Touch(fired, wall);
            EngineHost.Touch(fired, drone);
            EngineHost.Touch(fired, boss);
        }
        // Two hits take the drone from 20 to 0, so each shot does 10 to it.
        Assert.Equal(0f, health.Health);
        Assert.Equal(1998f, bossHealth.cur_Health);
        Run(0.5f);
        // The drone is gone only after the extra half second, not at the moment its health hits 0.
        Assert.False(drone);
    }
}
