/*
 * Drives a light switch through an on aim and an off aim. Each aim is checked against what it
 * changes: the item and the black space, the glow material, TimeDrain and the usage bar's x scale,
 * the played sound and the scare flag.
 */
using UnityEngine;
using Xunit;

public class ActiveOnTriggerTests : NightWatch
{
    [Fact]
    public void LightSwitchShowsGlowsUsesPowerAndScaresForASecond()
    {
        EngineHost.Frame(0.1f);
        var glow = Switch.GetComponent<Renderer>();
        Assert.Same(Switch.GlowOff, glow.material);
        Aim();
        Assert.True(Switch.ItemToUse.activeSelf);
        Assert.False(Switch.BlackSpace.activeSelf);
        Assert.Same(Switch.GlowOn, glow.material);
        Assert.Equal(4, Power.TimeDrain);
        Assert.Equal(0.4f, Power.UsageLevel.transform.localScale.x, 4);
        Assert.True(Switch.CanScareAway);
        Assert.Equal(new[] { Switch.AudioChoice }, Switch.GetComponent<AudioSource>().played);
        // The scare still holds after 0.8 s and is gone after 0.3 s more, 1.1 s in all, so it
        // lasts somewhere between those two times.
        Run(0.8f);
        Assert.True(Switch.CanScareAway);
        Run(0.3f);
        Assert.False(Switch.CanScareAway);
        Aim();
        Assert.False(Switch.ItemToUse.activeSelf);
        Assert.True(Switch.BlackSpace.activeSelf);
        Assert.Same(Switch.GlowOff, glow.material);
        Assert.Equal(5, Power.TimeDrain);
        Assert.Equal(0.3f, Power.UsageLevel.transform.localScale.x, 4);
    }

    [Fact]
    public void NoRobotOnItsSideNoSoundAndOffEndsTheScareAtOnce()
    {
        // With the robot inactive, an on aim and an immediate off aim play no sound and leave
        // CanScareAway false.
        Robot.SetActive(false);
        EngineHost.Frame(0.1f);
        Aim();
        Aim();
        Assert.Empty(Switch.GetComponent<AudioSource>().played);
        Assert.False(Switch.CanScareAway);
    }
}
