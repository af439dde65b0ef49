/*
 * Checks that a tracker aimed at the player switches to spinning for two seconds when the player
 * comes close, then goes back to tracking.
 */
using UnityEngine;
using Xunit;

public class TrackingTargetTests : SceneTest
{
    [Fact]
    public void CloseByPlayerMakesItSpinTwoSecondsThenRetrack()
    {
        GameObject player = Obj("Player", "Player"), tracker = Obj("Tracker");
        player.transform.position = new Vector3(0, 0, 5);
        var look = tracker.AddComponent<LookAtTargets>();
        look.TargetPlayer = true;
        var spin = tracker.AddComponent<AutoMove>();
        tracker.AddComponent<TrackingTarget>();
        Run(1f);
        Assert.False(spin.isRotating);
        Assert.Same(player.transform, look.LookAtUnit);
        // Moving from 5 to 2 units away triggers the spin, and moving back before the asserts
        // shows the spin doesn't depend on the player staying close.
        player.transform.position = new Vector3(0, 0, 2);
        Run(0.1f);
        player.transform.position = new Vector3(0, 0, 5);
        Assert.Null(look.LookAtUnit);
        Assert.True(spin.isRotating);
        // The X spin rate is expected to fall between -60 and -21.
        Assert.InRange(spin.RotXAxis, -60f, -21f);
        Run(1.8f);
        Assert.True(spin.isRotating);
        // The spin is still running 1.9 s after the approach and has stopped by 2.1 s, with the
        // look target back on the player.
        Run(0.2f);
        Assert.False(spin.isRotating);
        Assert.Same(player.transform, look.LookAtUnit);
    }
}
