/*
 * Checks the intro timeline. At 15 s the Sun, Earth, Moon and Jupitor give way to Saturn, and at
 * 45 s Saturn gives way to Sakuranbo. The black canvas then shows and PlanetOrbit loads, with the
 * intro clip played once. With a short clip the scene loads before any planet is hidden.
 */
using UnityEngine;
using Xunit;

public class Level0IntroGameScriptTests : SceneTest
{
    /// <summary>
    /// Wires the component with the given clip length, which decides when the scene loads.
    /// </summary>
    static Level0IntroGameScript Intro(float clip) =>
        Inspector.Wire(Obj("Intro").AddComponent<Level0IntroGameScript>(), clip);

    [Fact]
    public void PlanetsGoAtFifteenAndFortyFiveThenBlackAndPlanetOrbit()
    {
        Level0IntroGameScript intro = Intro(50f);
        Run(14.5f);
        Assert.True(intro.Jupitor.activeSelf);
        Run(0.55f);
        Assert.False(intro.Sun.activeSelf || intro.Earth.activeSelf || intro.Moon.activeSelf || intro.Jupitor.activeSelf);
        Assert.True(intro.Saturn.activeSelf);
        Run(29.5f);
        Assert.True(intro.Saturn.activeSelf);
        Run(0.5f);
        Assert.False(intro.Saturn.activeSelf);
        Assert.True(intro.Sakuranbo.activeSelf);
        Assert.False(intro.CanvasBlack.activeSelf);
        // The black canvas is up by 48.55 s, and PlanetOrbit loads within the next 2 s, by 50.55
        // s.
        Run(3.5f);
        Assert.True(intro.CanvasBlack.activeSelf);
        Assert.Empty(EngineHost.ScenesLoaded);
        Assert.Equal(new[] { intro.IntroPlay }, intro.GetComponent<AudioSource>().played);
        Run(2f);
        Assert.Equal(new[] { "PlanetOrbit" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void AShortClipLoadsBeforeAnyPlanetIsHidden()
    {
        Level0IntroGameScript intro = Intro(5f);
        // With a 5 s clip the active scene is PlanetOrbit by 5.6 s, and the Sun is still active at
        // 17.6 s.
        Run(5.6f);
        Assert.Equal("PlanetOrbit", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
        Assert.True(intro.Sun.activeSelf);
        Run(12f);
        Assert.True(intro.Sun.activeSelf);
    }
}
