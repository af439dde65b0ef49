/*
 * Drives the first level's scripted story from the opening cutscene to the exit. The Scene helper
 * attaches the level script to a player rig and gives it teleporter lights with random materials,
 * a warning light, a flickering transporter light, a sliding big door, and tagged click targets
 * for Inspector.Click to route. The main test walks the whole sequence in order, because each
 * stage waits for the one before. The second test shows the transporter button does nothing before
 * Slenderman is sent.
 */
using UnityEngine;
using Xunit;

public class Level1GameScriptTests : SceneTest
{
    static Level1GameScript Scene(Rig rig)
    {
        rig.Control.InLevel1 = true;
        Inspector.Part("Arms", "PlayerARMS");
        Inspector.Part("ArmsMesh", "PlayerARMSMesh");
        var lights = new[] { Inspector.Part("TeleporterLight"), Inspector.Part("TeleporterLight") };
        // Each teleporter light gets a RandomMaterial with a single material to pick from.
        foreach (GameObject l in lights) l.AddComponent<RandomMaterial>().Materials = new[] { new Material() };
        GameObject warning = Inspector.Part("WarningLight");
        warning.AddComponent<PatternLightFlicker>().AutoFlashOn = true;
        GameObject transporter = Obj("TransporterLight");
        transporter.AddComponent<Light>();
        transporter.AddComponent<RandomLightFlicker>();
        var level = Obj("Level1", "GameMechanic").AddComponent<Level1GameScript>();
        level.TeleporterLights = lights;
        level.WarningLight = warning;
        level.TransporterLight = transporter;
        Inspector.Wire(level);
        // Sets a 13 s clip for the first part of the creation sequence.
        level.CreatingSCP173BPart1 = Clip(13f);
        level.CameraPanning.AddComponent<LookAtTargets>();
        Inspector.Fader(level.FaderScreen);
        var door = level.BigDoor.AddComponent<DoorSlideFunction>();
        // The big door slides horizontally to z -3 at speed 2.
        door.isHorizontal = true; door.MoveSpeed = 2; door.OpenedPositionZ = -3;
        foreach (GameObject o in new[] { level.BigDoor, level.OldTransporterButton, level.FuseOldTrans, level.FuseBoxNewTrans, level.NewTransportButton })
            o.AddComponent<Collider>();
        level.OldTransporterButton.AddComponent<PatternLightFlicker>();
        // The tags let each click be recognised as the matching step of the story.
        level.OldTransporterButton.tag = "TransportButton";
        level.FuseOldTrans.tag = "Fuse";
        level.FuseBoxNewTrans.tag = "TeleportFuseBox";
        level.NewTransportButton.tag = "NewTeleportButton";
        return level;
    }

    [Fact]
    public void OpeningSuitThreeTransportsFuseAndExitToIntro()
    {
        // Both prefs read 0 by 6 s, so the level resets LoadLevel and GotMayo as it starts.
        PlayerPrefs.SetInt("LoadLevel", 5);
        PlayerPrefs.SetInt("GotMayo", 1);
        Rig rig = PlayerRig();
        Level1GameScript level = Scene(rig);
        GameObject suit = Solid("Suit", "FellowSuit");
        GameObject sendSlender = Solid("SendSlender");
        sendSlender.GetComponent<Collider>().isTrigger = true;
        sendSlender.AddComponent<TriggerObjects>().isLevel1SendSlender = true;
        Run(6f);
        Assert.Equal(0, PlayerPrefs.GetInt("LoadLevel") + PlayerPrefs.GetInt("GotMayo"));
        // At 6 s the fellow player and widescreen show and the player is frozen. By 18 s the
        // player can move, the suit shows, and the second fellow player and the widescreen are
        // hidden.
        Assert.True(level.FellowPlayer1.activeSelf && level.Widescreen.activeSelf);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);
        Run(12f);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.True(level.FellowplayerSuit.activeSelf);
        Assert.False(level.FellowPlayer2.activeSelf || level.Widescreen.activeSelf);

        // Clicking the suit leads to the big door reaching z -3 within 19 s.
        Inspector.Click(suit);
        Run(19f);
        Assert.Equal(-3f, level.BigDoor.transform.position.z, 3);

        // 5.1 s after entering the SendSlender trigger, Slenderman, Unity and SCP173 are sent in
        // that order. Each click on the old transporter button removes the current pawn within 19
        // s.
        EngineHost.Touch(rig.Player, sendSlender);
        Run(5.1f);
        GameObject[] pawns = { level.Slenderman, level.Unity, level.SCP173 };
        foreach (GameObject pawn in pawns)
        {
            Assert.True(pawn.activeSelf);
            Inspector.Click(level.OldTransporterButton);
            Run(19f);
            Assert.False(pawn.activeSelf);
        }
        // After the third transport the first teleporter light has no material.
        Assert.Null(level.TeleporterLights[0].GetComponent<Renderer>().material);

        // The old fuse must be clicked before the new fuse box. The new fuse then shows, the PDA
        // transporter switches to its ON material, and the lights regain a material within 5.1 s.
        Inspector.Click(level.FuseOldTrans);
        Inspector.Click(level.FuseBoxNewTrans);
        Assert.True(level.FuseNewTrans.activeSelf);
        Assert.Equal(level.PDATransporterON, level.PDATransporter.GetComponent<Renderer>().material);
        Run(5.1f);
        Assert.NotNull(level.TeleporterLights[0].GetComponent<Renderer>().material);

        Inspector.Click(level.NewTransportButton);
        // SCP173B appears by 15 s and plays FirstShow by 18 s. At 22.5 s the loading screen shows
        // and Intro loads.
        Run(15f);
        Assert.True(level.SCP173B.activeSelf);
        Run(3f);
        Assert.Equal("FirstShow", level.SCP173B.GetComponent<Animation>().playing);
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(4.5f);
        Assert.True(level.LoadingScreen.activeSelf);
        Assert.Equal(new[] { "Intro" }, EngineHost.ScenesLoaded);
    }

    [Fact]
    public void TheTransporterButtonIgnoresClicksBeforeSlendermanIsSent()
    {
        // Without the SendSlender trigger, the click at 20 s changes nothing: Slenderman stays and
        // no old-transporter sound plays.
        Level1GameScript level = Scene(PlayerRig());
        Run(20f);
        Inspector.Click(level.OldTransporterButton);
        Run(20f);
        Assert.True(level.Slenderman.activeSelf);
        Assert.Empty(level.GetComponent<AudioSource>().played.FindAll(c => c == level.TransporterOldSound));
    }
}
