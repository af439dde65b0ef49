/*
 * Drives the home-base script through its scripted sequences, with the saved LoadLevel value
 * choosing which briefing runs. The Scene helper builds a player rig, PDA and arm parts, five
 * safe-content items, and two trigger zones: one for the briefing and one for the warp to the next
 * level. The tests touch zones, click the PDA and run time, checking the player freeze, warp
 * effects, TV, safe items and the scene that finally loads.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeBaseGameScriptTests : SceneTest
{
    Rig rig;
    HomeBaseGameScript home;
    GameObject briefing;

    void Scene(int loadLevel)
    {
        // LoadLevel is set before any component is created, so the script sees it from its first
        // frame.
        PlayerPrefs.SetInt("LoadLevel", loadLevel);
        rig = PlayerRig();
        rig.Control.InHomeBase = true;
        Inspector.Part("PDA", "PlayerPDA");
        Obj("PDAScreen", "PlayerPDACanvas");
        Inspector.Part("Arms", "PlayerARMS");
        Inspector.Part("ArmsMesh", "PlayerARMSMesh");
        home = Obj("HomeBase", "GameMechanic").AddComponent<HomeBaseGameScript>();
        home.isHomeBase1 = true;
        home.SafeContents = Enumerable.Range(0, 5).Select(i => Obj("Item" + i)).ToArray();
        Inspector.Wire(home, 45f);
        Inspector.Fader(home.FaderScreen);
        // The tag lets Warps count warp effects.
        home.WarpingPrefab.tag = "Warp";
        home.PDAHandUnit.tag = "PDAHandUnit";
        home.PDAHandUnit.AddComponent<Collider>();
        // The briefing zone is a plain trigger, and the warp zone is the same kind of trigger with
        // isWarpingTrigger set.
        briefing = Zone(false);
        home.WarpToLevelTrigger = Zone(true);
    }

    static GameObject Zone(bool warp)
    {
        GameObject zone = Solid("Zone");
        zone.GetComponent<Collider>().isTrigger = true;
        var trigger = zone.AddComponent<TriggerObjects>();
        trigger.isHomeBase1 = true;
        trigger.isWarpingTrigger = warp;
        return zone;
    }

    /// <summary>
    /// Counts Warp-tagged objects, minus one for the prefab itself.
    /// </summary>
    static int Warps => GameObject.FindGameObjectsWithTag("Warp").Length - 1;
    /// <summary>
    /// The active state of each safe item in order, to compare against expected patterns.
    /// </summary>
    bool[] Items => home.SafeContents.Select(x => x.activeSelf).ToArray();

    [Fact]
    public void FadeInWarpsTvBriefingPdaPickupAndWarpToLevel2()
    {
        Scene(0);
        EngineHost.Frame();
        // The player is frozen while the fader clears. Movement comes back between 0.8 and 1.1 s,
        // by which time six warp effects have appeared.
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.True(home.FaderScreen.GetComponent<FaderScreen>().FadeToClear);
        Run(0.8f);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);
        Run(0.3f);
        Assert.Equal(6, Warps);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled);

        EngineHost.Touch(rig.Player, briefing);
        // With LoadLevel 0 the briefing shows the first two items.
        Assert.Equal(new[] { true, true, false, false, false }, Items);
        // At 43.4 s into the briefing the TV shows material 5 and the PDA unit is still hidden. It
        // appears 0.2 s later.
        Run(43.4f);
        Assert.False(home.PDAHandUnit.activeSelf);
        Assert.Equal(home.TVBriefingMaterials[5], home.TVScreen.GetComponent<Renderer>().material);
        Run(0.2f);
        Assert.True(home.PDAHandUnit.activeSelf);

        // Picking up the PDA hides the hand unit. After 2.5 s the PDA screen shows 99% power, and
        // after 5 s the warp trigger is active.
        Inspector.Click(home.PDAHandUnit);
        Assert.False(home.PDAHandUnit.activeSelf);
        Run(2.5f);
        Assert.True(home.PDACanvas.activeSelf);
        Assert.Equal("99%", home.PDAPowerIndicator.text);
        Run(2.5f);
        Assert.True(home.gotPDA && home.WarpToLevelTrigger.activeSelf);

        EngineHost.Touch(rig.Player, home.WarpToLevelTrigger);
        // Entering the warp zone raises the wall block. Level2SCP173B loads between 45.9 and 46.1
        // s later, after five or six more warp effects.
        Assert.True(home.TransportWallBlock.activeSelf);
        Run(45.9f);
        Assert.InRange(Warps, 11, 12);
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(0.2f);
        Assert.Equal(new[] { "Level2SCP173B" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void FnaFBriefingOpensTheWarpToLevel5()
    {
        Scene(6);
        Run(1.1f);
        // With LoadLevel 6 the pref reads 7 once the script has started, and the briefing shows
        // the last two items.
        Assert.Equal(7, PlayerPrefs.GetInt("LoadLevel"));
        EngineHost.Touch(rig.Player, briefing);
        Assert.Equal(new[] { false, false, false, true, true }, Items);
        Run(45f);
        Assert.False(home.WarpToLevelTrigger.activeSelf);
        Run(0.2f);
        Assert.True(home.WarpToLevelTrigger.activeSelf);
        EngineHost.Touch(rig.Player, home.WarpToLevelTrigger);
        // On this path the warp loads Level5FnaF within about 3 s of the touch.
        Run(3.1f);
        Assert.Equal(new[] { "Level5FnaF" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void ALaterSavedLevelGetsNoBriefing()
    {
        // With LoadLevel 1 there is no briefing: no items, no sound and no warp trigger, even
        // after 50 s.
        Scene(1);
        Run(1.1f);
        EngineHost.Touch(rig.Player, briefing);
        Run(50f);
        Assert.DoesNotContain(true, Items);
        Assert.Empty(home.GetComponent<AudioSource>().played);
        Assert.False(home.WarpToLevelTrigger.activeSelf);
    }
}
