/*
 * Exercises a trigger zone in two modes that react only to the player: a locked-door notice that
 * plays its clips one after another and then shows an objective caption, and a star show that
 * reveals a hidden sign and then removes the zone.
 */
using UnityEngine;
using Xunit;

public class TriggerObjectsTests : SceneTest
{
    [Fact]
    public void LockedDoorNoticePlaysBothClipsThenShowsTheObjective()
    {
        var rig = PlayerRig();
        TriggerObjects zone = Inspector.Zone("LockedDoor");
        zone.isAudioNotificaiton = zone.isLevel2LockedDoor = true;
        // The clips are listed last-first: index 1 (1 s) plays first and index 0 (2 s) second, so
        // the objective appears after about 3 s.
        zone.AudioInformation = new[] { Clip(2f, "second"), Clip(1f, "first") };
        zone.TextBackground = rig.TextBackground;
        zone.TextNotification = rig.Notification;
        var played = zone.GetComponent<AudioSource>().played;
        EngineHost.Frame(0.1f);

        EngineHost.Touch(Solid("Crate"), zone.gameObject);
        Assert.Empty(played);
        // The crate touch is ignored, and a repeated player touch must not restart the audio.
        EngineHost.Touch(rig.Player, zone.gameObject);
        EngineHost.Touch(rig.Player, zone.gameObject);
        Assert.Equal(new[] { zone.AudioInformation[1] }, played);
        Run(3.1f);
        Assert.Equal(new[] { zone.AudioInformation[1], zone.AudioInformation[0] }, played);
        Assert.True(rig.TextBackground.activeSelf);
        Assert.Equal("Objective:  Find Key Card Level 1", rig.Notification.text);
        // The caption background is hidden again within the next 6 s.
        Run(6f);
        Assert.False(rig.TextBackground.activeSelf);
    }

    [Fact]
    public void StarSignIsHiddenUntilThePlayerEnters()
    {
        var rig = PlayerRig();
        GameObject sign = Obj("StarSign", "StarSign");
        TriggerObjects zone = Inspector.Zone("StarShow");
        zone.isLevel4StarShow = true;
        EngineHost.Frame(0.1f);
        Assert.False(sign.activeSelf);
        EngineHost.Touch(rig.Player, zone.gameObject);
        EngineHost.Frame(0.1f);
        // The test expects the zone to compare equal to null once it has been destroyed.
        Assert.True(sign.activeSelf && zone == null);
    }
}
