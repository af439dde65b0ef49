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
        GameObject slender = Solid("Slenderman", "SlenderAnimated");
        Obj("Head", "Untagged", slender);
        slender.transform.position = new Vector3(0, 1, 2.4f);
        slender.AddComponent<Animation>();
        slender.AddComponent<LookAtTargets>();
        var talk = slender.AddComponent<ConversationSlenderman>();
        talk.isInJail = true;
        talk.SlenderTalkingLong = talk.SlenderTalkingShort = new[] { Clip(1) };
        var conversations = rig.Camera.GetComponent<PlayerConversations>();
        EngineHost.Frame();

        Input.PressMouseButton(0);
        EngineHost.Frame();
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
