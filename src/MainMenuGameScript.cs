/*
 * Runs a main menu. Start resets the cursor, time scale and audio pause, and hides the three
 * overlay objects. Public button handlers, wired from UI events, then load scenes, toggle
 * overlays, open pages or quit. isWhyOn mirrors whether WhyReason is shown, so every handler that
 * changes the panel also sets the flag. Handlers that play a click need an AudioSource on the same
 * GameObject.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuGameScript : MonoBehaviour 
{

	public GameObject LoadingScene;
	public GameObject WhyReason;
	public GameObject AreYouSure;

	public bool isWhyOn;

	public AudioClip ButtonClick;
	
	void Start () 
	{

		Cursor.lockState = CursorLockMode.None;
		Cursor.visible = true;

		Time.timeScale = 1;
		AudioListener.pause = false;

		LoadingScene.SetActive (false);
		WhyReason.SetActive (false);
		AreYouSure.SetActive (false);

		isWhyOn = false;

		// A missing key reads as 0, so a first run, or a saved or current volume of 0.03 or less,
		// resets both values to full volume.
		if (PlayerPrefs.GetFloat ("GameVolumeControl") <= 0.03f || AudioListener.volume <= 0.03f) {
			
			PlayerPrefs.SetFloat("GameVolumeControl", 1.0f);
			AudioListener.volume = 1.0f;

		}
		
	}

	//MainMenu
	public void ButtonStart()
	{
		GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		LoadingScene.SetActive (true);
		SceneManager.LoadScene ("LevelFinal");
	}

	/// <summary>
	/// Hovering Start swaps the WhyReason panel for the AreYouSure prompt. It clears isWhyOn so the
	/// next ButtonWhy opens the panel again.
	/// </summary>
	public void ButtonStartHover()
	{
		isWhyOn = false;
		WhyReason.SetActive (false);
		AreYouSure.SetActive (true);
	}

	public void ButtonStartExit()
	{
		AreYouSure.SetActive (false);
	}

	public void ButtonLoad()
	{
		isWhyOn = false;
		WhyReason.SetActive (false);

		// LoadLevel values 1 to 7 each pick one scene. A missing key reads as 0, and 0 or any
		// other value does nothing, not even the click.
		if (PlayerPrefs.GetInt("LoadLevel") == 1)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("Level2SCP173B");
		}
		
		if (PlayerPrefs.GetInt("LoadLevel") == 2)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("Level4Pyramid");
		}

		if (PlayerPrefs.GetInt("LoadLevel") == 3)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("Level3SpookyMansion");
		}

		if (PlayerPrefs.GetInt("LoadLevel") == 4)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("Level5FnaF");
		}

		if (PlayerPrefs.GetInt("LoadLevel") == 5)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("LevelFinal");
		}

		if (PlayerPrefs.GetInt("LoadLevel") == 6)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("Level6Prison");
		}

		if (PlayerPrefs.GetInt("LoadLevel") == 7)
		{
			GetComponent<AudioSource>().PlayOneShot(ButtonClick);
			LoadingScene.SetActive (true);	
			SceneManager.LoadScene ("HomeBase");
		}

	}

	public void ButtonWhy()
	{
		GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		// Flips the flag and the panel together; false becomes true and shows WhyReason.
		if (isWhyOn == false) {

			isWhyOn = true;
			WhyReason.SetActive (true);
			
		}else if(isWhyOn == true)
		{
			isWhyOn = false;
			WhyReason.SetActive (false);
			
		}
	}

	public void ButtonYoutube()
	{
		Application.OpenURL("https://www.youtube.com/channel/CHANNEL_ID");
	}

	public void ButtonWebsite()
	{
		Application.OpenURL("http://www.studio.example/");
	}

	public void ButtonQuit()
	{
		GetComponent<AudioSource>().PlayOneShot(ButtonClick);
		Application.Quit();
	}
	
}
