/*
 * Follows a beam that starts with zero length, grows along Z while it may expand, freezes when it
 * touches terrain and then collapses to zero.
 */
using UnityEngine;
using Xunit;

public class WeaponBeamControlTests : SceneTest
{
    [Fact]
    public void BeamGrowsUntilItHitsTerrainOrTheGrowingBossThenCollapses()
    {
        GameObject beam = Solid("Beam"), boss = Solid("Boss", "SpookyBoss");
        beam.GetComponent<Collider>().isTrigger = true;
        var b = beam.AddComponent<WeaponBeamControl>();
        Run(0.1f);
        Assert.Equal(new Vector3(1, 1, 0), beam.transform.localScale);
        EngineHost.Touch(boss, beam);
        // The boss touch comes before expansion is enabled, so it doesn't stop growth: 0.3 s of
        // growth reaches Z 9.
        b.CanExpand = true;
        Run(0.3f);
        Assert.Equal(9f, beam.transform.localScale.z);
        EngineHost.Touch(Solid("Ground", "Terrain"), beam);
        Run(0.1f);
        Assert.Equal(9f, beam.transform.localScale.z);
        // The collapse takes effect one step after the freeze.
        Run(0.1f);
        Assert.Equal(0f, beam.transform.localScale.z);
        b.CanExpand = true;
        Run(0.1f);
        // A boss touch during expansion clears CanExpand.
        EngineHost.Touch(boss, beam);
        Assert.False(b.CanExpand);
    }
}
