/*
 * Tests MainMenuGameScript. Start unpauses the game and raises a near-silent volume to full. Start
 * and Load show the loading screen and open a scene, Load picking it from the saved LoadLevel. The
 * other buttons toggle panels, open two links, quit and play sounds. Menu wires the script and
 * runs one frame so its Start has run before each test.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MainMenuGameScriptTests : SceneTest
{
    static MainMenuGameScript Menu()
    {
        var menu = Inspector.Wire(Obj("Menu").AddComponent<MainMenuGameScript>());
        EngineHost.Frame();
        return menu;
    }

    [Fact]
    public void StartUnpausesAndRestoresASilentVolumeThenStartLoadsLevelFinal()
    {
        // With time stopped, audio paused and the volume at 0.02, Start sets time scale 1,
        // unpauses and sets both the volume and the saved preference to 1.
        Time.timeScale = 0; AudioListener.pause = true; AudioListener.volume = 0.02f;
        PlayerPrefs.SetFloat("GameVolumeControl", 0.5f);
        MainMenuGameScript menu = Menu();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal(1f, AudioListener.volume);
        Assert.Equal(1f, PlayerPrefs.GetFloat("GameVolumeControl"));
        Assert.False(menu.LoadingScene.activeSelf);

        menu.ButtonStart();
        Assert.True(menu.LoadingScene.activeSelf);
        EngineHost.Frame();
        Assert.Equal("LevelFinal", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadOpensEachSavedLevelAndNothingWithoutASave()
    {
        MainMenuGameScript menu = Menu();
        // With no saved level, Load opens nothing and keeps the loading screen hidden.
        menu.ButtonLoad();
        EngineHost.Frame();
        Assert.Empty(EngineHost.ScenesLoaded);
        Assert.False(menu.LoadingScene.activeSelf);

        // Saved levels 1 to 7 open the listed scenes in that order.
        for (int i = 1; i <= 7; i++)
        {
            PlayerPrefs.SetInt("LoadLevel", i);
            menu.ButtonLoad();
        }
        Assert.True(menu.LoadingScene.activeSelf);
        Assert.Equal(new[] { "Level2SCP173B", "Level4Pyramid", "Level3SpookyMansion", "Level5FnaF", "LevelFinal", "Level6Prison", "HomeBase" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void PromptWhyPanelLinksAndQuit()
    {
        MainMenuGameScript menu = Menu();
        menu.ButtonWhy();
        Assert.True(menu.WhyReason.activeSelf);
        // Hovering Start shows the confirmation and hides the Why panel. Leaving hides it, and Why
        // pressed twice ends hidden.
        menu.ButtonStartHover();
        Assert.True(menu.AreYouSure.activeSelf);
        Assert.False(menu.WhyReason.activeSelf);
        menu.ButtonStartExit();
        Assert.False(menu.AreYouSure.activeSelf);
        menu.ButtonWhy();
        menu.ButtonWhy();
        Assert.False(menu.WhyReason.activeSelf);

        menu.ButtonYoutube();
        menu.ButtonWebsite();
        Assert.Equal(2, Application.openedUrls.Count);
        menu.ButtonQuit();
        Assert.True(Application.quitRequested);
        // The calls above play four sounds in all on the menu's AudioSource.
        Assert.Equal(4, menu.GetComponent<AudioSource>().played.Count);
    }
}
