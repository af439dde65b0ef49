/*
 * Checks DestroyOverTime. A shot with DelayTime 1.5 is still there at 1.4 s, even after a touch,
 * and is gone by 1.6 s. A barrier destroys an object that touches it and is not destroyed itself.
 */
using UnityEngine;
using Xunit;

public class DestroyOverTimeTests : SceneTest
{
    [Fact]
    public void ShotGoesAfterItsDelayAndABarrierDestroysWhatHitsIt()
    {
        GameObject shot = Solid("Shot"), barrier = Solid("Barrier"), rock = Solid("Rock");
        shot.AddComponent<DestroyOverTime>().DelayTime = 1.5f;
        barrier.AddComponent<DestroyOverTime>().isDestroyBarrier = true;
        Run(1.3f);
        EngineHost.Touch(rock, shot);
        Run(0.1f);
        Assert.True(shot && rock);
        Run(0.2f);
        Assert.False(shot);
        EngineHost.Touch(rock, barrier);
        EngineHost.Frame();
        Assert.False(rock);
        Assert.True(barrier);
    }
}
