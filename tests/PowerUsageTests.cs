/*
 * Checks on the night-watch scene that power drains more than twice as fast while the light is
 * aimed, that it stops at 0, and that an empty meter hides the random group and reloads the level
 * only after a delay.
 */
using UnityEngine;
using Xunit;

public class PowerUsageTests : NightWatch
{
    [Fact]
    public void LightsDrainFasterAndAnEmptyMeterStartsThePowerFailureDeathOnce()
    {
        Power.TimeDrain = 1.5f;
        Earn();
        Run(5);
        int dark = 100 - Power.PowerLeft;
        Aim();
        Run(5);
        Assert.True(100 - Power.PowerLeft - dark > 2 * dark);
        Run(45);
        Assert.Equal(0, Power.PowerLeft);
        Assert.False(L.RandomSPCGroup.activeSelf);
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(30);
        Reloaded();
    }
}
