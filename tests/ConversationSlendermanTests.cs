/*
 * Plays through the jail talk with Slenderman and the trade of the key for the fuse in
 * LevelExtraGameScript. The constructor builds the player rig, the speaking Slenderman, the speech
 * UI and the level object. The level object has a fader, ambient sound, an exit trigger and the
 * original core. It also has three clickable solids at z 1.5: the fuse at x 3, the key at x -3 and
 * the fuse box at x 6. Hit places the player at one of those x values, presses mouse button 0 and
 * waits. Choose clicks a reply button and waits.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ConversationSlendermanTests : SceneTest
{
    readonly Rig rig;
    readonly ConversationSlenderman talk;
    readonly LevelExtraGameScript level;
    readonly GameObject slender;

    public ConversationSlendermanTests()
    {
        rig = PlayerRig();
        slender = Talker("Slenderman", "SlenderAnimated", 1.5f);
        SpeechUi();
        talk = slender.AddComponent<ConversationSlenderman>();
        talk.isInJail = true;
        talk.SlenderTalkingLong = talk.SlenderTalkingShort = new[] { Clip(1) };
        rig.Control.PeopleToTalkTo = new[] { slender };
        rig.Control.InLevelExtra = true;

        level = Obj("GameMechanic", "GameMechanic").AddComponent<LevelExtraGameScript>();
        level.FaderScreen = Obj("Fader");
        level.FaderScreen.AddComponent<FaderScreen>().UsedImage = level.FaderScreen.AddComponent<Image>();
        level.Loading = Obj("Loading");
        level.WideScreen = Obj("WideScreen");
        level.TextBackground = rig.TextBackground;
        level.TextNotification = rig.Notification;
        level.AmbientSound = Obj("Ambient");
        level.AmbientSound.AddComponent<AudioSource>();
        level.TriggerToExit = Obj("Exit");
        level.OriginalPowerCore = Obj("Core");
        level.SlenderPowerCore = Solid("Fuse", "Fuse");
        level.SlenderPowerCore.transform.position = new Vector3(3, 1, 1.5f);
        level.Key = Solid("Key", "Key");
        level.Key.transform.position = new Vector3(-3, 1, 1.5f);
        Solid("FuseBox", "TeleportFuseBox").transform.position = new Vector3(6, 1, 1.5f);
        EngineHost.Frame();
    }

    void Hit(float x, float wait = 0.1f)
    {
        rig.Player.transform.position = new Vector3(x, 0, 0);
        Input.PressMouseButton(0);
        Run(wait);
    }

    void Choose(Button button, float wait)
    {
        EngineHost.Click(button);
        Run(wait);
    }

    [Fact]
    public void JailSpeechOffersBothChoicesAndAReturnVisitGetsTheShortLine()
    {
        // 6.2 s is long enough for the opening speech to end and for the choices to show with the
        // cursor free.
        Hit(0, 6.2f);
        Assert.StartsWith("-  Alright, I will find you the key.", talk.ChoiceTextTop.text);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        // The middle choice refuses. After 3 s the talk has closed, and the player can move and
        // talk again.
        Choose(talk.ButtonMiddle, 0.1f);
        Assert.StartsWith("You will find that difficult", talk.TextUsed.text);
        Run(3);
        Assert.True(rig.Camera.GetComponent<PlayerConversations>().CanTalk);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.False(talk.SpeechCanvas.activeSelf);

        // A return visit opens with the short return line instead of the full speech, and the top
        // choice then agrees to help.
        Hit(0);
        Assert.Equal("You return, will you help?", talk.TextUsed.text);
        Run(1);
        Choose(talk.ButtonTop, 0.1f);
        Assert.StartsWith("Good, return when you have the key", talk.TextUsed.text);
        Run(3);
        Assert.True(rig.Camera.GetComponent<PlayerConversations>().CanTalk);
    }

    [Fact]
    public void TheKeyIsTradedForTheFuseThatPowersTheCore()
    {
        // Picking up the key sets GotKey and hides the key. The fuse box at x 6 then switches the
        // original core off before any fuse is held.
        Hit(-3);
        Assert.True(level.GotKey);
        Assert.False(level.Key.activeSelf);
        Hit(6);
        Assert.False(level.OriginalPowerCore.activeSelf);

        Hit(0, 6.2f);
        Assert.StartsWith("-  Ok Slenderman, I have the keys", talk.ChoiceTextTop.text);
        // Agreeing to the trade ends the talk within 3.2 s. The fuse appears only between 3.2 s
        // and 5.7 s after the choice.
        Choose(talk.ButtonTop, 3.2f);
        Assert.True(rig.Camera.GetComponent<PlayerConversations>().CanTalk);
        Assert.False(level.SlenderPowerCore.activeSelf);
        Run(2.5f);
        Assert.True(level.SlenderPowerCore.activeSelf);

        // Taking the fuse sets HasFuse, shows the notification and plays HandoutReset on
        // Slenderman. The fuse box then turns the core and the exit trigger on.
        Hit(3);
        Assert.True(level.HasFuse);
        Assert.Equal("Item Added:  Spare Fuse.", rig.Notification.text);
        Assert.Equal("HandoutReset", slender.GetComponent<Animation>().playing);
        Hit(6);
        Assert.True(level.OriginalPowerCore.activeSelf && level.TriggerToExit.activeSelf);
        Hit(0);
        Assert.True(rig.Camera.GetComponent<PlayerConversations>().CanTalk);
    }
}
