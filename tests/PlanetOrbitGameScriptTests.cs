/*
 * Runs the orbit scene script under its two flags. The intro plays a line, fades and loads
 * HomeBase; the final scene cuts through three cameras, rolls text and returns to MainMenu; with
 * neither flag nothing happens. Scene links the script's objects through Inspector.Wire and gives
 * its fader a FaderScreen, and each test steps simulated time with Run so that each assertion
 * lands just before or just after a timed step.
 */
using UnityEngine;
using Xunit;

public class PlanetOrbitGameScriptTests : SceneTest
{
    static PlanetOrbitGameScript Scene(bool intro, bool final)
    {
        var orbit = Obj("Orbit").AddComponent<PlanetOrbitGameScript>();
        orbit.PlanetIntro = intro;
        orbit.isFinalScene = final;
        Inspector.Fader(Inspector.Wire(orbit, 6f).FaderScreen);
        return orbit;
    }

    [Fact]
    public void IntroTalksFadesToBlackAndLoadsHomeBase()
    {
        PlanetOrbitGameScript orbit = Scene(true, false);
        GameObject fader = orbit.FaderScreen;
        // The checkpoints bracket the timings: the talk starts by about 2 seconds, the fade begins
        // between 6.85 and 7.05 seconds, and the loading screen and the HomeBase load follow
        // within 2 seconds.
        Run(2.05f);
        Assert.True(orbit.SakuranboIntro.activeSelf);
        Assert.Single(orbit.GetComponent<AudioSource>().played);
        Run(4.8f);
        Assert.False(fader.GetComponent<FaderScreen>().FadeToBlack);
        Run(0.2f);
        Assert.True(fader.GetComponent<FaderScreen>().FadeToBlack);
        Assert.False(orbit.LoadingScreen.activeSelf);
        Run(2f);
        Assert.True(orbit.LoadingScreen.activeSelf);
        Assert.Equal(new[] { "HomeBase" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void FinalSceneCutsCamerasRollsCreditsLaughsAndGoesToMainMenu()
    {
        PlanetOrbitGameScript orbit = Scene(false, true);
        EngineHost.Frame();
        Assert.True(orbit.CameraFinal1.activeSelf && orbit.SakuranboOrbiting.activeSelf);
        Assert.False(orbit.CameraIntro.activeSelf || orbit.SparkyGroup.activeSelf || orbit.Logo.enabled);
        // Camera 2 cuts in between 13.2 and 13.5 seconds. The later steps reach camera 3 by 17.5
        // s, the black screen by 19.5 s, "To Be Continued" by 24.5 s, and the logo and thank-you
        // text by 73.5 s.
        Run(13.2f);
        Assert.False(orbit.CameraFinal2.activeSelf);
        Run(0.3f);
        Assert.True(orbit.CameraFinal2.activeSelf);
        Assert.False(orbit.CameraFinal1.activeSelf);
        Run(4f);
        Assert.True(orbit.CameraFinal3.activeSelf && orbit.SparkyGroup.activeSelf);
        Run(2f);
        Assert.True(orbit.BlackScreen.activeSelf);
        Assert.False(orbit.SakuranboOrbiting.activeSelf);
        Run(5f);
        Assert.Equal("To Be Continued", orbit.BottomText.text);
        Run(49f);
        Assert.True(orbit.Logo.enabled);
        Assert.StartsWith("<color=blue>Thank You for Playing", orbit.BottomText.text);
        Run(13f);
        // By 86.5 seconds both clips have played in order and the volume is 0.5, but no scene has
        // loaded yet; MainMenu loads within the next 3 seconds.
        Assert.Equal(new[] { orbit.IntroTalk, orbit.EvilLaugh }, orbit.GetComponent<AudioSource>().played);
        Assert.Equal(0.5f, orbit.GetComponent<AudioSource>().volume);
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(3f);
        Assert.Equal(new[] { "MainMenu" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void WithNeitherFlagNothingPlays()
    {
        PlanetOrbitGameScript orbit = Scene(false, false);
        // 100 seconds is longer than the whole final sequence, so empty results mean neither
        // branch started.
        Run(100f);
        Assert.Empty(orbit.GetComponent<AudioSource>().played);
        Assert.Empty(EngineHost.ScenesLoaded);
    }
}
