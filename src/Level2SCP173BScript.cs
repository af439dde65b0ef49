/*
 * Runs a level's scripted sequence. On load it resets flags, freezes the player, hides the HUD and
 * fades in; when isLevel2 is set it also plays an intro and starts a burst of warp effects.
 * ScpMakeAShow plays a camera cutscene that opens the door and then turns on the NavMeshAgent, so
 * Update steers the creature toward the player every frame. ExitGamewithSCPBScene fades to black
 * and loads the next scene. Player, MainCamera and PDACanvas are found by tag in Start; the other
 * references are set on the component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

public class Level2SCP173BScript : MonoBehaviour {

	public bool isLevel2;

	public bool GotKeyCard1;
	public bool GotKeyCard2;

	public bool isCompletedLevel;

	public GameObject Player;
	public GameObject PDACanvas;

	//-------------SECTION FOR CT CAMERAS-------//
	public GameObject MainCamera;
	public GameObject ScpCamera1;
	public GameObject ScpCamera2;
	//-------------SECTION FOR SCP 173B -------//
	public GameObject SCP173BGroup;
	public GameObject SCP173B;
	//-----------SECTION FOR THE DOORS-------//
	public GameObject SCPDoor;

	//-----------------SECTION FOR SCREENS-----------------//
	public GameObject FaderScreen;
	public GameObject Loading;

	public GameObject WideScreen;

	public GameObject Crosshair;

	public GameObject TextBackground;
	public Text TextNotification;

	public GameObject[] WarpSpawnPoint;
	public GameObject WarpingPrefab;
	/// <summary>
	/// Counts the spawns in the current warp burst; it goes back to 0 after six so a later
	/// InvokeRepeating starts a fresh burst of six.
	/// </summary>
	public int WarpCounter;

	//------------SECTION FOR WHEN YOU LEAVE---------------//
	public GameObject[] ExitWarpSpawnPoint;

	//------------SECTION FOR SOUNDS------------//
	public GameObject MainMusic;
	public GameObject Ambient;

	public AudioClip IntroToLevel;
	public AudioClip SCPChase;
	public AudioClip AutoCue;

	// Use this for initialization
	void Start () {
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;

		PlayerPrefs.SetInt ("LoadLevel", 1);

		isCompletedLevel = false;

		Player = GameObject.FindWithTag ("Player");
		MainCamera = GameObject.FindWithTag ("MainCamera");

		PDACanvas = GameObject.FindWithTag ("PDACanvas");

		// WaitForSeconds runs on scaled time, so a timeScale of 0 left over here would keep every
		// coroutine delay below from finishing.
		Time.timeScale = 1;
		AudioListener.pause = false;

		FaderScreen.GetComponent<FaderScreen>().FadeToClear = true;
		FaderScreen.GetComponent<FaderScreen>().FadeToBlack = false;
		FaderScreen.GetComponent<FaderScreen>().StartingDelay ();

		WideScreen.SetActive (true);

		Crosshair.SetActive (false);

		Loading.SetActive (false);

		TextBackground.SetActive (false);
		TextNotification.text = string.Empty;

		//Reset Items & Stuff
		GotKeyCard1 = false;
		GotKeyCard2 = false;

		// Movement stays off until BeginScene turns it back on, and that only happens when
		// isLevel2 is true.
		Player.GetComponent<CharacterController>().enabled = false;
		Player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = false;

		Ambient.GetComponent<AudioSource> ().volume = 0.3f;

		SCP173BGroup.GetComponent<NavMeshAgent> ().enabled = false;
		// These two sources keep playing even while the global AudioListener is paused.
		MainMusic.GetComponent<AudioSource> ().ignoreListenerPause = true;
		Ambient.GetComponent<AudioSource> ().ignoreListenerPause = true;

		WarpCounter = 0;

		MainCamera.SetActive (true);
		ScpCamera1.SetActive (false);
		ScpCamera2.SetActive (false);

		SCPDoor.GetComponent<DoorSlideFunction>().isLocked = true;

		if (isLevel2 == true) {
			StartCoroutine (BeginScene ());
			// The first call is immediate and then one comes every 0.2 s, so six warps appear at
			// 0, 0.2, … 1.0 s before the invoke cancels itself.
			InvokeRepeating ("TeleportSpawns", 0, 0.2f);
		}

		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
	}
	
	// Update is called once per frame
	void Update () {
		// The destination is set every frame once ScpAppears enables the agent; during the intro
		// and the cutscene it stays disabled.
		if (SCP173BGroup.GetComponent<NavMeshAgent> ().isActiveAndEnabled) {
			SCP173BGroup.GetComponent<NavMeshAgent> ().destination = Player.transform.position;
		}
	}

	void TeleportSpawns()
	{
		// The two branches differ only in which spawn array they draw from, chosen by
		// isCompletedLevel.
		if (WarpCounter < 6 && isCompletedLevel == false) {
			// The integer Random.Range excludes its upper bound, so the index falls in
			// 0..Length-1; an empty array would throw here.
			GameObject WarpSP = WarpSpawnPoint [Random.Range (0, WarpSpawnPoint.Length)];
			Instantiate (WarpingPrefab, WarpSP.transform.position, WarpSP.transform.rotation);

			WarpCounter = WarpCounter + 1;

			if (WarpCounter >= 6) {
				CancelInvoke ("TeleportSpawns");
				WarpCounter = 0;
			}
		} else if (WarpCounter < 6 && isCompletedLevel == true) {
			GameObject ExitWarpSP = ExitWarpSpawnPoint [Random.Range (0, ExitWarpSpawnPoint.Length)];
			Instantiate (WarpingPrefab, ExitWarpSP.transform.position, ExitWarpSP.transform.rotation);

			WarpCounter = WarpCounter + 1;

			if (WarpCounter >= 6) {
				CancelInvoke ("TeleportSpawns");
				WarpCounter = 0;
			}
		}
	}

	IEnumerator BeginScene()
	{
		yield return new WaitForSeconds (2);

		GetComponent<AudioSource>().PlayOneShot (AutoCue);

		// Waiting the cue's full length keeps the intro clip from overlapping it.
		yield return new WaitForSeconds (AutoCue.length);

		GetComponent<AudioSource>().PlayOneShot (IntroToLevel);

		yield return new WaitForSeconds (1);

		TextNotification.text = "Abandoned SCP Bunker";

		TextBackground.SetActive (true);

		yield return new WaitForSeconds (5);

		TextBackground.SetActive (false);

		// The title appears 1 s into the intro and goes away at 6 s, so this wait ends as the clip
		// finishes. With a 20 s clip, control returns 20 s after the intro starts. A clip shorter
		// than 6 s gives a negative wait, which ends on the next frame.
		yield return new WaitForSeconds (IntroToLevel.length - 6);

		Player.GetComponent<CharacterController>().enabled = true;
		Player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled = true;

		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;

		WideScreen.SetActive (false);

		Crosshair.SetActive (true);

		yield return new WaitForSeconds (0.5f);

		TextNotification.text = "GAME SAVED";
		TextBackground.SetActive (true);

		yield return new WaitForSeconds (3);

		TextNotification.text = string.Empty;
		TextBackground.SetActive (false);

		PDACanvas.GetComponent<PDADatabase> ().LaterCreditUpdating ();
	}

	public void ScpMakeAShow()
	{
		StartCoroutine (ScpAppears ());
	}

	IEnumerator ScpAppears()
	{
		yield return new WaitForSeconds (0.2f);

		// Only the CharacterController is turned off for the cutscene; the same line at the end
		// turns it back on.
		Player.GetComponent<CharacterController>().enabled = false;
		// The door is unlocked first so that the remote open two seconds later is not refused.
		SCPDoor.GetComponent<DoorSlideFunction>().isLocked = false;

		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;

		MainCamera.SetActive (false);
		ScpCamera1.SetActive (true);

		WideScreen.SetActive (true);
		Crosshair.SetActive (false);

		yield return new WaitForSeconds (2);

		Ambient.GetComponent<AudioSource>().clip = SCPChase;
		Ambient.GetComponent<AudioSource>().Play();
		Ambient.GetComponent<AudioSource>().volume = 1;

		SCPDoor.GetComponent<DoorSlideFunction>().DoorFunctionRemoteAccess();

		TextBackground.SetActive (false);
		TextNotification.text = string.Empty;

		yield return new WaitForSeconds (4);

		ScpCamera1.SetActive (false);
		ScpCamera2.SetActive (true);

		yield return new WaitForSeconds (1);

		// The rotation is zeroed for the FirstAppear animation and set to 90° on Y when the chase
		// starts. The whole cutscene lasts 0.2 + 2 + 4 + 1 + 7 = 14.2 s.
		SCP173B.transform.eulerAngles = new Vector3 (0, 0, 0);
		SCP173B.GetComponent<Animation>().Play("FirstAppear");

		yield return new WaitForSeconds (7);

		ScpCamera2.SetActive (false);
		MainCamera.SetActive (true);

		WideScreen.SetActive (false);
		Crosshair.SetActive (true);
		Player.GetComponent<CharacterController>().enabled = true;

		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;
		SCP173B.transform.eulerAngles = new Vector3 (0, 90, 0);
		// Once the agent is enabled, Update starts setting its destination to the player every
		// frame.
		SCP173BGroup.GetComponent<NavMeshAgent> ().enabled = true;
		SCP173B.GetComponent<Animation>().CrossFade("Running");
	}

	public void ExitGamewithSCPBScene()
	{
		StartCoroutine (EndingTheLevel ());
	}

	IEnumerator EndingTheLevel()
	{
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;

		Player.GetComponent<CharacterController>().enabled = false;

		yield return new WaitForSeconds (0.1f);

		// A new burst of six warps starts here, drawn from the exit points only if
		// isCompletedLevel was set to true elsewhere.
		InvokeRepeating ("TeleportSpawns", 0, 0.2f);

		FaderScreen.GetComponent<FaderScreen>().FadeToClear = false;
		FaderScreen.GetComponent<FaderScreen>().FadeToBlack = true;
		FaderScreen.GetComponent<FaderScreen>().StartingDelay ();

		yield return new WaitForSeconds (2);

		// The PDA is turned back on just before the scene change, after the two-second fade to
		// black.
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;

		Loading.SetActive (true);

		SceneManager.LoadScene ("Level4Pyramid");
	}
}
