/*
 * Tests RandomMaterial and RandomLightFlicker. RandomMaterial's repeating change is started by
 * Start: CancelInvoke halts it, and calling Start again resumes it. RandomLightFlicker keeps its
 * light on until StartFlickering, then toggles it until its coroutines are stopped.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The project's own classes that the first commit used but did not hold.</summary>
public class MissingPartsTests : SceneTest
{
    [Fact]
    public void RandomMaterialIsHeldByCancelInvokeAndRestartedByStart()
    {
        GameObject light = Obj("TeleporterLight");
        var renderer = light.AddComponent<Renderer>();
        var cycle = light.AddComponent<RandomMaterial>();
        cycle.Materials = new[] { new Material { name = "a" }, new Material { name = "b" }, new Material { name = "c" } };
        cycle.ChangeTime = 0.1f;
        var seen = new System.Collections.Generic.HashSet<Material>();
        // Thirty frames of 0.1 s at a 0.1 s change time give every one of the three materials a
        // chance to appear.
        for (int i = 0; i < 30; i++) { EngineHost.Frame(0.1f); seen.Add(renderer.material); }
        Assert.Equal(3, seen.Count);

        cycle.CancelInvoke();
        // Clearing the material shows whether any change still happens after CancelInvoke.
        renderer.material = null;
        Run(1f);
        Assert.Null(renderer.material);

        cycle.Start();
        EngineHost.Frame(0.1f);
        Assert.Contains(renderer.material, cycle.Materials);
    }

    [Fact]
    public void RandomLightFlickerSwitchesTheLightUntilItsCoroutinesStop()
    {
        GameObject lamp = Obj("TransporterLight");
        var light = lamp.AddComponent<Light>();
        var flicker = lamp.AddComponent<RandomLightFlicker>();
        EngineHost.Frame();
        Run(1f, 0.02f);
        Assert.True(light.enabled);

        flicker.StartFlickering();
        int switches = 0;
        bool last = light.enabled;
        for (int i = 0; i < 100; i++) { EngineHost.Frame(0.02f); if (light.enabled != last) { switches++; last = light.enabled; } }
        // Over 100 frames of 0.02 s the light is expected to switch between 4 and 50 times.
        Assert.InRange(switches, 4, 50);

        flicker.StopAllCoroutines();
        Run(1f, 0.02f);
        // Once its coroutines stop, the light holds its last state.
        Assert.Equal(last, light.enabled);
    }
}
