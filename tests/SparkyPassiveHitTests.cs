/*
 * Checks that Sparky spawns an explosion copy only when touched by a Sakuranbo-tagged object,
 * placed at Sparky's position with volume 0.2. The template carries the Explosion tag itself, so
 * one match means no copy and two mean one.
 */
using UnityEngine;
using Xunit;

public class SparkyPassiveHitTests : SceneTest
{
    [Fact]
    public void OnlyASakuranboHitSetsOffAQuietExplosion()
    {
        GameObject bomb = Obj("Explosion", "Explosion"), sparky = Solid("Sparky");
        bomb.AddComponent<AudioSource>();
        sparky.transform.position = new Vector3(1, 2, 3);
        sparky.GetComponent<Collider>().isTrigger = true;
        sparky.AddComponent<SparkyPassiveHit>().ExplosivePrefab = bomb;
        Run(0.1f);
        EngineHost.Touch(Solid("Crate"), sparky);
        Assert.Single(GameObject.FindGameObjectsWithTag("Explosion"));
        EngineHost.Touch(Solid("Cherry", "Sakuranbo"), sparky);
        GameObject[] found = GameObject.FindGameObjectsWithTag("Explosion");
        Assert.Equal(2, found.Length);
        Assert.Equal(sparky.transform.position, found[1].transform.position);
        Assert.Equal(0.2f, found[1].GetComponent<AudioSource>().volume);
    }
}
