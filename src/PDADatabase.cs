/*
 * Runs an in-game PDA overlay. The "l" key pauses the game, frees the cursor and shows the PDA
 * screen, and a second press restores play. Each public Button* method bumps a saved counter in
 * PlayerPrefs, spawns a labelled list button under ObjectScrolls and wires its click to a matching
 * *Function handler. That handler sets one private flag, writes the entry's description into
 * TextWindow and starts AccessImages, which a frame later maps the flag to a sprite in LogImages
 * and clears it. The class also exposes volume, window mode, quality, credit and main-menu
 * actions, and keeps volume and the found-item counter in PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Needs an AudioSource on the same GameObject, because Start, the option methods and AccessImages
/// all fetch it with GetComponent and play Blip through it.
/// </summary>
public class PDADatabase : MonoBehaviour 
{
	/// <summary>
	/// Awake looks this up by tag, along with MainCamera, Crosshair, TextBackground, PDAScreen,
	/// FaderCanvas and GameVolumeSlider, so inspector values for those fields are replaced at
	/// startup.
	/// </summary>
	public GameObject	Player;
	public GameObject	MainCamera;
	public GameObject	Crosshair;
	/// <summary>
	/// Short cue played through the object's AudioSource for every option action and each time an
	/// entry is opened.
	/// </summary>
	public AudioClip	Blip;

	/// <summary>
	/// True while the overlay is showing. Update reads it to decide whether the "l" key opens or
	/// closes the PDA.
	/// </summary>
	public bool			isPDAOpen = false;
	/// <summary>
	/// One-shot selection flags, one per entry. A *Function handler sets its flag to true and
	/// AccessImages sets it back to false after swapping the sprite, so between clicks they are
	/// normally all false.
	/// </summary>
	private bool		isMAYO = false;
	private bool		isBANANA = false;
	private bool		isTOILETROLL = false;
	private bool		isDIALCODE = false;
	private bool		isPOSTITCLUE2 = false;
	private bool		isPOSTITCLUE1 = false;
	private bool		isPLASMAGUNLOG = false;
	private bool		isPICTURESPOOKY = false;
	private bool		isFOLDERSLENDERMAN = false;
	private bool		isFOLDERSCP173 = false;
	private bool		isFOLDERSPOOKY = false;
	private bool		isFOLDERSPECIMEN2 = false;
	private bool		isFOLDERSPECIMEN4 = false;
	private bool		isFOLDERSPECIMEN8 = false;
	private bool		isFOLDERFNAF = false;
	private bool		isFOLDERSPARKYDRONE = false;
	private bool		isEXOTICBUTTERS = false;
	private bool		isROCKBLUE = false;
	private bool		isCANSARSI = false;
	private bool		isENCHANTMENTSPARKY = false;

	/*OPTIONS - SCREEN*/
	public GameObject	FaderCanvas;
	public GameObject 	PDAScreen;
	public GameObject 	TextBackground;
	public Text 		TextWindow;
	public Image		LogImageShown;
	/// <summary>
	/// AccessImages indexes this with fixed positions 0 to 19, so it needs at least 20 sprites in
	/// the order that method checks the flags. A shorter array throws IndexOutOfRangeException when
	/// an entry with a higher index is opened.
	/// </summary>
	public Sprite[]		LogImages;

	/// <summary>
	/// Holds only the most recently spawned list button. Each Button* method overwrites it, and
	/// Start clears it.
	/// </summary>
	public Button		ButtonHolder;
	/// <summary>
	/// Template for list entries. It must carry a Button and a child Text, because the Button*
	/// methods fetch both right after instantiating it.
	/// </summary>
	public Button		ButtonPrefab;
	public GameObject	ReferencePoint;
	/// <summary>
	/// Container that finally owns every spawned entry. Its position and rotation are the anchor
	/// that new entries are placed from.
	/// </summary>
	public GameObject	ObjectScrolls;
	/// <summary>
	/// Its value mirrors the saved "GameVolumeControl" preference, both at Start and whenever
	/// VolumeChange runs.
	/// </summary>
	public Slider		GameVolumeSlider;
	public Text			CreditText;

	/*INT*/
	public int			ButtonCount;
	public Text			TotalNumber;
	/// <summary>
	/// Always copied from ButtonCount. TotalItemsMax is fixed at 20 in Start, which equals the
	/// number of Button* entry methods in this class.
	/// </summary>
	public int			TotalItemsFound;
	public int			TotalItemsMax;
	/// <summary>
	/// When true, the "l" key is ignored, so Update can neither open nor close the PDA.
	/// </summary>
	public bool			isDisabled;

	/*AWAKE*/
	void Awake()
	{ 
		// FindWithTag returns null when no active object has the tag. The field then stays null
		// and its first use in Start or Update throws.
		TextBackground 	= GameObject.FindWithTag("TextBackground");
		// FindWithTag only finds active objects, so the PDA screen must be active in the scene
		// when Awake runs. Start hides it afterwards.
		PDAScreen 		= GameObject.FindWithTag("PDAScreen");
		FaderCanvas		= GameObject.FindWithTag("FaderCanvas");
		Player 			= GameObject.FindWithTag ("Player");
		MainCamera		= GameObject.FindWithTag ("MainCamera");
		Crosshair 		= GameObject.FindWithTag ("CrosshairDot");
		// GetComponent runs straight on the lookup result, so a missing "GameVolumeSlider" tag
		// throws here.
		GameVolumeSlider 		= GameObject.FindWithTag("GameVolumeSlider").GetComponent<Slider>();
	}

	/*START*/
	void Start () 
	{
		// GetInt returns 0 for a key that was never saved, so a fresh save starts with ButtonCount
		// at 0 and the counter reading "0/20".
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		// ButtonHolder is only a scratch reference to the newest button, so nothing depends on it
		// surviving between calls.
		ButtonHolder 			= null;

		// GetFloat returns 0 for a missing key, so with no saved volume both the listener and the
		// slider start at 0.
		AudioListener.volume 	= PlayerPrefs.GetFloat("GameVolumeControl");
		GameVolumeSlider.GetComponent<Slider>().value 	= PlayerPrefs.GetFloat("GameVolumeControl");
		// Unlike the other lookups, this one runs in Start rather than Awake. GetComponent is
		// called directly on the result, so a missing "CreditText" tag throws here.
		CreditText 				= GameObject.FindWithTag("CreditText").GetComponent<Text>();

		isPDAOpen 				= false;
		TextWindow.text 		= "Accessing...";
		TotalItemsMax 			= 20;
		TotalItemsFound 		= ButtonCount;
		// With 3 saved entries, for example, this reads "3/20".
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		// Lets Blip play even while AudioListener.pause is set during an open PDA, so clicks on
		// options and entries stay audible.
		GetComponent<AudioSource>().ignoreListenerPause 	= true;
		PDAScreen.SetActive(false);
		isDisabled				= false;


		TextWindow.GetComponent<Text>().fontSize			= 14;
	}

	/*UPDATE*/
	void Update () 
	{
		// Update keeps running when Time.timeScale is 0, so this key check still works to close
		// the PDA after opening it froze time. Both opening and closing are blocked while
		// TextBackground is active or isDisabled is true.
		if(Input.GetKeyDown("l") && !(TextBackground.activeSelf) && !(isDisabled))
		{
			if(isPDAOpen == false)
			{
				// Opening turns off the movement and look components, frees the cursor so entries
				// can be clicked, freezes time and pauses game audio. The closing branch undoes
				// each of these steps.
				FaderCanvas.SetActive(false);
				Player.GetComponent<CharacterController>().enabled						= false;
				Player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled					= false;
				Cursor.lockState						= CursorLockMode.None;
				Cursor.visible 							= true;
				isPDAOpen 								= true;
				PDAScreen.SetActive(true);
				// A timeScale of 0 halts time-scaled motion and physics, but UI clicks and the key
				// check above still run.
				Time.timeScale							= 0;
				AudioListener.pause						= true;
				Crosshair.SetActive(false);

				// Credits are re-read from the saved "TotalCredits" value on every open, so a
				// value saved while the PDA was closed shows up here.
				CreditText.text 						= "CREDITS -  " + PlayerPrefs.GetInt("TotalCredits");
			}

			else if(isPDAOpen == true)
			{
				// Restores the state from before opening: cursor locked and hidden, time scale
				// back to 1, listener unpaused, crosshair and fader shown again.
				FaderCanvas.SetActive(true);
				Player.GetComponent<CharacterController>().enabled						= true;
				Player.GetComponent<UnityStandardAssets.Characters.FirstPerson.FirstPersonController>().enabled					= true;
				Cursor.lockState						= CursorLockMode.Locked;
				Cursor.visible 							= false;
				isPDAOpen 								= false;
				PDAScreen.SetActive(false);
				Time.timeScale							= 1;
				AudioListener.pause						= false;
				Crosshair.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Re-reads "TotalCredits" into the label, so a credit value saved while the PDA is open can be
	/// shown without closing and reopening it.
	/// </summary>
	public void LaterCreditUpdating()
	{
		CreditText.text 						= "CREDITS -  " + PlayerPrefs.GetInt("TotalCredits");
	}

	/// <summary>
	/// Writes the slider value to the preference first and then reads it back, so the listener
	/// volume always equals the saved value. AudioListener.volume works on a 0 to 1 scale, so the
	/// slider range decides how much of that scale is reachable.
	/// </summary>
	public void VolumeChange()
	{
		PlayerPrefs.SetFloat("GameVolumeControl", GameVolumeSlider.GetComponent<Slider>().value);
		AudioListener.volume 	= PlayerPrefs.GetFloat("GameVolumeControl");				
	}

	/// <summary>
	/// Keeps the monitor's current width and height and changes only the fullscreen flag. The
	/// cursor is unlocked so the PDA stays clickable afterwards.
	/// </summary>
	public void FullScreen()
	{
		Resolution currentResolution = Screen.currentResolution; //Stores the current resolution into a variable

    	Screen.SetResolution(currentResolution.width, Screen.currentResolution.height, true); //Applies the current width and height with fullscreen on.
    	GetComponent<AudioSource>().PlayOneShot(Blip);
    	Cursor.lockState						= CursorLockMode.None;
	}

	/// <summary>
	/// Uses the same resolution as FullScreen but switches to windowed mode.
	/// CursorLockMode.Confined keeps the cursor inside the game window.
	/// </summary>
	public void Windowed()
	{
		Resolution currentResolution = Screen.currentResolution;

		Screen.SetResolution(currentResolution.width, Screen.currentResolution.height, false);
		GetComponent<AudioSource>().PlayOneShot(Blip);
	    Cursor.lockState						= CursorLockMode.Confined;
	}

	/// <summary>
	/// Steps QualitySettings up one level. Passing true applies costly changes such as
	/// anti-aliasing at once. At the highest level the call changes nothing, but Blip still plays.
	/// </summary>
	public void IncQual()
	{
		QualitySettings.IncreaseLevel(true);
    	GetComponent<AudioSource>().PlayOneShot(Blip);
	}

	/// <summary>
	/// Mirror of IncQual, stepping down one level. At the lowest level nothing changes, but Blip
	/// still plays.
	/// </summary>
	public void DeQual()
	{
		QualitySettings.DecreaseLevel(true);
    	GetComponent<AudioSource>().PlayOneShot(Blip);
	}

	/// <summary>
	/// Calls MinusCredits and then AddCredits on the camera's PlayerControl, in that order, before
	/// loading "MainMenu" by name. That scene must be listed in the build settings for LoadScene to
	/// find it.
	/// </summary>
	public void MainMenu()
	{	
		MainCamera.GetComponent<PlayerControl>().MinusCredits();
		MainCamera.GetComponent<PlayerControl>().AddCredits();
		GetComponent<AudioSource>().PlayOneShot(Blip);
		SceneManager.LoadScene("MainMenu");
	}

	/// <summary>
	/// Adds the "Exotic Butters" entry. Like every Button* method, it increments and saves
	/// "PDAButtons" first, so the new count sets both the found total and this button's position.
	/// </summary>
	public void ButtonExoticButters()
	{
		// Read-modify-write on the saved counter. Calls are not filtered, so calling the same
		// entry method twice lists the entry twice and counts it twice.
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		// The button is spawned at ObjectScrolls' world position and rotation before it has any
		// parent.
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		// Assigning parent keeps the world position and world scale. localScale is then forced
		// back to 1 so the entry takes its new parent's scale.
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		// Moves the button down along its own axes by 35 units per saved entry. The first entry
		// (count 1) ends 35 below the anchor and the fourth ends 140 below it. There is no upper
		// bound, so later entries keep stepping down.
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		// Passing true lets the lookup find the label Text even if that child is inactive in the
		// prefab.
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Exotic Butters";
		TotalItemsFound 		= ButtonCount;
		// If this call takes the count from 4 to 5, the label reads "5/20". Nothing caps the
		// count, so more than twenty calls show a found total above the maximum.
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		// The listener goes onto a fresh instance, so each spawned button calls its handler once
		// per click.
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonExoticButtersFunction);
		// SetParent also keeps world position by default, so the offset applied above survives the
		// move under ObjectScrolls.
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Sets the flag and then replaces the description. The text changes at once, while
	/// AccessImages swaps the sprite one frame later, here to LogImages[15].
	/// </summary>
	public void ButtonExoticButtersFunction()
	{
		isEXOTICBUTTERS = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Exotic Butters." + "\n" + "\n" + "Unbranded and only for those who love a mystery.  Just looking at it reminds you of your previous experience and turns your stomache over, however you can't help but take one of the butters with you just in case you need it." + "\n" + "\n" + "Why you should need such a thing later on you don't know but in this world anything is possible.";
	}

	/// <summary>
	/// Same spawn-and-count sequence as ButtonExoticButters, with its own label and handler.
	/// </summary>
	public void ButtonRockBlue()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Blue Rock";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonRockBlueFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[16].
	/// </summary>
	public void ButtonRockBlueFunction()
	{
		isROCKBLUE = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "A Blue Rock." + "\n" + "\n" + "Unlike all the other rocks in the area, this one stands out with is unusual colour (spelt with a 'u' in the UK) and it's slightly glowing appearance." + "\n" + "\n" + "Perhaps it contains valuable minerals or some other rare and unknown valuable elements." + "\n" + "\n" + "You name it George.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonPictureSpooky()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Warrior Spooky";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonPictureSpookyFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[7].
	/// </summary>
	public void ButtonPictureSpookyFunction()
	{
		isPICTURESPOOKY = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Warrior Spooky." + "\n" + "\n" + "Limited data on Spooky has shown she is an unstable and a highly dangerous character with a small but unknown army at her disposal." + "\n" + "\n" + "From the look of this picture, you fear things could get worse for you if you fail to contain her.";
	}


	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonCanSarsi()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Sarsi";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonCanSarsiFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[17].
	/// </summary>
	public void ButtonCanSarsiFunction()
	{
		isCANSARSI = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Can of Sarsi." + "\n" + "\n" + "FellowPlayer's favourite drink, similar to Sarsaparilla only better in every way.  Not commonly found in western society but found everywhere in Asian countries such as the Philippines, Vietnam and China." + "\n" + "\n" + "The limited supply makes this item very valuable and is a welcomed gift (ideally sugar-free if such a brand is possible)." + "\n" + "\n" + "You decide to take it because you have no idea what it is and never heard of it before...Bastard!";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonMayonnaise()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Mayonnaise";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonMayonnaiseFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[0], the first sprite.
	/// </summary>
	public void ButtonMayonnaiseFunction()
	{
		isMAYO = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Warm Mayonnaise." + "\n" + "\n" + "You are not sure how long this jar of Mayonnaise has been here but you remember a reference somewhere saying whenever a person is in trouble, they call out for Mayonnaise to help them." + "\n" + "\n" + "Just to be safe you take it along.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonBanana()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Banana";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonBananaFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[1].
	/// </summary>
	public void ButtonBananaFunction()
	{
		isBANANA = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Slightly Unripened Banana." + "\n" + "\n" + "You always prefer your Banana's slightly green and you just had to take it.  You feel you could use it for currency if you ever find yourself short on funds.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonToiletRoll()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Toilet Roll";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonToiletRollFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[2].
	/// </summary>
	public void ButtonToiletRollFunction()
	{
		isTOILETROLL = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Soft Toilet Roll." + "\n" + "\n" + "While some may think it is ok to spit, gob or snot on a public street, you have always had the common decency and intelligence to carry some tissue with you when out in public to deal with any unwanted bodily fluids." + "\n" + "\n" + "You can never have too much toilet roll.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonDialCode()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Power Codes";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonDialCodeFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[3].
	/// </summary>
	public void ButtonDialCodeFunction()
	{
		isDIALCODE = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Power Codes." + "\n" + "\n" + "These appear to be codes to the central power core of the Jumpscare Mansion.  The dials must be turned to certain positions to shut down the power and override the system." + "\n" + "\n" + "The code appears to be 5, 2, 7 and 3 but you don't know in which order.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonPostItClue1()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Starmap Clue 1";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonPostItClue1Function);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[4].
	/// </summary>
	public void ButtonPostItClue1Function()
	{
		isPOSTITCLUE1 = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Starmap Clue 1." + "\n" + "\n" + "The ship you are using as a Homebase was also from an alternate dimension similar from where all these creatures are coming from.  While the database on board has limited information, one piece of unknown Starmap code was found." + "\n" + "\n" + "It's not much to go on but there should be enough to figure out how to use it.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonPostItClue2()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Starmap Clue 2";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonPostItClue2Function);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[5].
	/// </summary>
	public void ButtonPostItClue2Function()
	{
		isPOSTITCLUE2 = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Starmap Clue 2." + "\n" + "\n" + "The second part of the map you need to travel, the markings should help figure out in which order to use these symbols but there still seems to be one missing.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonPlasmaGunLog()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Plasma Gun";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonPlasmaGunLogFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[6].
	/// </summary>
	public void ButtonPlasmaGunLogFunction()
	{
		isPLASMAGUNLOG = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Dead Plasma Gun." + "\n" + "\n" + "The ship discovered buried in the desert contained many items of technology, many still in need of repair." + "\n" + "\n" + "This Plasma Gun sadly does not work but with a bit of luck in future the limitless capabilities of ASRECorp should provide you with some very interesting pieces of technology.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonEnchantmentSparky()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Sparky Ball";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonEnchantmentSparkyFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[18].
	/// </summary>
	public void ButtonEnchantmentSparkyFunction()
	{
		isENCHANTMENTSPARKY = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Enchantment - Sparky." + "\n" + "\n" + "It would appear from what Sparky has told you that there are many others appearing in your reality and not just a few big players, some you never even heard of before are finding there way here and this device seems to be one way how they are doing it." + "\n" + "\n" + "Why she gave you her enchantment you don't know but it certainly looks nice.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSlenderman()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: Slender";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSlendermanFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[8].
	/// </summary>
	public void ButtonFolderSlendermanFunction()
	{
		isFOLDERSLENDERMAN = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  Slenderman." + "\n" + "\n" + "The only detailed document ASRECorp has on all subjects is Slenderman, known to take different forms and height between 6 to 15 feet tall leaving hand-drawn sketches of unknown meaning." + "\n" + "\n" + "Jamming signals from subject render most recording software useless, while subject has been known to be dangeous it seems to spend it's time watching in curiousity." + "\n" + "\n" + "Subject is passive and not dangerous unless provoked suggesting intelligence and could be reasoned with.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSCP173()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: SCP-173";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSCP173Function);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[9].
	/// </summary>
	public void ButtonFolderSCP173Function()
	{
		isFOLDERSCP173 = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  SCP-173." + "\n" + "\n" + "Records from the old SCP labs detail hundreds of artifacts under study, SCP-173 is constructed from concrete and rebar with traces of spray paint, most documents on all SCP subjects were destroyed when the base self-destructed due to a security breach but reports tell that SCP-173 is extremely hostile and animate." + "\n" + "\n" + "If eye contact is lost with SCP-173 it will attack by snapping the victims neck.  Any attempt to capture SCP-173 should be done with extreme caution.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSpooky()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: Spooky";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSpookyFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[10].
	/// </summary>
	public void ButtonFolderSpookyFunction()
	{
		isFOLDERSPOOKY = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  Spooky." + "\n" + "\n" + "From these documents it would appear Spooky did some experimenting of her own with various test subjects or 'Specimens', it's strange that there is a folder dedicated to herself." + "\n" + "\n" + "It details her work in GL Labs but little else.  You admire Spooky a little because she is left-handed the same as you but sometimes that doesn't always work." + "\n" + "\n" + "Details show that she is contained somewhere in the mansion along with her specimens and 'drones', whatever they are.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSpecimen2()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: Specimen 2";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSpecimen2Function);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[11].
	/// </summary>
	public void ButtonFolderSpecimen2Function()
	{
		isFOLDERSPECIMEN2 = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  Specimen 2." + "\n" + "\n" + "This creature appears as a semi-solid humanoid figure that is green in color with a bright green outline. Various bits of its body appear to be of a gel-like substance and also appears to be left-handed." + "\n" + "\n" + "Samples of this gel show micro-organisms that are designed to tear flesh apart,  If we are able to find where these samples are kept we could do some studies of our own but at this time there is no mention on where they are.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSpecimen4()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: Specimen 4";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSpecimen4Function);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[12].
	/// </summary>
	public void ButtonFolderSpecimen4Function()
	{
		isFOLDERSPECIMEN4 = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  Specimen 4." + "\n" + "\n" + "A female adolescent with long, messy, black hair and pure-white skin with razer sharp claws.  The report details she can also take on several different forms and her method of killing her victims is consumption." + "\n" + "\n" + "What's more concerning is after the victim is consumed she repeats the words 'Hush now my child, you're safe now'." + "\n" + "\n" + "No other information about this specimen is detailed.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSpecimen8()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: Specimen 8";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSpecimen8Function);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[13].
	/// </summary>
	public void ButtonFolderSpecimen8Function()
	{
		isFOLDERSPECIMEN8 = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  Specimen 8." + "\n" + "\n" + "Know also as 'Deer Lord' this creature is a floating deer-like figure wearing a long black cloak.  Constantly quoting demonic phrases it absorbs its victims into itself in an almost Grim Reaper fashion, combining parts of its victim into it's own body." + "\n" + "\n" + "No one has actually survived long enough to tell what happens during this process other than their screams for mercy and forgiveness.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderFnaF()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: FnaF";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderFnaFFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[14].
	/// </summary>
	public void ButtonFolderFnaFFunction()
	{
		isFOLDERFNAF = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Classified Document:  'FnaF'." + "\n" + "\n" + "What should have been a simple entertainment system turned into the most deadly and confusing mysteries in the world of FnaF.  Many theories have been thought of to explain these monstrosities but this testing lab seems to focus on robot-human interaction only." + "\n" + "\n" + "Since then it is now home to leftover machines or dumping of spare parts and data storage, nothing new can be learned from these animatronics.";
	}

	/// <summary>
	/// Same spawn-and-count sequence, with its own label and handler.
	/// </summary>
	public void ButtonFolderSparkyDrone()
	{
		PlayerPrefs.SetInt("PDAButtons", PlayerPrefs.GetInt("PDAButtons") + 1);
		ButtonCount 			= PlayerPrefs.GetInt("PDAButtons");
		ButtonHolder = Instantiate(ButtonPrefab, ObjectScrolls.transform.position, ObjectScrolls.transform.rotation);
		ButtonHolder.transform.parent = PDAScreen.transform; 
		ButtonHolder.GetComponent<RectTransform>().localScale = new Vector3 (1,1,1);
		ButtonHolder.transform.Translate(0, -(ButtonCount * 35), 0);
		ButtonHolder.GetComponentInChildren<Text>(true).text = "Doc: Drone";
		TotalItemsFound 		= ButtonCount;
		TotalNumber.text 		= "" + TotalItemsFound + "/" + TotalItemsMax;
		ButtonHolder.GetComponent<Button>().onClick.AddListener(ButtonFolderSparkyDroneFunction);
		ButtonHolder.transform.SetParent(ObjectScrolls.transform);
	}

	/// <summary>
	/// Its flag leads AccessImages to LogImages[19], the highest index the array must hold.
	/// </summary>
	public void ButtonFolderSparkyDroneFunction()
	{
		isFOLDERSPARKYDRONE = true;
		StartCoroutine(AccessImages());
		TextWindow.text = "Sparky Drone." + "\n" + "\n" + "The former form of Sparky, these drones appear to have been cloned and genetically modified to be part of Spooky's army.  Mindless bodies and sharp teeth with the ability to fly at high speed." + "\n" + "\n" + "If these are ever enountered it would be best to destroy them and study only contained lab specimens or the remains of what is left over." + "\n" + "\n" + "This document details hundreds of failed drone experiments.  Just how many did she make?";
	}

	/*IMAGES*/
	private IEnumerator AccessImages()
	{
		// Every *Function handler starts this coroutine. The click sound plays at once, before any
		// flag is read.
		GetComponent<AudioSource>().PlayOneShot(Blip);
		
		// yield return null resumes on the next frame regardless of Time.timeScale, so the sprite
		// still updates while the open PDA has time frozen.
		yield return (null);
	
		// Each block clears its flag and shows a fixed sprite, and the blocks all run in sequence
		// with no else. If two flags were set before a coroutine resumed, for example MAYO and
		// FOLDERSPARKYDRONE, the later block wins and LogImages[19] is shown. The first coroutine
		// clears both flags, so a second one finds none set and changes nothing.
		if (isMAYO == true)
		{
			isMAYO = false;
			// LogImageShown is already an Image, so GetComponent<Image> returns the Image on that
			// same object.
			LogImageShown.GetComponent<Image>().sprite = LogImages[0];
		}

		if (isBANANA == true)
		{
			isBANANA = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[1];
		}

		if (isTOILETROLL == true)
		{
			isTOILETROLL = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[2];
		}

		if (isDIALCODE == true)
		{
			isDIALCODE = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[3];
		}

		if (isPOSTITCLUE1 == true)
		{
			isPOSTITCLUE1 = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[4];
		}

		if (isPOSTITCLUE2 == true)
		{
			isPOSTITCLUE2 = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[5];
		}

		if (isPLASMAGUNLOG == true)
		{
			isPLASMAGUNLOG = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[6];
		}

		if (isPICTURESPOOKY == true)
		{
			isPICTURESPOOKY = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[7];
		}

		if (isFOLDERSLENDERMAN == true)
		{
			isFOLDERSLENDERMAN = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[8];
		}

		if (isFOLDERSCP173 == true)
		{
			isFOLDERSCP173 = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[9];
		}

		if (isFOLDERSPOOKY == true)
		{
			isFOLDERSPOOKY = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[10];
		}

		if (isFOLDERSPECIMEN2 == true)
		{
			isFOLDERSPECIMEN2 = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[11];
		}

		if (isFOLDERSPECIMEN4 == true)
		{
			isFOLDERSPECIMEN4 = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[12];
		}

		if (isFOLDERSPECIMEN8 == true)
		{
			isFOLDERSPECIMEN8 = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[13];
		}

		if (isFOLDERFNAF == true)
		{
			isFOLDERFNAF = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[14];
		}

		// The last five indices do not follow the field declaration order: EXOTICBUTTERS maps to
		// 15, and FOLDERSPARKYDRONE, though declared earlier, is checked last and maps to 19.
		if (isEXOTICBUTTERS == true)
		{
			isEXOTICBUTTERS = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[15];
		}

		if (isROCKBLUE == true)
		{
			isROCKBLUE = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[16];
		}

		if (isCANSARSI == true)
		{
			isCANSARSI = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[17];
		}

		if (isENCHANTMENTSPARKY == true)
		{
			isENCHANTMENTSPARKY = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[18];
		}

		// Last check in the chain, so this flag wins over every other flag set in the same frame.
		if (isFOLDERSPARKYDRONE == true)
		{
			isFOLDERSPARKYDRONE = false;
			LogImageShown.GetComponent<Image>().sprite = LogImages[19];
		}
	}
}
