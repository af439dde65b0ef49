/*
 * Runs a branching conversation with the jailed character, who can trade a fuse for the cell key.
 * It freezes the player, plays random voice clips from the player's AudioSource while captioning
 * each line, and then shows button choices. Awake gathers the scene and UI objects by tag, and
 * CheckSpeeches starts the intro coroutine, which ends in JailedChoice attaching one listener to
 * each visible button. Each answer coroutine clears the buttons, relocks the cursor, speaks,
 * restores the player and calls Start to hide the speech UI again. JailIntro and ToldAboutKey
 * carry state between visits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class ConversationSlenderman : MonoBehaviour
{
	public GameObject Player;
	public GameObject MainCamera;
	public GameObject SlenderAnimationParent;
	public GameObject PDACanvas;
	public GameObject FaderCanvas;
	public GameObject GameMechanic;
	public GameObject Crosshair;
	public GameObject SpeechCanvas;
	public GameObject SpeechWindow;
	public Text TextUsed;
	public Button ButtonTop;
	public Image ButtonTopImage;
	public Button ButtonMiddle;
	public Image ButtonMiddleImage;
	public Button ButtonBottom;
	public Image ButtonBottomImage;
	public Text ChoiceTextTop;
	public Text ChoiceTextMiddle;
	public Text ChoiceTextBottom;
	/// <summary>
	/// Only when true does Awake seed the conversation flags and CheckSpeeches do anything.
	/// </summary>
	public bool isInJail;
	/// <summary>
	/// While true, each visit plays the speech; it is cleared only after the keys are handed over.
	/// </summary>
	public bool JailIntro;
	/// <summary>
	/// Picks between the two-part first speech and the short return greeting; the first speech sets
	/// it to true.
	/// </summary>
	public bool ToldAboutKey;
	/// <summary>
	/// Random.Range with ints excludes the upper bound, so each array must hold at least one clip
	/// for the index to be valid.
	/// </summary>
	public AudioClip[] SlenderTalkingLong;
	public AudioClip[] SlenderTalkingShort;

	void Awake()
	{
		// FindWithTag only returns active objects, so the speech objects must be active at Awake;
		// Start, which runs afterwards, hides them.
		GameMechanic = GameObject.FindWithTag("GameMechanic");
		MainCamera = GameObject.FindWithTag("MainCamera");
		Player = GameObject.FindWithTag("Player");
		SpeechCanvas = GameObject.FindWithTag("SpeechCanvas");
		SpeechWindow = GameObject.FindWithTag("SpeechWindow");
		TextUsed = GameObject.FindWithTag("TextUsed").GetComponent<Text>();
		PDACanvas = GameObject.FindWithTag("PDACanvas");
		FaderCanvas = GameObject.FindWithTag("FaderCanvas");
		Crosshair = GameObject.FindWithTag("CrosshairDot");
		SlenderAnimationParent = GameObject.FindWithTag("SlenderAnimated");
		ButtonTop = GameObject.FindWithTag("ButtonTop").GetComponent<Button>();
		// Button and Image sit on the same tagged object and are disabled together to hide a
		// choice completely.
		ButtonTopImage = GameObject.FindWithTag("ButtonTop").GetComponent<Image>();
		ButtonMiddle = GameObject.FindWithTag("ButtonMiddle").GetComponent<Button>();
		ButtonMiddleImage = GameObject.FindWithTag("ButtonMiddle").GetComponent<Image>();
		ButtonBottom = GameObject.FindWithTag("ButtonBottom").GetComponent<Button>();
		ButtonBottomImage = GameObject.FindWithTag("ButtonBottom").GetComponent<Image>();
		ChoiceTextTop = GameObject.FindWithTag("ChoiceTextTop").GetComponent<Text>();
		ChoiceTextMiddle = GameObject.FindWithTag("ChoiceTextMiddle").GetComponent<Text>();
		ChoiceTextBottom = GameObject.FindWithTag("ChoiceTextBottom").GetComponent<Text>();

		// Overrides whatever values JailIntro and ToldAboutKey had in the Inspector.
		if (isInJail)
		{
			JailIntro = true;
			ToldAboutKey = false;
		}
	}

	void Start()
	{
		// The answer coroutines also call Start to reset the UI. JailedChoice adds listeners on
		// every visit, so without this clearing one click would start several answer coroutines.
		ButtonTop.GetComponent<Button>().onClick.RemoveAllListeners();
		ButtonMiddle.GetComponent<Button>().onClick.RemoveAllListeners();
		ButtonBottom.GetComponent<Button>().onClick.RemoveAllListeners();
		ButtonTop.enabled = false;
		ButtonTopImage.enabled = false;
		ButtonMiddle.enabled = false;
		ButtonMiddleImage.enabled = false;
		ButtonBottom.enabled = false;
		ButtonBottomImage.enabled = false;
		ChoiceTextTop.text = string.Empty;
		ChoiceTextMiddle.text = string.Empty;
		ChoiceTextBottom.text = string.Empty;
		SpeechCanvas.SetActive(false);
		SpeechWindow.SetActive(false);
		TextUsed.text = string.Empty;
	}

	/// <summary>
	/// Needs PlayerConversations.DetectedObject to be set already, because the camera is aimed at
	/// that object's first child.
	/// </summary>
	public void DisablePlayer()
	{
		SlenderAnimationParent.GetComponent<LookAtTargets>().enabled = true;
		Crosshair.SetActive(false);
		MainCamera.GetComponent<LookAtTargets>().LookAtUnit = MainCamera.GetComponent<PlayerConversations>().DetectedObject.transform.GetChild(0);
		Player.GetComponent<CharacterController>().enabled = false;
		Player.GetComponent<FirstPersonController>().enabled = false;
		PDACanvas.GetComponent<PDADatabase>().isDisabled = true;
	}

	public void EnablePlayer()
	{
		AnimationIdle();
		SlenderAnimationParent.GetComponent<LookAtTargets>().enabled = false;
		Crosshair.SetActive(true);
		// Setting CanTalk back to true lets PlayerConversations start a new conversation.
		MainCamera.GetComponent<PlayerConversations>().CanTalk = true;
		MainCamera.GetComponent<LookAtTargets>().LookAtUnit = null;
		Player.GetComponent<CharacterController>().enabled = true;
		Player.GetComponent<FirstPersonController>().enabled = true;
		PDACanvas.GetComponent<PDADatabase>().isDisabled = false;
	}

	public void MouseUsageEnable()
	{
		// The cursor is freed only while choices are shown, and each answer locks it again.
		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;
	}

	public void MouseUsageDisable()
	{
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
	}

	public void DisableButtons()
	{
		ButtonTop.GetComponent<Button>().onClick.RemoveAllListeners();
		ButtonMiddle.GetComponent<Button>().onClick.RemoveAllListeners();
		ButtonBottom.GetComponent<Button>().onClick.RemoveAllListeners();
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
		SlenderAnimationParent.GetComponent<Animation>().CrossFade("OriginalIdle");
	}

	public void AnimationIdle()
	{
		SlenderAnimationParent.GetComponent<Animation>().CrossFade("Idle");
	}

	public void AnimationSlenderTalking()
	{
		SlenderAnimationParent.GetComponent<Animation>().CrossFade("SlenderTalking");
	}

	public void AnimationSlenderLeaning()
	{
		StartCoroutine(SlenderLeaning());
	}

	/// <summary>
	/// Stops the talking clip, waits 0.5 s, crossfades to leaning and, 4 s later, to the handout
	/// loop.
	/// </summary>
	IEnumerator SlenderLeaning()
	{
		SlenderAnimationParent.GetComponent<Animation>().Stop("SlenderTalking");
		yield return new WaitForSeconds(0.5f);
		SlenderAnimationParent.GetComponent<Animation>().CrossFade("SlenderLeaning");
		yield return new WaitForSeconds(4);
		AnimationSlenderHandoutLoop();
	}

	public void AnimationSlenderHandoutReset()
	{
		StartCoroutine(SlenderHandoutReset());
	}

	/// <summary>
	/// Plays the handout reset and returns to Idle after one second.
	/// </summary>
	IEnumerator SlenderHandoutReset()
	{
		SlenderAnimationParent.GetComponent<Animation>().CrossFade("HandoutReset");
		yield return new WaitForSeconds(1f);
		AnimationIdle();
	}

	public void AnimationSlenderHandoutLoop()
	{
		SlenderAnimationParent.GetComponent<Animation>().CrossFade("HandoutLoop");
	}

	/// <summary>
	/// Does nothing outside the jail. After the trade, JailIntro is false, so this only lets the
	/// player talk again.
	/// </summary>
	public void CheckSpeeches()
	{
		if (isInJail)
		{
			if (JailIntro)
			{
				StartCoroutine(JailIntroSpeech());
			}
			else if (!JailIntro)
			{
				MainCamera.GetComponent<PlayerConversations>().CanTalk = true;
			}
		}
	}

	/// <summary>
	/// Each line stays on screen for its clip length plus two seconds; for example, a 3.5 s clip
	/// gives 5.5 s.
	/// </summary>
	IEnumerator JailIntroSpeech()
	{
		DisablePlayer();
		SpeechCanvas.SetActive(true);
		SpeechWindow.SetActive(true);

		// The else branch covers every later visit before the trade.
		if (!ToldAboutKey)
		{
			AnimationSlenderTalking();
			ToldAboutKey = true;
			Player.GetComponent<AudioSource>().clip = SlenderTalkingLong[Random.Range(0, SlenderTalkingLong.Length)];
			Player.GetComponent<AudioSource>().Play();
			TextUsed.text = "Do not fear human, I am communicating to you with my mind.  If you want to escape this place, you have to help me escape too.";
			yield return new WaitForSeconds(Player.GetComponent<AudioSource>().clip.length + 2);

			Player.GetComponent<AudioSource>().clip = SlenderTalkingLong[Random.Range(0, SlenderTalkingLong.Length)];
			Player.GetComponent<AudioSource>().Play();
			TextUsed.text = "I stole the fuse from the transporter before I was locked in here, I will give it to you in exchange for the key to this cell.  Do you agree?";
			yield return new WaitForSeconds(Player.GetComponent<AudioSource>().clip.length + 2);
			// Choices are only offered once the speech has finished.
			MouseUsageEnable();
			JailedChoice();
		}
		else if (ToldAboutKey)
		{
			AnimationSlenderTalking();
			ToldAboutKey = true;
			Player.GetComponent<AudioSource>().clip = SlenderTalkingShort[Random.Range(0, SlenderTalkingShort.Length)];
			Player.GetComponent<AudioSource>().Play();
			TextUsed.text = "You return, will you help?";
			// Here there is no extra two seconds, so the choices appear as soon as the clip ends.
			yield return new WaitForSeconds(Player.GetComponent<AudioSource>().clip.length);
			MouseUsageEnable();
			JailedChoice();
		}
	}

	/// <summary>
	/// Only the top and middle choices are used; the bottom button stays disabled and empty.
	/// </summary>
	public void JailedChoice()
	{
		TextUsed.text = string.Empty;
		ButtonTop.enabled = true;
		ButtonTopImage.enabled = true;
		ButtonMiddle.enabled = true;
		ButtonMiddleImage.enabled = true;

		// GotKey is read each time the choices are built, so coming back with the key swaps the
		// top option to the handover.
		if (isInJail && GameMechanic.GetComponent<LevelExtraGameScript>().GotKey)
		{
			ChoiceTextTop.text = "-  Ok Slenderman, I have the keys...here.";
			ButtonTop.GetComponent<Button>().onClick.AddListener(JailedGetKeys);
		}
		else
		{
			ChoiceTextTop.text = "-  Alright, I will find you the key.  Don't go anywhere.";
			ButtonTop.GetComponent<Button>().onClick.AddListener(JailedChoicePositive);
		}
		ChoiceTextMiddle.text = "-  I don't think so.  I will find a way out myself.";
		ButtonMiddle.GetComponent<Button>().onClick.AddListener(JailedChoiceNegative);
	}

	public void JailedChoicePositive()
	{
		StartCoroutine(JailedAnswerPositive());
	}

	IEnumerator JailedAnswerPositive()
	{
		// Clearing the listeners first means a second click cannot start another answer while this
		// one runs.
		DisableButtons();
		MouseUsageDisable();
		Player.GetComponent<AudioSource>().clip = SlenderTalkingShort[Random.Range(0, SlenderTalkingShort.Length)];
		Player.GetComponent<AudioSource>().Play();
		TextUsed.text = "Good, return when you have the key and I will give you what you want.";
		yield return new WaitForSeconds(Player.GetComponent<AudioSource>().clip.length + 2);
		AnimationIdle();
		EnablePlayer();
		// Re-hides the speech canvas and clears the caption and choices.
		Start();
	}

	public void JailedChoiceNegative()
	{
		StartCoroutine(JailedAnswerNegative());
	}

	IEnumerator JailedAnswerNegative()
	{
		// Same teardown as the positive answer; JailIntro stays true, so the next visit offers the
		// choice again.
		DisableButtons();
		MouseUsageDisable();
		Player.GetComponent<AudioSource>().clip = SlenderTalkingShort[Random.Range(0, SlenderTalkingShort.Length)];
		Player.GetComponent<AudioSource>().Play();
		TextUsed.text = "You will find that difficult human, If you change your mind return to me.";
		yield return new WaitForSeconds(Player.GetComponent<AudioSource>().clip.length + 2);
		// EnablePlayer also crossfades to Idle, so the character returns to the same resting pose
		// either way.
		AnimationIdle();
		EnablePlayer();
		Start();
	}

	public void JailedGetKeys()
	{
		StartCoroutine(JailedGetTheKeys());
	}

	IEnumerator JailedGetTheKeys()
	{
		DisableButtons();
		MouseUsageDisable();
		Player.GetComponent<AudioSource>().clip = SlenderTalkingLong[Random.Range(0, SlenderTalkingLong.Length)];
		Player.GetComponent<AudioSource>().Play();
		TextUsed.text = "Well done, I will remember you for this.  Go now before she finds you.  See you soon.";
		yield return new WaitForSeconds(Player.GetComponent<AudioSource>().clip.length + 2);
		// The leaning coroutine runs alongside this one. EnablePlayer's Idle crossfade takes
		// effect first, and after 0.5 s leaning overrides it, followed 4 s later by the handout
		// loop.
		AnimationSlenderLeaning();
		EnablePlayer();
		Start();
		// From now on CheckSpeeches skips the speech and only re-enables talking.
		JailIntro = false;
		// Waits 1.5 s after control returns, then GiveFuse hands over the fuse.
		yield return new WaitForSeconds(1.5f);
		GameMechanic.GetComponent<LevelExtraGameScript>().GiveFuse();
	}
}
