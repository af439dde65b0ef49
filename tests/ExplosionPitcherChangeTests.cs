/*
 * Checks that an explosion flagged normal gets a random pitch between 1 and 1.2 on its first
 * frame, while the other keeps the default pitch of 1.
 */
using UnityEngine;
using Xunit;

public class ExplosionPitcherChangeTests : SceneTest
{
    static AudioSource Blast(bool normal)
    {
        GameObject go = Obj("Explosion");
        // The AudioSource is added after ExplosionPitcherChange. The pitch is applied when the
        // frame runs, not when the component is added.
        go.AddComponent<ExplosionPitcherChange>().isNormalExplosion = normal;
        return go.AddComponent<AudioSource>();
    }

    [Fact]
    public void NormalExplosionGetsARandomPitch()
    {
        AudioSource normal = Blast(true), other = Blast(false);
        EngineHost.Frame();
        Assert.InRange(normal.pitch, 1f, 1.2f);
        Assert.NotEqual(1f, normal.pitch);
        Assert.Equal(1f, other.pitch);
    }
}
