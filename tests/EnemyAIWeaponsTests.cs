/*
 * Checks two weapon components. One spawns Shot-tagged projectiles at its port. The other, in
 * beam-control mode, drives a WeaponBeamControl that LookAtTargets aims. Neither does anything
 * until FireWeapons is called. After that the gun keeps spawning shots and the beam turns toward
 * the spot and stretches.
 */
using UnityEngine;
using Xunit;

public class EnemyAIWeaponsTests : SceneTest
{
    [Fact]
    public void GunsFireRepeatedlyAndTheBeamControllerAimsAndExpandsOnceCalled()
    {
        GameObject gun = Obj("GunPort"), beam = Obj("Beam"), spot = Obj("Spot");
        gun.transform.position = new Vector3(1, 2, 3);
        spot.transform.position = new Vector3(5, 0, 0);
        var guns = gun.AddComponent<EnemyAIWeapons>();
        guns.ProjectileBullet = Obj("Shot", "Shot");
        beam.AddComponent<LookAtTargets>().RandomLookAtUnit = new[] { spot.transform };
        var ray = beam.AddComponent<WeaponBeamControl>();
        var beams = beam.AddComponent<EnemyAIWeapons>();
        beams.isBeamControl = true;
        Run(2f);
        // The projectile prefab carries the Shot tag itself, so a single match means no shot has
        // been spawned in the first two seconds.
        Assert.Single(GameObject.FindGameObjectsWithTag("Shot"));
        Assert.False(ray.CanExpand);
        guns.FireWeapons();
        beams.FireWeapons();
        Run(0.9f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Shot"));
        Run(2.1f);
        GameObject[] shots = GameObject.FindGameObjectsWithTag("Shot");
        // Three seconds after firing starts there are five to seven Shot-tagged objects, counting
        // the prefab. The range allows for frame timing.
        Assert.InRange(shots.Length, 5, 7);
        // The prefab sits at the origin, so an entry at the gun port's position is a spawned copy.
        Assert.Equal(gun.transform.position, shots[1].transform.position);
        Assert.True(ray.CanExpand);
        // The spot lies along +x from the beam at the origin, so the beam's forward becomes
        // (1,0,0).
        Assert.Equal(new Vector3(1, 0, 0), beam.transform.forward);
        Assert.True(beam.transform.localScale.z > 3);
    }
}
