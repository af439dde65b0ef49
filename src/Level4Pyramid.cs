/*
 * Runs one level as a series of timed cutscenes that pass the view between a main camera and
 * several cutscene cameras while switching the player's movement, the crosshair, the widescreen
 * bars and the PDA on and off. Start puts the scene into a locked state that fades in from black,
 * scatters sand cubes, and, when isLevel4 is set, runs the intro and a short burst of warp spawns.
 * Other objects start the later cutscenes through TempDisable, ShowSCP, CrushingScene and
 * StartChipping, and each one runs a coroutine of fixed waits. Update steers the creature toward
 * the gate only while its agent is enabled, and the chipping cutscene ends by loading another
 * scene.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;
using System.Collections;

public class Level4Pyramid : MonoBehaviour 
{
	public bool isLevel4;
	public GameObject Player;
	public GameObject Gate;
	public GameObject Hammer;
	public GameObject UFOShado;
	public GameObject PDACanvas;
	public GameObject MainCamera;
	public GameObject ScpCamera1;
	public GameObject ScpCamera2;
	public GameObject ScpCamera3;
	public GameObject BigRockCamera;
	public GameObject CameraBehindSCP;
	public GameObject CameraRockSmash;
	public GameObject FinalCamera;
	public GameObject OrbitCamera;
	public GameObject FaderScreen;
	public GameObject Loading;
	public GameObject Widescreen;
	public GameObject Crosshair;
	public GameObject TextBackground;
	public Text TextNotification;
	public GameObject MainMusic;
	public GameObject Ambient;
	public GameObject SCP173B;
	public GameObject SCP173BBody;
	public GameObject BigRock;
	public GameObject BigRockGround;
	public GameObject SCPUnderRock;
	public GameObject SCPUnderRockBody;
	public GameObject SCPHand;
	public GameObject SCPLookupGroup;
	public GameObject SCPLookUpAlt;
	public GameObject[] CubeGenerator;
	public GameObject SandCubePrefab;
	public GameObject StargateController;
	public GameObject PostItClue;
	public GameObject[] WarpSpawnPoint;
	public GameObject WarpingPrefab;
	/// <summary>
	/// Counts the warping objects spawned in the current burst. TeleportSpawns stops at 6 and then
	/// resets it to 0.
	/// </summary>
	public int WarpCounter;
	public AudioClip GameIntro;
	public AudioClip AutoCue;
	public AudioClip SCPScream;
	public AudioClip WarpSound;
	public AudioClip WellDone;
	public AudioClip SCPChase;
	public AudioClip WhistleDown;

	void Start () 
	{
		Cursor.lockState = CursorLockMode.Locked;
		//Hiding the cursor
		Cursor.visible = false;
		//Setting up data incase game is saved
		PlayerPrefs.SetInt ("LoadLevel",2);
		// Setting up reference to others
		CubeGenerator = GameObject.FindGameObjectsWithTag ("CubeGenerator");
		// The agent is switched off before the creature is deactivated, so Update sends it nowhere
		// until ShowCrushingScene turns the agent back on.
		SCP173B.GetComponent<NavMeshAgent>().enabled = false;
		//Beginning Scene is a widescreen version
		Widescreen.SetActive (true);
		Crosshair.SetActive (false);
		//Setting up Main GameObject localization
		Player = GameObject.FindWithTag ("Player");
		// These tag lookups replace whatever the inspector assigned to Player, MainCamera and
		// PDACanvas, so the scene must hold objects with these tags.
		MainCamera = GameObject.FindWithTag ("MainCamera");
		PDACanvas = GameObject.FindWithTag ("PDACanvas");
		//Disabling of Character Controller
		Player.GetComponent<CharacterController> ().enabled = false;
		Player.GetComponent<FirstPersonController> ().enabled = false;
		//Ensures the scene functions properly
		Time.timeScale = 1.0f;
		// Time scale and listener pause are global and persist across scene loads, so they are
		// reset here in case the previous scene left the game paused.
		AudioListener.pause = false;
		//Fade out the Fader Screen
		FaderScreen.GetComponent<FaderScreen> ().FadeToClear = true;
		FaderScreen.GetComponent<FaderScreen> ().FadeToBlack = false;
		// With FadeToClear set before StartingDelay, the fader goes from black to clear.
		// EndingSceneChipping sets the opposite flags to fade to black.
		FaderScreen.GetComponent<FaderScreen> ().StartingDelay ();
		//Disabling of inactive in the beginning
		Loading.SetActive (false);
		TextBackground.SetActive (false);
		TextNotification.text = "";
		// ignoreListenerPause keeps music and ambient audible even if AudioListener.pause is set
		// later.
		MainMusic.GetComponent<AudioSource> ().ignoreListenerPause = true;
		Ambient.GetComponent<AudioSource> ().ignoreListenerPause = true;
		SCP173B.SetActive (false);
		SCPUnderRock.SetActive (false);
		SCPLookupGroup.SetActive (false);
		SCPLookUpAlt.SetActive (false);
		//Disabling of Active cameras in the beginning of the level
		MainCamera.SetActive (true);
		ScpCamera1.SetActive (false);
		ScpCamera2.SetActive (false);
		ScpCamera3.SetActive (false);
		BigRockCamera.SetActive (false);
		CameraBehindSCP.SetActive (false);
		CameraRockSmash.SetActive (false);
		FinalCamera.SetActive (false);
		OrbitCamera.SetActive (false);
		//Disabling of ground impact object
		BigRockGround.SetActive (false);
		//Shows the shadow stretch after the first cutscene
		UFOShado.SetActive (false);
		BigRock.SetActive (true);
		// Kinematic holds the boulder in place until CrashingSCP clears the flag and lets physics
		// drop it.
		BigRock.GetComponent<Rigidbody> ().isKinematic = true;
		// Resets the saved clue flag to 0 each time the level starts.
		PlayerPrefs.SetInt ("PostItClue1", 0);
		WarpCounter = 0;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
		if (isLevel4 == true) 
		{
			// BeginScene runs only when isLevel4 is set. Otherwise the player stays locked behind
			// the widescreen bars until some cutscene gives control back.
			StartCoroutine (BeginScene ());
			// Calls TeleportSpawns at once and then every 0.2 s. It cancels itself after the sixth
			// spawn, so the burst spans 0 to 1.0 s.
			InvokeRepeating ("TeleportSpawns", 0f, 0.2f);
		}
		//Generate the cubes
		foreach (GameObject cubes in CubeGenerator) 
		{
			GameObject cubesClones2 = Instantiate (SandCubePrefab, cubes.transform.position, cubes.transform.rotation);
			// Integer Random.Range excludes its upper bound, so each angle falls between 20 and
			// 299 degrees and each scale axis is 3, 4 or 5.
			cubesClones2.transform.eulerAngles = new Vector3 (Random.Range (20, 300), Random.Range (20, 300), Random.Range (20, 300));
			cubesClones2.transform.localScale = new Vector3 (Random.Range (3, 6), Random.Range (3, 6), Random.Range (3, 6));
		}
	}

	void Update () 
	{
		// The destination is set every frame once ShowCrushingScene enables the agent, until the
		// creature is turned off.
		if (SCP173B.GetComponent<NavMeshAgent> ().isActiveAndEnabled)
		{
			// isActiveAndEnabled is false while SCP173B is inactive, so steering stops as soon as
			// ShowCrushingScene deactivates the creature.
			SCP173B.GetComponent<NavMeshAgent> ().destination = Gate.transform.position;
		}
	}
	//Temporarily hands the view to the orbit camera and locks the player
	public void TempDisable()
	{
		StartCoroutine (TempDisablePlayer ());
	}

	IEnumerator TempDisablePlayer ()
	{
		// Holds the orbit view, with movement and the PDA locked, for 19 s and then gives control
		// back.
		MainCamera.SetActive (false);
		OrbitCamera.SetActive (true);
		Widescreen.SetActive (true);
		Crosshair.SetActive (false);
		Player.GetComponent<CharacterController> ().enabled = false;
		Player.GetComponent<FirstPersonController> ().enabled = false;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
		yield return new WaitForSeconds (19f);
		MainCamera.SetActive (true);
		OrbitCamera.SetActive (false);
		Widescreen.SetActive (false);
		Crosshair.SetActive (true);
		Player.GetComponent<CharacterController> ().enabled = true;
		Player.GetComponent<FirstPersonController> ().enabled = true;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;
	}
	//Beginning of the level
	IEnumerator BeginScene ()
	{
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
		// Three seconds pass in total before the title appears.
		yield return new WaitForSeconds (2f);
		yield return new WaitForSeconds (1f);
		TextNotification.text = "Path of the Gods";
		TextBackground.SetActive (true);
		Ambient.GetComponent<AudioSource> ().PlayOneShot (AutoCue);
		// Waiting for the clip's length keeps GameIntro from overlapping AutoCue on the same
		// source.
		yield return new WaitForSeconds (AutoCue.length);
		Ambient.GetComponent<AudioSource> ().PlayOneShot (GameIntro);
		yield return new WaitForSeconds (5f);
		TextBackground.SetActive (false);
		Player.GetComponent<CharacterController> ().enabled = true;
		Player.GetComponent<FirstPersonController> ().enabled = true;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;
		Widescreen.SetActive (false);
		Crosshair.SetActive (true);
		//Updating the scores for the score PDA
		PDACanvas.GetComponent<PDADatabase> ().LaterCreditUpdating ();
		yield return new WaitForSeconds (0.5f);
		TextNotification.text = "GAME SAVED";
		TextBackground.SetActive (true);
		yield return new WaitForSeconds (3f);
		TextNotification.text = "";
		TextBackground.SetActive (false);
	}
	//Spawning of warping objects at random spawn points
	void TeleportSpawns()
	{
		if (WarpCounter < 6)
		{
			// Integer Random.Range with the array length gives an index from 0 to Length-1, and
			// the same point can be picked more than once in a burst.
			GameObject WarpSpawn = WarpSpawnPoint[Random.Range(0, WarpSpawnPoint.Length)];
			Instantiate(WarpingPrefab, WarpSpawn.transform.position, WarpSpawn.transform.rotation);
			WarpCounter++;
			if (WarpCounter >= 6)
			{
				CancelInvoke ("TeleportSpawns");
				// Resetting to 0 lets a later repeating call spawn a fresh burst of 6.
				WarpCounter = 0;
			}
		}
	}
	//Another part of the level where there is a cutscene
	public void ShowSCP ()
	{
		StartCoroutine (CrashingSCP ());
	}
	//Scene where SCP occurs
	IEnumerator CrashingSCP ()
	{
		// The cutscene lasts about 20.5 s (1 + 1 + 2.3 + 3.2 + 0.3 + 0.2 + 3.5 + 4 + 5). Each
		// camera switch turns the other cameras off, so only one camera renders at a time.
		Widescreen.SetActive (true);
		Crosshair.SetActive (false);
		Player.GetComponent<CharacterController> ().enabled = false;
		Player.GetComponent<FirstPersonController> ().enabled = false;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
		BigRockCamera.SetActive (false);
		MainCamera.SetActive (false);
		ScpCamera2.SetActive (false);
		ScpCamera3.SetActive (false);
		ScpCamera1.SetActive (true);
		yield return new WaitForSeconds (1f);
		Ambient.GetComponent<AudioSource> ().PlayOneShot (WarpSound);
		// Raises the pitch of everything played through the ambient source, including the scream
		// below. It is set back to 1 before the boulder falls.
		Ambient.GetComponent<AudioSource> ().pitch = 1.1f;
		yield return new WaitForSeconds (1f);
		TextNotification.text = "";
		TextBackground.SetActive (false);
		Ambient.GetComponent<AudioSource> ().PlayOneShot (SCPScream);
		yield return new WaitForSeconds (2.3f);
		// The creature appears 2.3 s after the scream starts, and its FloorSmash animation plays
		// at five times normal speed.
		SCP173B.SetActive (true);
		//Playing of SCP-173C scream animation
		SCP173BBody.GetComponent<Animation> ().Play ("FloorSmash");
		SCP173BBody.GetComponent<Animation> () ["FloorSmash"].speed = 5f;
		// Starts a 1.3 s shake. The component is disabled 3.2 s later and stays disabled
		// afterwards.
		ScpCamera1.GetComponent<CameraShake> ().shakeDuration = 1.3f;
		yield return new WaitForSeconds (3.2f);
		ScpCamera1.GetComponent<CameraShake> ().enabled = false;
		yield return new WaitForSeconds (0.3f);
		BigRockCamera.SetActive (false);
		MainCamera.SetActive (false);
		ScpCamera1.SetActive (false);
		ScpCamera3.SetActive (false);
		ScpCamera2.SetActive (true);
		yield return new WaitForSeconds (0.2f);
		// Swaps the moving creature for the look-up group, so the shock animation plays on
		// separate objects.
		SCP173B.SetActive (false);
		//SCP-173C looks up in shock
		SCPLookupGroup.SetActive (true);
		SCPLookUpAlt.SetActive (true);
		SCPLookUpAlt.GetComponent<Animation> ().Play ("ShockLook");
		SCPLookUpAlt.GetComponent<Animation> () ["ShockLook"].speed = 1.2f;
		UFOShado.SetActive (true);
		yield return new WaitForSeconds (3.5f);
		MainCamera.SetActive (false);
		ScpCamera1.SetActive (false);
		ScpCamera3.SetActive (true);
		ScpCamera2.SetActive (false);
		BigRockCamera.SetActive (false);
		yield return new WaitForSeconds (4f);
		//Switches back to normal
		Ambient.GetComponent<AudioSource> ().pitch = 1f;
		SCP173B.SetActive (false);
		SCPLookupGroup.SetActive (false);
		SCPLookUpAlt.SetActive (false);
		//Activate the scene where boulder falls
		BigRockCamera.SetActive (true);
		MainCamera.SetActive (false);
		ScpCamera1.SetActive (false);
		ScpCamera3.SetActive (false);
		ScpCamera2.SetActive (false);
		// Clearing kinematic lets physics drop the boulder. The boulder camera stays on it for 5 s
		// before the boulder is deactivated.
		BigRock.GetComponent<Rigidbody> ().isKinematic = false;
		yield return new WaitForSeconds (5f);
		BigRockCamera.SetActive (false);
		MainCamera.SetActive (true);
		ScpCamera1.SetActive (false);
		ScpCamera3.SetActive (false);
		ScpCamera2.SetActive (false);
		//Disable the boulder (NOTE: Used to fix Unity issues)
		BigRock.SetActive (false);
		Player.GetComponent<CharacterController> ().enabled = true;
		Player.GetComponent<FirstPersonController> ().enabled = true;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;
		Widescreen.SetActive (false);
		Crosshair.SetActive (true);
	}
	//Ending scene, SCP-173C crush boulder to free you
	public void CrushingScene ()
	{
		StartCoroutine (ShowCrushingScene ());
	}
	//Cutscene of the ending where you are trapped
	IEnumerator ShowCrushingScene ()
	{
		//Hearing of SCP Audio Clips
		yield return new WaitForSeconds (0.5f);
		Ambient.GetComponent<AudioSource> ().PlayOneShot (AutoCue);
		yield return new WaitForSeconds (AutoCue.length);
		Ambient.GetComponent<AudioSource> ().PlayOneShot (WellDone);
		// Waits 2 s beyond the clip, so the line finishes before the view changes.
		yield return new WaitForSeconds (WellDone.length+2f);
		MainCamera.SetActive (false);
		CameraBehindSCP.SetActive (true);
		CameraRockSmash.SetActive (false);
		Widescreen.SetActive (true);
		Crosshair.SetActive (false);
		Player.GetComponent<CharacterController> ().enabled = false;
		Player.GetComponent<FirstPersonController> ().enabled = false;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
		//Showing of SCP-173C
		SCP173B.SetActive (true);
		// Places the creature at a fixed spot before it is shown.
		SCP173B.transform.position = new Vector3 (0f,53f,73f);
		yield return new WaitForSeconds (1f);
		SCP173BBody.GetComponent<Animation> ().Play ("ShockLook");
		Ambient.GetComponent<AudioSource> ().PlayOneShot (SCPChase);
		yield return new WaitForSeconds (4f);
		// Enabling the agent makes Update send it toward the gate every frame from now on.
		SCP173B.GetComponent<NavMeshAgent>().enabled = true;
		SCP173BBody.GetComponent<Animation> ().Play ("Running");
		CameraBehindSCP.SetActive (false);
		CameraRockSmash.SetActive (true);
		Ambient.GetComponent<AudioSource>().PlayOneShot(WhistleDown);
		yield return new WaitForSeconds (3f);
		BigRockGround.SetActive (true);
		CameraRockSmash.GetComponent<CameraShake> ().shakeDuration = 1f;
		// Stop cuts every clip playing on the ambient source, including the chase and whistle
		// one-shots.
		Ambient.GetComponent<AudioSource> ().Stop ();
		// Deactivating the creature also ends the steering in Update.
		SCP173B.SetActive (false);
		yield return new WaitForSeconds (4f);
		// The player is moved while the CharacterController is still disabled, so the new position
		// sticks.
		Player.transform.position = new Vector3 (2f,53f,55f);
		CameraBehindSCP.SetActive (false);
		CameraRockSmash.SetActive (false);
		MainCamera.SetActive (true);
		Widescreen.SetActive (false);
		Crosshair.SetActive (true);
		Player.GetComponent<CharacterController> ().enabled = true;
		Player.GetComponent<FirstPersonController> ().enabled = true;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;
	}
	//Chipping of the boulder animation
	public void StartChipping ()
	{
		StartCoroutine (EndingSceneChipping ());
	}

	/// <summary>
	/// Runs about 18 s (1 + 6 + 1 + 7 + 3) and ends by loading Level3SpookyMansion, so it never
	/// turns player movement back on.
	/// </summary>
	IEnumerator EndingSceneChipping ()
	{
		Player.GetComponent<CharacterController> ().enabled = false;
		Player.GetComponent<FirstPersonController> ().enabled = false;
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = true;
		Widescreen.SetActive (true);
		Crosshair.SetActive (false);
		MainCamera.SetActive (false);
		FinalCamera.SetActive (true);
		SCPUnderRock.SetActive (true);
		yield return new WaitForSeconds (1f);
		//Finding pick animation when SCP-173B found a way to get out of the chipped boulder
		SCPUnderRockBody.GetComponent<Animation> ().CrossFade ("FindPick");
		// CrossFade blends from the current clip. The speed setting makes FindPick play at 1.5
		// times normal speed.
		SCPUnderRockBody.GetComponent<Animation> () ["FindPick"].speed = 1.5f;
		yield return new WaitForSeconds (6f);
		// Parenting the hammer to the hand makes it follow the hand's animation from here on.
		Hammer.transform.parent = SCPHand.transform;
		yield return new WaitForSeconds (1f);
		//Chipping Animation
		SCPUnderRockBody.GetComponent<Animation> ().CrossFade ("Chipping");
		SCPUnderRockBody.GetComponent<Animation> () ["Chipping"].speed = 2f;
		yield return new WaitForSeconds (7f);
		FaderScreen.GetComponent<FaderScreen> ().FadeToClear = false;
		FaderScreen.GetComponent<FaderScreen> ().FadeToBlack = true;
		// Starts the fade to black, and the 3 s wait below gives it time to run before the load.
		FaderScreen.GetComponent<FaderScreen> ().StartingDelay ();
		yield return new WaitForSeconds (3f);
		// Turns the PDA back on before leaving, since it was disabled at the start of this
		// cutscene.
		PDACanvas.GetComponent<PDADatabase> ().isDisabled = false;
		Loading.SetActive (true);
		// LoadScene replaces this scene, so any coroutine or repeating call still running on this
		// component ends with it.
		SceneManager.LoadScene ("Level3SpookyMansion");
	}
}
