/*
 * Plays Sparky's jail talk up to the credit offer and checks both outcomes. With too few credits
 * the talk ends at once. With enough credits, each top choice buys a hint, and the fourth hint
 * grants two log items. Voice is the player's audio source, which carries the spoken lines.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

public class ConversationSparkyTests : SceneTest
{
    readonly Rig rig;
    readonly ConversationSparky talk;

    public ConversationSparkyTests()
    {
        rig = PlayerRig();
        SpeechUi();
        GameObject sparky = Talker("Sparky", "SparkyAnimated", 1.5f);
        Obj("Jaw", "SparkyJaw").AddComponent<AnimationTalking>();
        talk = sparky.AddComponent<ConversationSparky>();
        talk.isInJail = true;
        // Each of the 22 phrases gets its own clip, so Voice.clip and Voice.played show which
        // phrase index was spoken.
        talk.SparkyActualPhrases = new AudioClip[22];
        for (int i = 0; i < 22; i++) talk.SparkyActualPhrases[i] = Clip(1);
        talk.SparkyTalkingLong = new[] { Clip(1) };
    }

    AudioSource Voice => rig.Player.GetComponent<AudioSource>();

    void Top(float wait)
    {
        EngineHost.Click(talk.ButtonTop);
        Run(wait);
    }

    /// <summary>
    /// Opens the talk, then takes the top choice five times, each with a wait long enough for its
    /// line, and ends on phrase 4.
    /// </summary>
    void ToTheCreditOffer()
    {
        EngineHost.Frame();
        Input.PressMouseButton(0);
        Run(3.2f);
        Assert.Equal("-  Hey there.  So why are you in here?", talk.ChoiceTextTop.text);
        Top(3.2f);
        Top(4.2f);
        Top(3.2f);
        Top(3.2f);
        Top(3.2f);
        Assert.Same(talk.SparkyActualPhrases[4], Voice.clip);
    }

    [Fact]
    public void JailTalkReachesTheCreditOfferAndTooFewCreditsEndIt()
    {
        PlayerPrefs.SetInt("TotalCredits", 50);
        ToTheCreditOffer();
        Assert.StartsWith("-  Sorry, I don't have enough credits.", talk.ChoiceTextTop.text);
        // With 50 credits the top choice declines, and phrase 20 plays. Credits stay at 50, and
        // movement, crosshair, log and the locked cursor all come back.
        Top(1.2f);
        Assert.Same(talk.SparkyActualPhrases[20], Voice.clip);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCredits"));
        Assert.True(rig.Camera.GetComponent<PlayerConversations>().CanTalk);
        Assert.True(rig.Player.GetComponent<FirstPersonController>().enabled && rig.Crosshair.activeSelf);
        Assert.False(talk.SpeechCanvas.activeSelf || rig.Log.isDisabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // A click after the declined offer starts a new talk with the short greeting.
        Input.PressMouseButton(0);
        EngineHost.Frame();
        Assert.Equal("You want something from me?", talk.TextUsed.text);
    }

    [Fact]
    public void PaidHintsCostCreditsAndTheFourthGivesTheTwoLogItems()
    {
        PlayerPrefs.SetInt("TotalCredits", 450);
        PlayerPrefs.SetInt("ExoticButters", 1);
        ToTheCreditOffer();
        // The first hint takes 100 of the 450 credits, and TempAddAmount shows the same 100.
        Top(5.2f);
        Assert.Equal(350, PlayerPrefs.GetInt("TotalCredits"));
        Assert.Equal(100, rig.Control.TempAddAmount);
        // In this run, with ExoticButters set to 1, phrase 17 plays and phrase 16 never does.
        Top(7.2f);
        Top(7.2f);
        Assert.Contains(talk.SparkyActualPhrases[17], Voice.played);
        Assert.DoesNotContain(talk.SparkyActualPhrases[16], Voice.played);
        Assert.StartsWith("-  This is getting expensive", talk.ChoiceTextTop.text);
        // Four hints at 100 each leave 50 of 450 credits. The log then shows 3/20, and the top
        // button is disabled.
        Top(10.5f);
        Assert.Equal(50, PlayerPrefs.GetInt("TotalCredits"));
        // The & gives 1 with both keys at 1 and gives 0 if either key is 0.
        Assert.Equal(1, PlayerPrefs.GetInt("FolderSparkyDrone") & PlayerPrefs.GetInt("EnchantmentSparky"));
        Assert.Equal("3/20", rig.Log.TotalNumber.text);
        Assert.False(talk.ButtonTop.enabled);

        // The middle choice then closes the talk with phrase 21.
        EngineHost.Click(talk.ButtonMiddle);
        Run(1.2f);
        Assert.Same(talk.SparkyActualPhrases[21], Voice.clip);
        Assert.True(rig.Camera.GetComponent<PlayerConversations>().CanTalk);
    }
}
