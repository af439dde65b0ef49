/*
 * Checks that clicking Slenderman opens the speech canvas and starts his talk, and that a click
 * during the talk neither restarts it nor plays a second clip. SpeechUi and Talker from the shared
 * base build the canvas and a clickable speaker 2.4 units ahead.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayerConversationsTests : SceneTest
{
    [Fact]
    public void ClickOnSlendermanStartsHisSpeechAndASecondClickMeanwhileDoesNothing()
    {
        Rig rig = PlayerRig();
        SpeechUi();
        GameObject slender = Talker("Slenderman", "SlenderAnimated", 2.4f);
        var talk = slender.AddComponent<ConversationSlenderman>();
        talk.isInJail = true;
        talk.SlenderTalkingLong = talk.SlenderTalkingShort = new[] { Clip(1) };
        var conversations = rig.Camera.GetComponent<PlayerConversations>();
        EngineHost.Frame();

        Input.PressMouseButton(0);
        EngineHost.Frame();
        // With CanTalk false and DetectedObject set, further clicks are locked out, so the second
        // click 0.5 seconds later must leave exactly one played clip.
        Assert.False(conversations.CanTalk);
        Assert.Same(slender, conversations.DetectedObject);
        Assert.True(GameObject.FindWithTag("SpeechCanvas").activeSelf);
        Run(0.5f);
        Input.PressMouseButton(0);
        EngineHost.Frame();
        Assert.Single(rig.Player.GetComponent<AudioSource>().played);
        Assert.StartsWith("Do not fear human", talk.TextUsed.text);
    }
}
