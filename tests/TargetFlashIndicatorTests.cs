/*
 * Checks that a flash indicator toggles its target's renderer on a 0.2-second cycle.
 */
using UnityEngine;
using Xunit;

public class TargetFlashIndicatorTests : SceneTest
{
    [Fact]
    public void BlinksEveryTwoTenths()
    {
        var r = Obj("Target").AddComponent<Renderer>();
        r.gameObject.AddComponent<TargetFlashIndicator>();
        // Starting disabled, it stays off at 0.1 s, is on at 0.2 s, off at 0.4 s and on at 0.6 s.
        r.enabled = false;
        Run(0.1f);
        Assert.False(r.enabled);
        Run(0.1f);
        Assert.True(r.enabled);
        Run(0.2f);
        Assert.False(r.enabled);
        Run(0.2f);
        Assert.True(r.enabled);
    }
}
