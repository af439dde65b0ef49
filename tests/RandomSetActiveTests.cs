/*
 * Over 100 frames of 0.1 seconds, exactly one SPC object is active at a time and more than one
 * object gets shown. Once DeathTimer starts the power failure, the active pattern stays frozen for
 * the next five seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RandomSetActiveTests : NightWatch
{
    [Fact]
    public void ShowsOneItemAtATimeUntilThePowerFailureCancelsIt()
    {
        var shown = new HashSet<GameObject>();
        for (int i = 0; i < 100; i++)
        {
            EngineHost.Frame(0.1f);
            Assert.Single(Spcs, s => s.activeSelf);
            shown.Add(Array.Find(Spcs, s => s.activeSelf));
        }
        Assert.True(shown.Count > 1);
        L.DeathTimer();
        Run(0.2f);
        bool[] held = Array.ConvertAll(Spcs, s => s.activeSelf);
        Run(5);
        Assert.Equal(held, Array.ConvertAll(Spcs, s => s.activeSelf));
    }
}
