/*
 * Tests LevelExtraGameScript. With isLevelExtra set, the intro holds the player for 16 s, a fuse
 * brings up the power core, and an exit trigger leads to HomeBase. With the flag off the player
 * stays frozen. Scene wires the level and makes TriggerToExit a trigger zone flagged
 * isLevel7Extra, so touching it starts the exit.
 */
using UnityEngine;
using Xunit;

public class LevelExtraGameScriptTests : SceneTest
{
    static (SceneTest.Rig, LevelExtraGameScript) Scene(bool isLevelExtra)
    {
        var rig = PlayerRig();
        var level = Inspector.Wire(Obj("LevelExtra", "GameMechanic").AddComponent<LevelExtraGameScript>(), 1f);
        level.isLevelExtra = isLevelExtra;
        Inspector.Fader(level.FaderScreen);
        level.WarpingPrefab.tag = "Warp";
        level.TriggerToExit.AddComponent<Collider>().isTrigger = true;
        level.TriggerToExit.AddComponent<TriggerObjects>().isLevel7Extra = true;
        return (rig, level);
    }

    [Fact]
    public void IntroKeyFuseCoreAndExitTriggerEndInHomeBase()
    {
        var (rig, level) = Scene(true);
        EngineHost.Frame(0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("LoadLevel"));
        Assert.True(level.Key.activeSelf);
        // At the start only the key is shown. Both power cores and the exit trigger are hidden.
        Assert.False(level.SlenderPowerCore.activeSelf || level.OriginalPowerCore.activeSelf || level.TriggerToExit.activeSelf);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);

        Run(16f);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.False(level.WideScreen.activeSelf || rig.Log.isDisabled);
        Assert.Contains(level.IntroToLevel, level.GetComponent<AudioSource>().played);

        // GiveFuse shows the core within 1.1 s. ActivateTrigger needs a frame so the exit trigger
        // is active before the touch.
        level.GiveFuse();
        Run(1.1f);
        Assert.True(level.SlenderPowerCore.activeSelf);
        level.ActivateTrigger();
        EngineHost.Frame(0.1f);
        EngineHost.Touch(rig.Player, level.TriggerToExit);
        Run(1.5f);
        // The exit spawns six warps beside the template by 1.5 s, and HomeBase is active by 2.1 s.
        Assert.Equal(1 + 6, Inspector.Count("Warp"));
        Assert.True(rig.Log.isDisabled);
        Run(0.6f);
        Assert.Equal("HomeBase", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithoutIsLevelExtraThePlayerStaysFrozen()
    {
        var (rig, level) = Scene(false);
        Run(20f);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.True(level.WideScreen.activeSelf && rig.Log.isDisabled);
    }
}
