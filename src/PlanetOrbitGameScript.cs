/*
 * Runs one of two scripted cutscenes, chosen by the PlanetIntro and isFinalScene flags. Start
 * locks and hides the cursor, tells the FaderScreen component to fade in, then sets up cameras and
 * objects and starts a coroutine. The intro coroutine plays a voice clip, fades to black and loads
 * HomeBase. The final coroutine moves through three cameras, shows timed credit text with a logo,
 * plays a laugh and loads MainMenu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlanetOrbitGameScript : MonoBehaviour
{

	public bool PlanetIntro;
	public bool isFinalScene;

	public GameObject CameraIntro, CameraFinal1, CameraFinal2, CameraFinal3, SparkyGroup;
	public GameObject SakuranboIntro, SakuranboOrbiting;
	public GameObject FaderScreen, LoadingScreen, BlackScreen;

	public Image Logo;
	public Text BottomText;
	public AudioClip IntroTalk, EvilLaugh;

	void Start ()
	{
		Cursor.lockState = CursorLockMode.Locked;
		Cursor.visible = false;
		// The three FaderScreen flags are set together here; IntroToPlanet sets the same three
		// with FadeToClear and FadeToBlack swapped to start a fade to black.
		FaderScreen.GetComponent<FaderScreen> ().FadeToClear = true;
		FaderScreen.GetComponent<FaderScreen> ().FadeToBlack = false;
		FaderScreen.GetComponent<FaderScreen> ().isUsed = true;

		LoadingScreen.SetActive (false);
		GetComponent<AudioSource> ().volume = 0.9f;

		// The intro branch nulls most of the references the final-scene block below uses, so only
		// one of the two flags may be set; with neither set, no coroutine starts.
		if (PlanetIntro == true) {
			CameraIntro.SetActive (true); //set cirrect camera for scene
			CameraFinal1 = null;
			CameraFinal2 = null;
			CameraFinal3 = null;
			SparkyGroup = null;
			SakuranboOrbiting = null;
			BottomText = null;
			BlackScreen = null;
			Logo = null;
			StartCoroutine (IntroToPlanet ());
		} 

		// Only CameraFinal1 stays active here; FinalScene later hands the view to CameraFinal2 and
		// then CameraFinal3.
		if (isFinalScene == true) {
			CameraIntro.SetActive (false);
			CameraFinal2.SetActive (false);
			CameraFinal3.SetActive (false);
			CameraFinal1.SetActive (true);
			SparkyGroup.SetActive (false);
			SakuranboIntro.SetActive (false);
			SakuranboOrbiting.SetActive (false);
			Logo.enabled = false;
			BottomText.text = string.Empty;
			StartCoroutine (FinalScene ());
		}
	}


	IEnumerator IntroToPlanet()
	{
		BlackScreen = null;
		SakuranboIntro.SetActive (true);
		yield return new WaitForSeconds (2f);
		GetComponent<AudioSource> ().PlayOneShot (IntroTalk);
		// Waits for the clip's length minus one second, so the fade starts one second before the
		// voice ends; with the earlier 2 seconds, a 10-second clip starts the fade 11 seconds in.
		yield return new WaitForSeconds (IntroTalk.length - 1f);
		FaderScreen.GetComponent<FaderScreen> ().FadeToClear = false;
		FaderScreen.GetComponent<FaderScreen> ().FadeToBlack = true;
		FaderScreen.GetComponent<FaderScreen> ().isUsed = true;
		// The 2-second pause gives the fade time to finish before the loading screen appears and
		// HomeBase loads.
		yield return new WaitForSeconds (2f);
		LoadingScreen.SetActive (true);
		SceneManager.LoadScene ("HomeBase");
	}


	IEnumerator FinalScene()
	{
		// BlackScreen is hidden while the cameras play and shown again before the text lines
		// begin.
		BlackScreen.SetActive (false);
		SakuranboIntro.SetActive (false);
		SakuranboOrbiting.SetActive (true);
		yield return new WaitForSeconds (2f);
		GetComponent<AudioSource> ().PlayOneShot (IntroTalk);
		// This fixed 11.4-second wait, not IntroTalk.length as in the intro, sets when the view
		// cuts from CameraFinal1 to CameraFinal2.
		yield return new WaitForSeconds (11.4f);
		CameraFinal1.SetActive (false);
		CameraFinal2.SetActive (true);
		yield return new WaitForSeconds (2f);
		SparkyGroup.SetActive (true);
		yield return new WaitForSeconds (2f);
		CameraFinal2.SetActive (false);
		CameraFinal3.SetActive (true);
		yield return new WaitForSeconds (2f);
		BlackScreen.SetActive (true);
		SakuranboOrbiting.SetActive (false);
		yield return new WaitForSeconds (4f);
		// Each message follows the same steps: set the text, hold it, clear it, wait one second.
		// Messages never overlap, and the hold times range from 3 to 9 seconds.
		BottomText.text = "To Be Continued";
		yield return new WaitForSeconds (3f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "In My 7000 Creepy's";
		yield return new WaitForSeconds (3f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Developed and Created by</color>" + "\n" + "\n" + "YouTuber: BelbeVia";
		yield return new WaitForSeconds (4f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Audio and Voice Acting</color>" + "\n" + "\n" + "Sam Rivers (BelbeVia)" +"\n"+ "Jo Marsh";
		yield return new WaitForSeconds (4f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Other 3D Model Sources</color>" + "\n" + "\n" + "free3d.com" +"\n"+ "assetstore.unity.com";
		yield return new WaitForSeconds (4f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Other Audio Sources</color>" + "\n" + "\n" + "YouTube.com" +"\n"+ "freddy-fazbears-pizza.wikia.com" + "\n" + "\n" + "purple-planet.com" +"\n"+ "Act On Instinct - Frank Klepacki" + "\n" + "Star Trek Intro Theme";
		yield return new WaitForSeconds (5f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Special Thanks</color>" + "\n" + "\n" + "To all the supporters on my YouTube channel and the advise and suggestions to develop this game.";
		yield return new WaitForSeconds (9f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Special Thanks</color>" + "\n" + "\n" + "To post suggestions and ideas on the next game, please leave a message on my YouTube channel.";
		yield return new WaitForSeconds (9f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		BottomText.text = "<color=blue>Thank You for Playing</color>" + "\n" + "\n" + "\n" + "Website:  www.sylanor.example" + "\n" + "\n" + "YouTube: Belbevia";
		// The logo is shown only with this closing message and is hidden again when the message
		// clears.
		Logo.enabled = true;
		yield return new WaitForSeconds (6f);
		BottomText.text = string.Empty;
		Logo.enabled = false;
		yield return new WaitForSeconds (3f);
		BottomText.text = "Don't go to far...";
		yield return new WaitForSeconds (3f);
		BottomText.text = string.Empty;
		yield return new WaitForSeconds (1f);
		GetComponent<AudioSource> ().PlayOneShot (EvilLaugh);
		GetComponent<AudioSource> ().volume = 0.5f;
		yield return new WaitForSeconds (3f);
		// MainMenu loads 3 seconds after the laugh starts.
		SceneManager.LoadScene ("MainMenu");
	}

}
