/*
 * Tests LightswitchFunction. Start applies isLightOn to the lamps and to the bulbs' material, with
 * WhiteColour[1] for on and WhiteColour[0] for off. Each click flips both and plays a sound.
 */
using UnityEngine;
using Xunit;

public class LightswitchFunctionTests : SceneTest
{
    [Fact]
    public void StartAppliesInitialStateAndEachClickFlipsLightsAndBulbs()
    {
        GameObject lamp = Obj("Lamp");
        var bulb = Obj("Bulb").AddComponent<Renderer>();
        GameObject go = Solid("Switch");
        var audio = go.AddComponent<AudioSource>();
        var s = go.AddComponent<LightswitchFunction>();
        s.LightSource = new[] { lamp };
        s.LightBulbPoint = new[] { bulb.gameObject };
        s.WhiteColour = new[] { new Material(), new Material() };
        s.isLightOn = true;
        // The lamp starts off so the first frame shows that Start turns it on.
        lamp.SetActive(false);
        EngineHost.Frame();
        Assert.True(lamp.activeSelf);
        Assert.Same(s.WhiteColour[1], bulb.material);
        EngineHost.Click(go);
        Assert.False(lamp.activeSelf);
        Assert.Same(s.WhiteColour[0], bulb.material);
        EngineHost.Click(go);
        Assert.True(s.isLightOn);
        Assert.True(lamp.activeSelf);
        // Two clicks give two sounds, so Start itself plays none.
        Assert.Equal(2, audio.played.Count);
    }
}
