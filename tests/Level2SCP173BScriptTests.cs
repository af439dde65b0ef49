/*
 * Drives the second level: intro warp, key-card pickup, creature chase and exit. The Scene helper
 * attaches the level script to a player rig with its text, crosshair and fader, and adds a NavMesh
 * agent on the creature group and a sliding SCP door. isLevel2 gates the whole sequence.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class Level2SCP173BScriptTests : SceneTest
{
    Rig rig;
    Level2SCP173BScript level;

    void Scene(bool isLevel2)
    {
        rig = PlayerRig();
        rig.Control.InLevel2 = true;
        level = Obj("Level2", "GameMechanic").AddComponent<Level2SCP173BScript>();
        level.isLevel2 = isLevel2;
        level.TextBackground = rig.TextBackground;
        level.TextNotification = rig.Notification;
        level.Crosshair = rig.Crosshair;
        Inspector.Wire(level, 8f);
        level.AutoCue = Clip(2f);
        Inspector.Fader(level.FaderScreen);
        level.WarpingPrefab.tag = "Warp";
        foreach (GameObject p in level.ExitWarpSpawnPoint) p.transform.position = new Vector3(50, 0, 0);
        level.SCP173BGroup.AddComponent<NavMeshAgent>();
        var door = level.SCPDoor.AddComponent<DoorSlideFunction>();
        door.isHorizontal = true; door.MoveSpeed = 2; door.OpenedPositionZ = -3;
    }

    /// <summary>
    /// Skips the first Warp-tagged object so that only spawned warp effects are returned.
    /// </summary>
    static GameObject[] Warps => GameObject.FindGameObjectsWithTag("Warp").Skip(1).ToArray();
    bool CanMove => rig.Player.GetComponent<CharacterController>().enabled;

    [Fact]
    public void IntroKeyCardsCreatureChaseAndExitToPyramid()
    {
        Scene(true);
        EngineHost.Frame();
        // On the first frame LoadLevel is saved as 1. The log, crosshair and movement are off, and
        // the widescreen is on.
        Assert.Equal(1, PlayerPrefs.GetInt("LoadLevel"));
        Assert.True(rig.Log.isDisabled && level.WideScreen.activeSelf);
        Assert.False(CanMove || rig.Crosshair.activeSelf);
        // At 5.1 s six warps appear and the notification names the location. By 12.1 s movement
        // and the first-person controller are back and the widescreen is gone.
        Run(5.1f);
        Assert.Equal(6, Warps.Length);
        Assert.Equal("Abandoned SCP Bunker", rig.Notification.text);
        Run(7f);
        Assert.True(CanMove && rig.Player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled);
        Assert.False(rig.Log.isDisabled || level.WideScreen.activeSelf);
        Run(4f);

        // Picking up both cards sets both flags. 2.3 s later movement and the main camera are off,
        // the ambient source plays the chase clip, and the agent is still disabled.
        Inspector.Click(Solid("Card1", "KeyCardSCP1"));
        Inspector.Click(Solid("Card2", "KeyCardSCP2"));
        Assert.True(level.GotKeyCard1 && level.GotKeyCard2);
        Run(2.3f);
        Assert.False(CanMove || level.MainCamera.activeSelf);
        AudioSource ambient = level.Ambient.GetComponent<AudioSource>();
        Assert.True(ambient.isPlaying && ambient.clip == level.SCPChase);
        Assert.False(level.SCP173BGroup.GetComponent<NavMeshAgent>().enabled);
        // Moving the player gives a known position to compare with the agent's destination once
        // the chase starts.
        rig.Player.transform.position = new Vector3(1, 0, 2);
        // Control returns 11 to 12 s later. By then the door is open at -3, the agent is enabled
        // and heading for the player, and the creature plays Running.
        Run(11f);
        Assert.False(CanMove);
        Run(1f);
        Assert.True(CanMove && level.MainCamera.activeSelf);
        Assert.Equal(-3f, level.SCPDoor.transform.position.z, 3);
        Assert.True(level.SCP173BGroup.GetComponent<NavMeshAgent>().enabled);
        Assert.Equal(rig.Player.transform.position, level.SCP173BGroup.GetComponent<NavMeshAgent>().destination);
        Assert.Equal("Running", level.SCP173B.GetComponent<Animation>().playing);

        GameObject exit = Solid("Exit", "NewTeleportButton");
        // After two clicks on the exit button, six warps sit at the exit spawn points (x 50)
        // within 1.9 s, and Level4Pyramid loads 0.2 s later.
        Inspector.Click(exit);
        Inspector.Click(exit);
        Run(1.9f);
        Assert.Equal(6, Warps.Count(w => w.transform.position.x == 50));
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(0.2f);
        Assert.Equal(new[] { "Level4Pyramid" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void WithoutTheLevelFlagNoIntroRunsAndThePlayerStaysFrozen()
    {
        // With isLevel2 false nothing runs over 20 s: the player stays frozen, no warps appear and
        // no sound plays.
        Scene(false);
        Run(20f);
        Assert.False(CanMove);
        Assert.Empty(Warps);
        Assert.Empty(level.GetComponent<AudioSource>().played);
    }
}
