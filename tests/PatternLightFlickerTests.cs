/*
 * Checks that a lamp with AutoFlashOn swaps its renderer between the LightOn and LightOff
 * materials on a timer, while a lamp without it keeps its material. Lamp gives each object fresh
 * materials so Assert.Same can tell them apart.
 */
using UnityEngine;
using Xunit;

public class PatternLightFlickerTests : SceneTest
{
    static (Renderer, PatternLightFlicker) Lamp(bool on, bool auto)
    {
        var r = Obj("Lamp").AddComponent<Renderer>();
        var p = r.gameObject.AddComponent<PatternLightFlicker>();
        p.LightOn = new Material(); p.LightOff = new Material();
        p.isLightOn = on; p.AutoFlashOn = auto;
        return (r, p);
    }

    [Fact]
    public void AutoFlashTogglesAfterOneSecondThenEveryThreeTenths()
    {
        var (r, p) = Lamp(false, true);
        var (still, q) = Lamp(true, false);
        // The first toggle is expected between 1.0 and 1.1 seconds and later ones every 0.3
        // seconds: still off at 1 s, on by 1.1 s, off again by 1.4 s.
        Run(1f);
        Assert.Same(p.LightOff, r.material);
        Run(0.1f);
        Assert.Same(p.LightOn, r.material);
        Run(0.3f);
        Assert.Same(p.LightOff, r.material);
        Assert.False(p.isLightOn);
        Assert.Same(q.LightOn, still.material);
    }
}
