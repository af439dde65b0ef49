/*
 * Drives the PDA log through a player rig built by the shared scene helpers. The L key toggles the
 * log, entry calls fill its list, and option methods change volume, display mode, quality and
 * credits. Each test steps frames with EngineHost and then reads the results back from
 * PlayerPrefs, engine statics such as Time.timeScale and Cursor, and the rig's UI objects.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class PDADatabaseTests : SceneTest
{
    /// <summary>
    /// Presses L and steps exactly one frame, so each call is one toggle attempt whose result can
    /// be read right away.
    /// </summary>
    static void Key() { Input.PressKey("l"); EngineHost.Frame(); }

    [Fact]
    public void LKeyOpensAndClosesTheLogUnlessANoticeShowsOrItIsDisabled()
    {
        Rig rig = PlayerRig();
        // Set before the first frame so the credit text shown on opening reads this value; 250 is
        // expected as "CREDITS -  250", with two spaces after the dash.
        PlayerPrefs.SetInt("TotalCredits", 250);
        EngineHost.Frame();
        // The press made while the notice background is active and the press made while the log is
        // disabled must both leave the log closed. The open and close checks below rely on
        // starting from that known closed state.
        rig.TextBackground.SetActive(true);
        Key();
        rig.TextBackground.SetActive(false);
        rig.Log.isDisabled = true;
        Key();
        Assert.False(rig.Log.isPDAOpen);

        rig.Log.isDisabled = false;
        Key();
        // Opening is expected to pause the game in several places at once: time scale 0, audio
        // paused, cursor free and visible, player movement components off, and crosshair and fader
        // hidden.
        Assert.True(rig.Log.isPDAOpen && rig.PdaScreen.activeSelf && AudioListener.pause && Cursor.visible);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled || rig.Player.GetComponent<FirstPersonController>().enabled);
        Assert.False(rig.Crosshair.activeSelf || rig.Fader.activeSelf);
        Assert.Equal("CREDITS -  250", GameObject.FindWithTag("CreditText").GetComponent<Text>().text);

        // The second press must undo every change made on opening, so time scale returns to 1 and
        // the cursor is locked again.
        Key();
        Assert.False(rig.Log.isPDAOpen || rig.PdaScreen.activeSelf || AudioListener.pause || Cursor.visible);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled && rig.Player.GetComponent<FirstPersonController>().enabled);
        Assert.True(rig.Crosshair.activeSelf && rig.Fader.activeSelf);
    }

    [Fact]
    public void EachEntryIsListedAndShowsItsTextThenItsPicture()
    {
        Rig rig = PlayerRig();
        EngineHost.Frame();
        // The two unlock calls count into PDAButtons and the "2/20" total. The list keeps call
        // order, so child 0 is Banana and child 1 is the blue rock.
        rig.Log.ButtonBanana();
        rig.Log.ButtonRockBlue();
        Assert.Equal(2, PlayerPrefs.GetInt("PDAButtons"));
        Assert.Equal("2/20", rig.Log.TotalNumber.text);
        Key();
        Button banana = rig.Log.ObjectScrolls.transform.GetChild(0).GetComponent<Button>();
        Assert.Equal("Banana", banana.GetComponentInChildren<Text>().text);

        // The text appears on the click itself, but the sprite stays null until one more frame
        // passes, so the picture is set a frame after the text.
        EngineHost.Click(banana);
        Assert.StartsWith("Slightly Unripened Banana.", rig.Log.TextWindow.text);
        Assert.Null(rig.Log.LogImageShown.sprite);
        EngineHost.Frame();
        // Banana maps to LogImages index 1 and the blue rock to index 16, whatever their place in
        // the list.
        Assert.Same(rig.Log.LogImages[1], rig.Log.LogImageShown.sprite);
        EngineHost.Click(rig.Log.ObjectScrolls.transform.GetChild(1).GetComponent<Button>());
        EngineHost.Frame();
        Assert.Same(rig.Log.LogImages[16], rig.Log.LogImageShown.sprite);
    }

    [Fact]
    public void OptionsSaveVolumeSetDisplayAndQualityAndMainMenuSettlesCredits()
    {
        Rig rig = PlayerRig();
        var slider = GameObject.FindWithTag("GameVolumeSlider").GetComponent<Slider>();
        // Wired by hand so that setting slider.value runs VolumeChange, which is expected to store
        // the value under GameVolumeControl and apply it to AudioListener.volume.
        slider.onValueChanged.AddListener(rig.Log.VolumeChange);
        PlayerPrefs.SetInt("TotalCredits", 400);
        EngineHost.Frame();
        slider.value = 0.4f;
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("GameVolumeControl"));
        Assert.Equal(0.4f, AudioListener.volume);

        // Windowed mode also confines the cursor to the window.
        rig.Log.Windowed();
        Assert.False(Screen.fullScreen);
        Assert.Equal(CursorLockMode.Confined, Cursor.lockState);
        rig.Log.FullScreen();
        Assert.True(Screen.fullScreen);
        // Each call moves the quality level by one: 4 after one increase, then 2 after two
        // decreases.
        rig.Log.IncQual();
        Assert.Equal(4, QualitySettings.GetQualityLevel());
        rig.Log.DeQual();
        rig.Log.DeQual();
        Assert.Equal(2, QualitySettings.GetQualityLevel());

        // MainMenu is expected to combine these two session fields with the stored 400 to leave
        // 450, and the MainMenu scene is active after one more frame.
        rig.Control.TempAddAmount = 100;
        rig.Control.TempTotalAmount = 50;
        rig.Log.MainMenu();
        EngineHost.Frame();
        Assert.Equal(450, PlayerPrefs.GetInt("TotalCredits"));
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
    }
}
