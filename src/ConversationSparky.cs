/*
 * Runs the branching dialogue with Sparky, a jailed character. It freezes the first-person player
 * and shows a speech window with up to three clickable choice slots. Voiced phrases play through
 * the player's AudioSource with matching subtitle text, and control goes back to the player at the
 * end. Control moves in a chain: a button listener starts a coroutine, the coroutine speaks and
 * waits out each clip's length, then calls the next method, which relabels a slot and attaches the
 * next listener. JailIntro, isChoiceTime and ConversationCounter are the shared state that decide
 * which entry CheckSpeeches takes and which paid answer is offered. Credits are read and written
 * through PlayerPrefs under "TotalCredits" at 100 per answer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityStandardAssets.Characters.FirstPerson;

public class ConversationSparky : MonoBehaviour {
	
	/// <summary>
	/// These scene references are public, but Awake overwrites every one of them by tag lookup, so
	/// any value assigned in the inspector is replaced when the object wakes.
	/// </summary>
	public GameObject Player;
	public GameObject MainCamera;
	public GameObject SparkyAnimationParent;
	public GameObject SparkyJaw;
	public GameObject PDACanvas;
	public GameObject FaderCanvas;
	public GameObject Crosshair;
	public GameObject GameMechanic;
	
	public GameObject SpeechCanvas;
	public GameObject SpeechWindow;
	
	/// <summary>
	/// Subtitle line: it shows Sparky's speech or placeholder dots while he talks, and it is
	/// emptied whenever a choice is put on screen.
	/// </summary>
	public Text TextUsed;
	
	/// <summary>
	/// Each choice slot is one tagged object carrying both a Button and an Image. The two
	/// components are switched together, so a slot is either visible and clickable or neither.
	/// </summary>
	public Button ButtonTop;
	public Image ButtonTopImage;
	public Button ButtonMiddle;
	public Image ButtonMiddleImage;
	public Button ButtonBottom;
	public Image ButtonBottomImage;

	/// <summary>
	/// The player's lines for each slot; DisableButtons and Start empty them, so a hidden slot
	/// never keeps an old label.
	/// </summary>
	public Text ChoiceTextTop;
	public Text ChoiceTextMiddle;
	public Text ChoiceTextBottom;
	
	/// <summary>
	/// Number of paid answers bought so far. The shown code raises it by one per PaidForChoice
	/// coroutine, from 0 up to 4, and at 4 no further paid answer is offered. The intro steps only
	/// label their button while it is 0.
	/// </summary>
	public int ConversationCounter;
	
	/// <summary>
	/// isInJail gates the whole jail dialogue; CheckSpeeches starts nothing when it is false.
	/// </summary>
	public bool isInJail;
	/// <summary>
	/// The intro runs while JailIntro is true and isChoiceTime is false. CreditsChoice reverses
	/// both, so every later visit enters through ReturningPlayer instead.
	/// </summary>
	public bool JailIntro;
	public bool isChoiceTime;
	public bool ToldAboutChoices;
	public bool AllJailChoices;
	
	/// <summary>
	/// SparkyActualPhrases is indexed directly with fixed numbers up to 21, so it needs at least 22
	/// clips in the order the subtitles below expect. SparkyTalkingLong supplies the random clip
	/// for the untranslatable line.
	/// </summary>
	public AudioClip[] SparkyActualPhrases;
	public AudioClip[] SparkyTalkingLong;
	public AudioClip[] SparkyTalkingShort;
	
	// Use this for initialization
	void Awake () {
		
		// Lookups happen in Awake so the references exist before Start hides the UI. FindWithTag
		// returns null when no active object carries the tag, and the GetComponent calls below
		// would then throw.
		GameMechanic = GameObject.FindWithTag ("GameMechanic");
		MainCamera = GameObject.FindWithTag ("MainCamera");
		Player = GameObject.FindWithTag ("Player");
		
		// FindWithTag only sees active objects, so the speech canvas and window must be active in
		// the scene at load; Start deactivates them right after.
		SpeechCanvas = GameObject.FindWithTag ("SpeechCanvas");
		SpeechWindow = GameObject.FindWithTag ("SpeechWindow");
		
		TextUsed = GameObject.FindWithTag ("TextUsed").GetComponent <Text> ();
		
		PDACanvas = GameObject.FindWithTag ("PDACanvas");
		FaderCanvas = GameObject.FindWithTag ("FaderCanvas");
		Crosshair = GameObject.FindWithTag ("CrosshairDot");
		
		SparkyAnimationParent = GameObject.FindWithTag ("SparkyAnimated");
		SparkyJaw = GameObject.FindWithTag ("SparkyJaw");
		
		// Each slot's tag is looked up twice, once for its Button and once for its Image on the
		// same object.
		ButtonTop = GameObject.FindWithTag ("ButtonTop").GetComponent <Button> ();
		ButtonTopImage = GameObject.FindWithTag ("ButtonTop").GetComponent <Image> ();
		ButtonMiddle = GameObject.FindWithTag ("ButtonMiddle").GetComponent <Button> ();
		ButtonMiddleImage = GameObject.FindWithTag ("ButtonMiddle").GetComponent <Image> ();
		ButtonBottom = GameObject.FindWithTag ("ButtonBottom").GetComponent <Button> ();
		ButtonBottomImage = GameObject.FindWithTag ("ButtonBottom").GetComponent <Image> ();

		ChoiceTextTop = GameObject.FindWithTag ("ChoiceTextTop").GetComponent <Text> ();
		ChoiceTextMiddle = GameObject.FindWithTag ("ChoiceTextMiddle").GetComponent <Text> ();
		ChoiceTextBottom = GameObject.FindWithTag ("ChoiceTextBottom").GetComponent <Text> ();
		
		// Resets the jail dialogue to its intro stage with no answers bought, but only on an
		// instance marked as in jail.
		if (isInJail)
		{
			JailIntro = true;
			isChoiceTime = false;
			AllJailChoices = false;
			ToldAboutChoices = false;
			ConversationCounter = 0;
		}
	}
	
	void Start () {
		
		// Produces a blank UI: no listeners, all three slots hidden, every text empty and the
		// speech window off. EndingJailTalking calls Start again to return to exactly this state
		// after a conversation.
		ButtonTop.GetComponent <Button> ().onClick.RemoveAllListeners ();
		ButtonMiddle.GetComponent <Button> ().onClick.RemoveAllListeners ();
		ButtonBottom.GetComponent <Button> ().onClick.RemoveAllListeners ();

		ButtonTop.enabled = false;
		ButtonTopImage.enabled = false;
		ButtonMiddle.enabled = false;
		ButtonMiddleImage.enabled = false;
		ButtonBottom.enabled = false;
		ButtonBottomImage.enabled = false;

		ChoiceTextTop.text = string.Empty;
		ChoiceTextMiddle.text = string.Empty;
		ChoiceTextBottom.text = string.Empty;
		SpeechCanvas.SetActive (false);
		SpeechWindow.SetActive (false);
		TextUsed.text = string.Empty;
	}
	
	/// <summary>
	/// Freezes the player for a conversation. Sparky's LookAtTargets is switched on, the crosshair
	/// is hidden, and the camera is aimed at the first child of whatever PlayerConversations last
	/// detected. Movement and the PDA are also blocked. DetectedObject must be set and have at
	/// least one child, or the GetChild call fails.
	/// </summary>
	public void DisablePlayer()
	{
		SparkyAnimationParent.GetComponent <LookAtTargets>().enabled = true;
		Crosshair.SetActive (false);
		MainCamera.GetComponent <LookAtTargets>().LookAtUnit = MainCamera.GetComponent <PlayerConversations>().DetectedObject.transform.GetChild (0);
		Player.GetComponent <CharacterController>().enabled = false;
		Player.GetComponent <FirstPersonController>().enabled = false;
		PDACanvas.GetComponent <PDADatabase> ().isDisabled = true; 
	}
	
	/// <summary>
	/// Undoes DisablePlayer and also sets PlayerConversations.CanTalk back to true.
	/// StopAllCoroutines must come first: it halts the random talking loop and any speech coroutine
	/// on this component before Sparky is crossfaded to Idle. Without it, the loop's next round
	/// would crossfade straight back into a talking clip.
	/// </summary>
	public void EnablePlayer()
	{
		StopAllCoroutines ();
		AnimationIdle ();
		SparkyAnimationParent.GetComponent <LookAtTargets>().enabled = false;
		Crosshair.SetActive (true);
		MainCamera.GetComponent <PlayerConversations>().CanTalk = true;
		MainCamera.GetComponent <LookAtTargets>().LookAtUnit = null;
		Player.GetComponent <CharacterController>().enabled = true;
		Player.GetComponent <FirstPersonController>().enabled = true;
		PDACanvas.GetComponent <PDADatabase> ().isDisabled = false;
	}
	
	/// <summary>
	/// The cursor must be unlocked and visible whenever choice buttons are meant to be clicked.
	/// MouseUsageDisable locks it again for first-person look while Sparky speaks.
	/// </summary>
	public void MouseUsageEnable()
	{
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
	}
		
	public void MouseUsageDisable()
	{
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}
	
	/// <summary>
	/// Listeners are removed before the slots are hidden because every talk step only ever adds
	/// listeners; without this a button would fire all handlers attached in earlier rounds. Every
	/// coroutine started from a button calls this first, so a second click cannot restart a step
	/// that is already running.
	/// </summary>
	public void DisableButtons()
	{
		ButtonTop.GetComponent <Button> ().onClick.RemoveAllListeners ();
		ButtonMiddle.GetComponent <Button> ().onClick.RemoveAllListeners ();
		ButtonBottom.GetComponent <Button> ().onClick.RemoveAllListeners ();

		ButtonTop.enabled = false;
		ButtonTopImage.enabled = false;
		ButtonMiddle.enabled = false;
		ButtonMiddleImage.enabled = false;
		ButtonBottom.enabled = false;
		ButtonBottomImage.enabled = false;

		ChoiceTextTop.text = string.Empty;
		ChoiceTextMiddle.text = string.Empty;
		ChoiceTextBottom.text = string.Empty;
	}
	
	public void AnimationOriginalIdle()
	{
		SparkyAnimationParent.GetComponent <Animation> ().CrossFade ("OriginalIdle");
	}

	
	public void AnimationIdle()
	{
		SparkyAnimationParent.GetComponent <Animation> ().CrossFade ("Idle");
	}
	
	/// <summary>
	/// Each round of the talking loop ends by calling this again, which starts a fresh coroutine,
	/// so rounds chain one after another without a counter.
	/// </summary>
	public void AnimationSparkyTalking()
	{
		StartCoroutine (AnimationSparkyRandomTalking());
	}
	
	IEnumerator AnimationSparkyRandomTalking()
	{
		// The integer Random.Range excludes its upper bound, giving 0 to 5. Both 0 and 1 map to
		// SparkyTalking1, so that clip is picked with chance 2/6 and each of the other four with
		// 1/6.
		int AnimationToPlay = Random.Range (0, 6);
		
		if (AnimationToPlay == 0 || AnimationToPlay == 1)
		{
			SparkyAnimationParent.GetComponent <Animation> ().CrossFade("SparkyTalking1");
			// Waiting for the clip's length plus half a second lets the crossfaded clip play
			// through before the next pick. With the 0.4 s pause below, a 2 s clip makes a round
			// of 2.9 s.
			yield return new WaitForSeconds (SparkyAnimationParent.GetComponent <Animation> () ["SparkyTalking1"].length + .5f);
		}
		else if (AnimationToPlay == 2)
		{
			SparkyAnimationParent.GetComponent <Animation> ().CrossFade("SparkyTalking2");
			yield return new WaitForSeconds (SparkyAnimationParent.GetComponent <Animation> () ["SparkyTalking2"].length + .5f);
		}
		else if (AnimationToPlay == 3)
		{
			SparkyAnimationParent.GetComponent <Animation> ().CrossFade("SparkyTalking3");
			yield return new WaitForSeconds (SparkyAnimationParent.GetComponent <Animation> () ["SparkyTalking3"].length + .5f);
		}
		else if (AnimationToPlay == 4)
		{
			SparkyAnimationParent.GetComponent <Animation> ().CrossFade("SparkyTalking4");
			yield return new WaitForSeconds (SparkyAnimationParent.GetComponent <Animation> () ["SparkyTalking4"].length + .5f);
		}
		else if (AnimationToPlay == 5)
		{
			SparkyAnimationParent.GetComponent <Animation> ().CrossFade("SparkyTalking5");
			yield return new WaitForSeconds (SparkyAnimationParent.GetComponent <Animation> () ["SparkyTalking5"].length + .5f);
		}

		// Short gap before the next random pick; the recursive call starts the following round.
		yield return new WaitForSeconds (.4f);
		AnimationSparkyTalking ();
	}
	
	/// <summary>
	/// Picks the entry point from the two flags: the full intro chain for a first visit, or
	/// ReturningPlayer once CreditsChoice has run. Any other combination of the flags, or isInJail
	/// being false, starts nothing.
	/// </summary>
	public void CheckSpeeches()
	{
		if (isInJail)
		{
			if (JailIntro == true && isChoiceTime == false)
			{
				StartCoroutine (JailIntroSpeech());
			}
			
			if (JailIntro == false && isChoiceTime == true)
			{
				StartCoroutine (ReturningPlayer());
			}
		}
	}
	
	/// <summary>
	/// First-visit path. After the player is frozen and the window is shown, dots stay on screen
	/// for 3 seconds. Then the cursor is freed and JailedTalk1 offers the player's first line. The
	/// choice is only built while AllJailChoices is false.
	/// </summary>
	IEnumerator JailIntroSpeech()
	{
		DisablePlayer ();
		// The talking loop started here runs until EnablePlayer stops it.
		AnimationSparkyTalking ();
		
		SpeechCanvas.SetActive (true);
		SpeechWindow.SetActive (true);
		
		if (AllJailChoices == false)
		{
			ToldAboutChoices = true;
			TextUsed.text = "......";
			
			yield return new WaitForSeconds (3f);
			MouseUsageEnable ();
			
			JailedTalk1 ();
		}
		
		
	}
	
	/// <summary>
	/// Path for a player who already reached the credits menu. Sparky repeats phrase 2, and once
	/// the clip has had time to finish, CreditsChoice resumes at the current ConversationCounter.
	/// Answers already bought are not offered again.
	/// </summary>
	IEnumerator ReturningPlayer()
	{
		DisablePlayer ();
		AnimationSparkyTalking ();
		SpeechCanvas.SetActive (true);
		SpeechWindow.SetActive (true);		
		
		// Every voiced line uses this bracket: the jaw's CanTalk flag is raised before the clip
		// plays, and the jaw component's Start is called again once the wait for the clip's length
		// has passed.
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [2];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "You want something from me?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		CreditsChoice ();
		
	}
	
	/// <summary>
	/// First of five intro steps. Each step wires only the top slot, and clicking it starts the
	/// matching Ask coroutine, which speaks and then calls the next Talk step. The label and
	/// listener are set only in jail with ConversationCounter at 0; otherwise the slot shows empty
	/// and does nothing. JailIntroSpeech has just unlocked the cursor, so unlike the later steps
	/// this one does not call MouseUsageEnable.
	/// </summary>
	public void JailedTalk1()
	{				
		TextUsed.text = string.Empty;
		
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		
		if (isInJail == true && ConversationCounter == 0)
		{
			ChoiceTextTop.text = "-  Hey there.  So why are you in here?";
			ButtonTop.GetComponent <Button> ().onClick.AddListener(JailedAskOnce);
		}

	}
	
	/// <summary>
	/// Button listeners must be plain methods, so each wrapper like this one only starts its
	/// coroutine.
	/// </summary>
	public void JailedAskOnce()
	{
		StartCoroutine (JailedAskingOnce());
	}
	
	/// <summary>
	/// Buttons are cleared and the cursor relocked before the 3 second pause, so the player cannot
	/// click again while Sparky stays silent.
	/// </summary>
	IEnumerator JailedAskingOnce()
	{
		DisableButtons ();
		MouseUsageDisable ();
		TextUsed.text = "...  ...";
		
		yield return new WaitForSeconds (3f);
		
		JailedTalk2 ();

	}
	
	public void JailedTalk2()
	{
		TextUsed.text = string.Empty;
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		
		if (isInJail == true && ConversationCounter == 0)
		{
			ChoiceTextTop.text = "-  I'm not part of Spooky's group, you can talk to me.";
			ButtonTop.GetComponent <Button> ().onClick.AddListener(JailedAskTwice);	
		}

		MouseUsageEnable ();
	}
	
	public void JailedAskTwice()
	{
		StartCoroutine (JailedAskingTwice());
	}
	
	IEnumerator JailedAskingTwice()
	{
		DisableButtons ();
		MouseUsageDisable ();
		TextUsed.text = "......";
		
		yield return new WaitForSeconds (3f);
		// Any clip in SparkyTalkingLong can be picked, which means the array must hold at least
		// one clip. The wait below uses the length of whichever clip was chosen.
		Player.GetComponent <AudioSource>().clip = SparkyTalkingLong[Random.Range(0, SparkyTalkingLong.Length)];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "*Untranslatable*";
		
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		JailedTalk3 ();
	}
	
	public void JailedTalk3()
	{
		TextUsed.text = string.Empty;
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		
		if (isInJail == true && ConversationCounter == 0)
		{			
			ChoiceTextTop.text = "-  I'm sorry, my PDA translator can't figure out what you're saying.  Can you speak English?";
			ButtonTop.GetComponent <Button> ().onClick.AddListener(JailedAskThree);
		}

		MouseUsageEnable ();
	}
	
	public void JailedAskThree()
	{
		StartCoroutine (JailedAskingThree());
	}
	
	/// <summary>
	/// This step pauses 2 seconds, not 3, before Sparky's first translated line.
	/// </summary>
	IEnumerator JailedAskingThree()
	{
		DisableButtons ();
		MouseUsageDisable ();
		TextUsed.text = "......";
		
		yield return new WaitForSeconds (2f);
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [0];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "What do you want human?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		JailedTalk4 ();

	}
	
	
	public void JailedTalk4()
	{
		TextUsed.text = string.Empty;
		
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		
		if (isInJail == true && ConversationCounter == 0)
		{
			ChoiceTextTop.text = "-  I was just curious, who exactly are you?";
			ButtonTop.GetComponent <Button> ().onClick.AddListener(JailedAskFour);
		}

		MouseUsageEnable ();
	}
	
	
	public void JailedAskFour()
	{
		StartCoroutine (JailedAskingFour());
	}
	
	/// <summary>
	/// Two phrases play back to back with a 1 s gap. For clips of 5 s and 2 s, the step lasts 8 s
	/// before JailedTalk5 shows the next choice.
	/// </summary>
	IEnumerator JailedAskingFour()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [1];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "I am Sparky, I am looking for something but it was lost a long time ago.  Now I am stuck here.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [2];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "You want something from me?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();

		JailedTalk5 ();
	}
	
	public void JailedTalk5()
	{
		TextUsed.text = string.Empty;
		
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		
		if (isInJail == true && ConversationCounter == 0)
		{
			ChoiceTextTop.text = "-  Maybe I can help you escape, we could help each other get out of here.";
			ButtonTop.GetComponent <Button> ().onClick.AddListener(JailedAskFive);
		}

		MouseUsageEnable ();
	}
	
	public void JailedAskFive()
	{
		StartCoroutine (JailedAskingFive());
	}
	
	/// <summary>
	/// After Sparky names his price, this step reaches CreditsChoice for the first time. That call
	/// flips the flags that send later visits through ReturningPlayer.
	/// </summary>
	IEnumerator JailedAskingFive()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [3];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "I already have a plan of escape but I must wait for the right time.  However I do have some information that might interest you but it will cost you.  <b>100 credits</b> each.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [4];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Interested?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		CreditsChoice ();
	}
	
	/// <summary>
	/// Builds the paid menu. The middle slot always offers leaving, while the top slot depends on
	/// ConversationCounter and the stored credits. For example, 250 credits at counter 0 offers
	/// PaidChoiceOne; after paying, 150 at counter 1 offers PaidChoiceTwo. Then 50 at counter 2 is
	/// below 100, so the top slot offers only the apology, wired to EndingJailTalk. Listeners are
	/// only added here, so any earlier ones must already have been cleared by DisableButtons or
	/// Start.
	/// </summary>
	public void CreditsChoice()
	{
		JailIntro = false;
		isChoiceTime = true;
		
		TextUsed.text = string.Empty;
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		ButtonMiddle.enabled = true;
		ButtonMiddleImage.enabled = true;
		
		if (isChoiceTime == true && isInJail == true)
		{

			// PlayerPrefs.GetInt returns 0 for a missing key, so no stored total counts as too few
			// credits. This branch tests below 100 and the paid branches test at least 100, so
			// only one listener lands on the top slot. At counter 4 this branch is skipped by its
			// counter test.
			if (PlayerPrefs.GetInt ("TotalCredits") < 100 && ConversationCounter != 4){
				ChoiceTextTop.text = "-  Sorry, I don't have enough credits.  Should have picked up some while I could.";
				ButtonTop.GetComponent <Button> ().onClick.AddListener(EndingJailTalk);
			}
			if (ConversationCounter == 0 && PlayerPrefs.GetInt ("TotalCredits") >= 100)
			{
				ChoiceTextTop.text = "-  I could use some information.  Here you go.  <b>(-100 Credits).</b>";
				ButtonTop.GetComponent <Button> ().onClick.AddListener(PaidChoiceOne);
			}
			
			if (ConversationCounter == 1 && PlayerPrefs.GetInt ("TotalCredits") >= 100)
			{
				ChoiceTextTop.text = "-  What else do you know?   <b>(-100 Credits).</b>";
				ButtonTop.GetComponent <Button> ().onClick.AddListener(PaidChoiceTwo);
			}
			
			if (ConversationCounter == 2 && PlayerPrefs.GetInt ("TotalCredits") >= 100)
			{
				ChoiceTextTop.text = "-  How can I say no to someone as charming as you.   <b>(-100 Credits).</b>";
				ButtonTop.GetComponent <Button> ().onClick.AddListener(PaidChoiceThree);
			}
			
			if (ConversationCounter == 3 && PlayerPrefs.GetInt ("TotalCredits") >= 100)
			{
				ChoiceTextTop.text = "-  This is getting expensive, anything else that I could use?   <b>(-100 Credits).</b>";
				ButtonTop.GetComponent <Button> ().onClick.AddListener(PaidChoiceFour);
			}
			
			// All four answers are bought, so the top slot is hidden again and only the way out
			// remains.
			if (ConversationCounter == 4)
			{
				ButtonTop.enabled = false;
				ButtonTopImage.enabled = false;
			}
			
			// Since isChoiceTime was set just above, the leave option is attached on every call
			// made in jail.
			ChoiceTextMiddle.text = "-  I don't think I need to know anything else.";
			ButtonMiddle.GetComponent <Button> ().onClick.AddListener(EndingJailTalk);
		}
		MouseUsageEnable ();

	}
	
	public void PaidChoiceOne()
	{
		StartCoroutine (PaidForChoiceOne());
	}
	
	/// <summary>
	/// Payment happens before any speech: the stored total drops by 100 and
	/// PlayerControl.TempAddAmount rises by 100.
	/// </summary>
	IEnumerator PaidForChoiceOne()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		// Read-modify-write on the saved total, so 180 becomes 80. CreditsChoice only wires this
		// option at 100 or more, so this path never goes below zero.
		PlayerPrefs.SetInt ("TotalCredits", PlayerPrefs.GetInt("TotalCredits") - 100);
		MainCamera.GetComponent <PlayerControl>().TempAddAmount += 100;
				
		// Raising the counter before speaking means the CreditsChoice call at the end offers the
		// next answer. Here 0 becomes 1, so the menu then shows PaidChoiceTwo.
		ConversationCounter += 1;
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [5];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Let's start with something definitely of value to you.  When one of Spooky's specimens locks up a new subject they take the keys with them around the corner.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [6];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "I can't tell exactly where but they place the key somewhere that is hitting metal.  If you want the key look around items that are made of metal.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		// Phrase 19 is the shared closing question; each paid answer ends with it before returning
		// to the menu.
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [19];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Need anything else?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		CreditsChoice ();
	}
	
	public void PaidChoiceTwo()
	{
		StartCoroutine (PaidForChoiceTwo());
	}
	
	/// <summary>
	/// Same layout as the first answer with three phrases (7, 8, 15), each followed by a 1 second
	/// gap, then the closing question.
	/// </summary>
	IEnumerator PaidForChoiceTwo()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		PlayerPrefs.SetInt ("TotalCredits", PlayerPrefs.GetInt("TotalCredits") - 100);
		MainCamera.GetComponent <PlayerControl>().TempAddAmount += 100;
				
		
		ConversationCounter += 1;
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [7];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Such a cute little thing to spoil me, this planet is one of many and many of us are appearing in your world.  Why are we doing it?  Or is that something you shouldn't know?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [8];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Not all of us are evil and out for blood, some of us you can talk to like any other human, maybe even trade with.  Maybe if you help those in need you will be rewarded.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [15];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "But be careful whom you choose to help, not everyone will be as helpful as they first appear.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [19];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Need anything else?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		CreditsChoice ();
	}
	
	public void PaidChoiceThree()
	{
		StartCoroutine (PaidForChoiceThree());
	}
	
	IEnumerator PaidForChoiceThree()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		PlayerPrefs.SetInt ("TotalCredits", PlayerPrefs.GetInt("TotalCredits") - 100);
		MainCamera.GetComponent <PlayerControl>().TempAddAmount += 100;
				
		
		ConversationCounter += 1;
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [9];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "That will only get you so far with me dear, but you may have noticed a few valuable items in your travels and decided to take them with you.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		// Each inventory remark plays only when its PlayerPrefs flag equals 1. A missing key reads
		// as 0 and skips the remark, so this step's length depends on what the player is carrying.
		if (PlayerPrefs.GetInt ("CanSarsi") == 1)
		{
			SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
			Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [16];
			Player.GetComponent <AudioSource>().Play ();
			TextUsed.text = "I see you have a can of Sarsi with you, I suggest you hold on to that one.";
			yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
			SparkyJaw.GetComponent <AnimationTalking>().Start();
			
			yield return new WaitForSeconds (1f);
		}
		if (PlayerPrefs.GetInt ("ExoticButters") == 1)
		{
			SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
			Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [17];
			Player.GetComponent <AudioSource>().Play ();
			TextUsed.text = "You even picked up the Exotic Butters, I can't imagine why.";
			yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
			SparkyJaw.GetComponent <AnimationTalking>().Start();
			
			yield return new WaitForSeconds (1f);
		}
		if (PlayerPrefs.GetInt ("RockBlue") == 1)
		{
			SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
			Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [18];
			Player.GetComponent <AudioSource>().Play ();
			TextUsed.text = "You have a Blue Rock? It appears to be worthless but I like how it glows like that.";
			yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
			SparkyJaw.GetComponent <AnimationTalking>().Start();
			
			yield return new WaitForSeconds (1f);
		}
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [10];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Explore everywhere, leave nothing, they may have value to others if they are useless to you.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [19];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Need anything else?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		CreditsChoice ();
	}
	
	public void PaidChoiceFour()
	{
		StartCoroutine (PaidForChoiceFour());
	}
	
	IEnumerator PaidForChoiceFour()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		PlayerPrefs.SetInt ("TotalCredits", PlayerPrefs.GetInt("TotalCredits") - 100);
		MainCamera.GetComponent <PlayerControl>().TempAddAmount += 100;
				
		ConversationCounter += 1;

		// The clip starts at once, but the jaw only starts moving 1.5 s in. The second wait is the
		// rest of the clip, so the total still equals the clip's length: a 4 s clip gives 1.5 s
		// plus 2.5 s.
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [11];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "...hehe...you amuse me human, but one thing at a time.";
		yield return new WaitForSeconds (1.5f);
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length - 1.5f);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [12];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Here, take this. I stole this before I was imprisoned.  I use to be like one of these once upon a life but now they are just mindless drones under Spooky's control.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		// Handing over an item takes five steps: its flag is stored as 1, the pickup sound plays
		// through the camera's AudioSource, the notification window shows the item name,
		// PlayerControl.RemoteLogTimer runs, and the PDA's matching button method is called. The
		// Enchantment Sphere below repeats the same steps.
		PlayerPrefs.SetInt ("FolderSparkyDrone", 1);
		MainCamera.GetComponent <AudioSource>().PlayOneShot (MainCamera.GetComponent <PlayerControl>().PickupSound);
		MainCamera.GetComponent <PlayerControl>().TextNotification.text = "Item Added:  Folder Sparky Drones - Datalog Updated.";
		MainCamera.GetComponent <PlayerControl>().TextNotWindow.SetActive (true);
		MainCamera.GetComponent <PlayerControl>().RemoteLogTimer ();
		PDACanvas.GetComponent <PDADatabase>().ButtonFolderSparkyDrone ();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [13];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "And take this, you might find it useful if you find yourself in trouble.  But I will want it back later.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		PlayerPrefs.SetInt ("EnchantmentSparky", 1);
		MainCamera.GetComponent <AudioSource>().PlayOneShot (MainCamera.GetComponent <PlayerControl>().PickupSound);
		MainCamera.GetComponent <PlayerControl>().TextNotification.text = "Item Added:  Enchantment Sphere - Datalog Updated.";
		MainCamera.GetComponent <PlayerControl>().TextNotWindow.SetActive (true);
		MainCamera.GetComponent <PlayerControl>().RemoteLogTimer ();
		PDACanvas.GetComponent <PDADatabase>().ButtonEnchantmentSparky ();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [14];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "If you want to find more of us, travel to the world 'Neustal 3' in the next sector, there is a gate there but I do not know the address.  You can trade with others like us there.";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		
		yield return new WaitForSeconds (1f);
		
		SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
		Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [19];
		Player.GetComponent <AudioSource>().Play ();
		TextUsed.text = "Need anything else?";
		yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
		SparkyJaw.GetComponent <AnimationTalking>().Start();
		// ConversationCounter is now 4, so this last CreditsChoice shows only the leave option.
		CreditsChoice ();
	}

	public void EndingJailTalk()
	{
		StartCoroutine (EndingJailTalking());
	}

	/// <summary>
	/// The farewell depends on whether all four answers were bought. Counter 4 plays phrase 21; any
	/// other count, whether from leaving early or running out of credits, plays phrase 20.
	/// </summary>
	IEnumerator EndingJailTalking()
	{
		DisableButtons ();
		MouseUsageDisable ();
		
		if (ConversationCounter != 4)
		{
			SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
			Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [20];
			Player.GetComponent <AudioSource>().Play ();
			TextUsed.text = "Fair enough, I wish you well.  By the way stay away from Jeff, he is not in a good mood and when we escape he will want blood...yours or otherwise.";
			yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
			SparkyJaw.GetComponent <AnimationTalking>().Start();
		}
		else if (ConversationCounter == 4)
		{
			SparkyJaw.GetComponent <AnimationTalking>().CanTalk = true;
			Player.GetComponent <AudioSource>().clip = SparkyActualPhrases [21];
			Player.GetComponent <AudioSource>().Play ();
			TextUsed.text = "Good luck dear, you're certainly a good example of 'prime' human.";
			yield return new WaitForSeconds (Player.GetComponent <AudioSource>().clip.length);
			SparkyJaw.GetComponent <AnimationTalking>().Start();
		}
		// No yield follows, so MouseUsageDisable and Start still run after EnablePlayer stops the
		// coroutines. Start restores the blank UI but leaves JailIntro and isChoiceTime as they
		// are, so the next CheckSpeeches enters through ReturningPlayer.
		EnablePlayer ();
		MouseUsageDisable ();
		Start ();
	}
		
}
