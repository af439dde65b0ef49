/*
 * Tests the Level4Pyramid level. One run covers the intro, the gate sighting where SCP173B smashes
 * the rock, the crushing scene, and the ending that loads Level3SpookyMansion; a second run has
 * isLevel4 off. Scene wires the level and adds the tags, rigidbody, agent and camera shakes its
 * phases need. Zone builds an audio-notification trigger that writes into the rig's text objects.
 * Each phase moves on through Run for fixed seconds, so the times asserted inside a phase add up.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class Level4PyramidTests : SceneTest
{
    static Level4Pyramid Scene(bool isLevel4)
    {
        var level = Inspector.Wire(Obj("Level4", "GameMechanic").AddComponent<Level4Pyramid>(), 1f);
        level.isLevel4 = isLevel4;
        Inspector.Fader(level.FaderScreen);
        level.WarpingPrefab.tag = "Warp";
        level.SandCubePrefab.tag = "Sand";
        // The CubeGenerator spot is made before any frame. The first test then expects at least
        // two Sand objects, the second with a z scale from 3 to 5.
        Obj("CubeSpot", "CubeGenerator");
        level.SCP173B.AddComponent<NavMeshAgent>();
        level.BigRock.AddComponent<Rigidbody>();
        level.ScpCamera1.AddComponent<CameraShake>();
        level.CameraRockSmash.AddComponent<CameraShake>();
        return level;
    }

    /// <summary>
    /// Two one-second clips and the rig's text background and notification give the trigger
    /// something to play and somewhere to write.
    /// </summary>
    static TriggerObjects Zone(Rig rig, string name)
    {
        TriggerObjects zone = Inspector.Zone(name);
        zone.isAudioNotificaiton = true;
        zone.AudioInformation = new[] { Clip(1f), Clip(1f) };
        zone.TextBackground = rig.TextBackground;
        zone.TextNotification = rig.Notification;
        return zone;
    }

    [Fact]
    public void IntroGateSightingCrushingAndChippingEndInTheMansion()
    {
        var rig = PlayerRig();
        var level = Scene(true);
        var gate = Zone(rig, "SeeGate");
        gate.isLevel4SeeGate = true;
        var ending = Zone(rig, "Ending");
        ending.isLevel4Ending = true;
        CharacterController walker = rig.Player.GetComponent<CharacterController>();
        EngineHost.Frame(0.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("LoadLevel"));
        // At the first frame the rock is still kinematic and the player can't move.
        Assert.True(level.BigRock.GetComponent<Rigidbody>().isKinematic && !walker.enabled);
        Assert.InRange(GameObject.FindGameObjectsWithTag("Sand")[1].transform.localScale.z, 3f, 5f);
        Run(1.1f);
        // One template plus six spawned warps.
        Assert.Equal(1 + 6, Inspector.Count("Warp"));
        Run(9f);
        Assert.True(walker.enabled && !level.Widescreen.activeSelf);
        // By 10.1 s the player has control, the widescreen bars are gone and the game shows as
        // saved.
        Assert.Equal("GAME SAVED", level.TextNotification.text);
        Run(3f);

        EngineHost.Touch(rig.Player, gate.gameObject);
        EngineHost.Frame(0.1f);
        // The sighting swaps to the orbit camera and disables the log.
        Assert.True(level.OrbitCamera.activeSelf && !rig.Camera.activeSelf && rig.Log.isDisabled);
        Run(3.1f);
        // Seeing the gate records PostItClue1 as 1 and the log reads 1/20.
        Assert.Equal(1, PlayerPrefs.GetInt("PostItClue1"));
        Assert.Equal("1/20", rig.Log.TotalNumber.text);
        Run(4.4f);
        Assert.True(level.SCP173B.activeSelf);
        Assert.Equal("FloorSmash", level.SCP173BBody.GetComponent<Animation>().playing);
        Run(11f);
        // At 18.5 s the rock is released to physics. By 23.5 s it is gone and control returns.
        Assert.False(level.BigRock.GetComponent<Rigidbody>().isKinematic);
        Assert.True(level.OrbitCamera.activeSelf);
        Run(5f);
        Assert.True(!level.BigRock.activeSelf && rig.Camera.activeSelf && !level.OrbitCamera.activeSelf && walker.enabled);

        // CrushingScene is called directly. The unit appears at (0,53,73) and later leaves with
        // its agent on, and the player ends at (2,53,55).
        level.CrushingScene();
        Run(4.6f);
        Assert.True(level.CameraBehindSCP.activeSelf && !walker.enabled);
        Assert.Equal(new Vector3(0, 53, 73), level.SCP173B.transform.position);
        Run(8f);
        Assert.True(level.BigRockGround.activeSelf && !level.SCP173B.activeSelf);
        Assert.True(level.SCP173B.GetComponent<NavMeshAgent>().enabled);
        Run(4f);
        Assert.Equal(new Vector3(2, 53, 55), rig.Player.transform.position);
        Assert.True(walker.enabled && rig.Camera.activeSelf);

        EngineHost.Touch(rig.Player, ending.gameObject);
        Run(8.1f);
        Assert.True(level.FinalCamera.activeSelf && level.SCPUnderRock.activeSelf);
        // In the ending the hammer is parented to the SCP's hand.
        Assert.Equal(level.SCPHand.transform, level.Hammer.transform.parent);
        Run(10f);
        Assert.Equal("Level3SpookyMansion", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithoutIsLevel4NoIntroRuns()
    {
        var rig = PlayerRig();
        var level = Scene(false);
        Run(15f);
        // Without the flag, no warps are spawned beyond the template, and after 15 s the
        // widescreen is still up and the player still frozen.
        Assert.Equal(1, Inspector.Count("Warp"));
        Assert.True(level.Widescreen.activeSelf && !rig.Player.GetComponent<CharacterController>().enabled);
    }
}
