/*
 * Drives the player's first-person interaction. Right click within 1.6 units picks up or throws
 * objects tagged Pickupable. Left click within 2 units collects items and credits, and routes
 * tagged objects to level scripts on the GameMechanic object, gated by the InLevel flags. Each
 * collected item sets a PlayerPrefs flag. CheckingPickedUpItems reads those flags after a scene
 * loads, removes the scene copies and re-enables their PDA entries. Messages go into
 * TextNotification and are hidden later by LogTimer, which RemoteLogTimer restarts; credits build
 * up in the TotalCredits preference.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayerControl : MonoBehaviour {

	// Gives us levels and which scene we are currently playing in.
	public bool InLevel1;
	public bool InLevel2;
	public bool InLevel3;
	public bool InLevel4;
	public bool InLevel5;
	public bool InLevel6;
	public bool InLevelExtra;
	public bool InHomeBase;

	//Variables
	private bool isThrowing;
	/// <summary>
	/// Only element 0 is used here, when a Fuse is collected in the extra level, and it must carry
	/// a ConversationSlenderman component.
	/// </summary>
	public GameObject[] PeopleToTalkTo;
	public GameObject PDACanvas;
	public GameObject TextNotWindow;
	public Text TextNotification;
	/// <summary>
	/// CreditCount sets this just before RemoteLogTimer, so the LogTimer it starts uses the shorter
	/// 3 second delay; LogTimer clears it straight away.
	/// </summary>
	private bool GotCredits = false;
	public int CreditAmount;
	/// <summary>
	/// Running sum of every credit roll this session; OnApplicationQuit subtracts it from the
	/// stored TotalCredits.
	/// </summary>
	public int TempTotalAmount;
	/// <summary>
	/// Amount AddCredits adds to TotalCredits; Start zeroes it and nothing in this class changes it
	/// afterwards.
	/// </summary>
	public int TempAddAmount;
	/// <summary>
	/// Whatever the last left click's raycast hit, kept even when no tag branch matches;
	/// CreditCount destroys it, so it must be the credit object when that method runs.
	/// </summary>
	public GameObject DetectedObject;
	/// <summary>
	/// Held object; it stays set from pickup until 0.1 seconds after a throw starts, and no new
	/// pickup happens while it is set.
	/// </summary>
	public GameObject PickedUpObject;
	public Transform ItemPlacing;
	public GameObject Player;
	public GameObject GameMechanic;
	//Audio
	public AudioClip PickupSound;
	public GameObject RandomItem;
	/// <summary>
	/// Copy of TotalCredits read once in Start; CreditCount adds to it and writes the whole value
	/// back.
	/// </summary>
	public int FullCredits;
	/// <summary>
	/// Looked up only in level 4, and only the level 4 stargate branches in Update read it.
	/// </summary>
	public GameObject StargateController;
	/// <summary>
	/// Scaled copy of the last pressed stargate button; it is destroyed before the next copy is
	/// made, so at most one is shown.
	/// </summary>
	public GameObject TempScreenShow;


	/// <summary>
	/// FindWithTag returns only active objects, so both lookups happen here, before Start hides the
	/// notification window and it can no longer be found by tag.
	/// </summary>
	void Awake () {
		PDACanvas = GameObject.FindWithTag ("PDACanvas");
		TextNotWindow = GameObject.FindWithTag ("TextBackground");

		if (InLevel4 == true) {
			StargateController = GameObject.FindWithTag ("StargateController");
		} else if (InLevel4 == false) {
			StargateController = null;
		}
	}

	// Use this for initialization
	void Start () {
		//Initialization
		Player = GameObject.FindWithTag ("Player");
		GameMechanic = GameObject.FindWithTag ("GameMechanic");

		// Requires an active object tagged ItemPlacing in the scene, because .transform is read
		// directly from the lookup result.
		ItemPlacing = GameObject.FindWithTag ("ItemPlacing").transform;
		// The window starts hidden; the text set next only shows once a notification activates the
		// window.
		TextNotWindow.SetActive (false);
		TextNotification.text = "System Standing By...";
		TempTotalAmount = 0;
		TempAddAmount = 0;
		CreditAmount = 0;
		GotCredits = false;
		isThrowing = false;
		RandomItem = null;
		DetectedObject = null;
		PickedUpObject = null;
		TempScreenShow = null;

		//Temporary Button Enablement of PDA database
		PlayerPrefs.SetInt ("PDAButtons", 0);

		//Temporary Add Credits
		CreditAmount = 0;
		// The per-scene credit amount is stored as 0 on every scene start; the persistent balance
		// lives in TotalCredits instead.
		PlayerPrefs.SetInt ("CreditAmount", CreditAmount);


		//Get amount
		FullCredits = PlayerPrefs.GetInt ("TotalCredits");

		// Restoring collected items is deferred to a coroutine so it runs after this frame's Start
		// calls.
		StartCoroutine (CheckingPickedUpItems ());
	}

	/// <summary>
	/// After 0.1 seconds, checks each saved item flag in turn. For every flag equal to 1, it finds
	/// the item's scene object by tag, destroys it so it cannot be collected twice, and calls the
	/// matching PDADatabase button method so the datalog entry is available again.
	/// </summary>
	IEnumerator CheckingPickedUpItems() {
		yield return new WaitForSeconds (0.1f);
		//Check bool if taken
		if (PlayerPrefs.GetInt ("GotBanana") == 1) {
			// Some preference keys differ from the tag searched: GotBanana maps to RandomBanana,
			// GotMayo to RandomMayo, GotToiletRoll to RandomToiletRoll and CanSarsi to SarsiCan,
			// matching the keys written in Update.
			RandomItem = GameObject.FindWithTag ("RandomBanana");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonBanana ();
		}

		if (PlayerPrefs.GetInt ("RockBlue") == 1) {
			RandomItem = GameObject.FindWithTag ("RockBlue");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonRockBlue ();
		}

		// This flag only re-enables the PDA entry; no scene object is removed.
		if (PlayerPrefs.GetInt ("EnchantmentSparky") == 1) {
			PDACanvas.GetComponent<PDADatabase> ().ButtonEnchantmentSparky ();
		}
			
		if (PlayerPrefs.GetInt ("FolderSlenderman") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderSlenderman");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSlenderman ();
		}
		if (PlayerPrefs.GetInt ("FolderSCP173") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderSCP173");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSCP173 ();
		}
		if (PlayerPrefs.GetInt ("FolderSpooky") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderSpooky");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpooky ();
		}
		if (PlayerPrefs.GetInt ("FolderSpecimen2") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderSpecimen2");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpecimen2 ();
		}
		if (PlayerPrefs.GetInt ("FolderSpecimen4") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderSpecimen4");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpecimen4 ();
		}
		if (PlayerPrefs.GetInt ("FolderSpecimen8") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderSpecimen8");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpecimen8 ();
		}
		if (PlayerPrefs.GetInt ("FolderFnaF") == 1) {
			RandomItem = GameObject.FindWithTag ("FolderFnaF");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderFnaF ();
		}
		// Like EnchantmentSparky, this only updates the PDA and removes nothing from the scene.
		if (PlayerPrefs.GetInt ("FolderSparkyDrone") == 1) {
			PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSparkyDrone ();
		}

		if (PlayerPrefs.GetInt ("ExoticButters") == 1) {
			RandomItem = GameObject.FindWithTag ("ExoticButters");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonExoticButters ();
		}

		if (PlayerPrefs.GetInt ("GotMayo") == 1) {
			RandomItem = GameObject.FindWithTag ("RandomMayo");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonMayonnaise ();
		}

		if (PlayerPrefs.GetInt ("PlasmaGunLog") == 1) {
			RandomItem = GameObject.FindWithTag ("PlasmaGunLog");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonPlasmaGunLog ();
		}
		if (PlayerPrefs.GetInt ("DialCode") == 1) {
			RandomItem = GameObject.FindWithTag ("DialCode");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonDialCode ();
		}
		if (PlayerPrefs.GetInt ("PostItClue1") == 1) {
			RandomItem = GameObject.FindWithTag ("PostItClue1");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonPostItClue1 ();
		}
		if (PlayerPrefs.GetInt ("PostItClue2") == 1) {
			RandomItem = GameObject.FindWithTag ("PostItClue2");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonPostItClue2 ();
		}
		if (PlayerPrefs.GetInt ("GotToiletRoll") == 1) {
			RandomItem = GameObject.FindWithTag ("RandomToiletRoll");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonToiletRoll ();
		}
		if (PlayerPrefs.GetInt ("PictureSpooky") == 1) {
			RandomItem = GameObject.FindWithTag ("PictureSpooky");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonPictureSpooky ();
		}
		if (PlayerPrefs.GetInt ("CanSarsi") == 1) {
			RandomItem = GameObject.FindWithTag ("SarsiCan");
			Destroy (RandomItem);
			PDACanvas.GetComponent<PDADatabase> ().ButtonCanSarsi ();
		}
	}

	/// <summary>
	/// Takes this session's credit sum back off the saved total, e.g. TotalCredits 245 with
	/// TempTotalAmount 45 becomes 200.
	/// </summary>
	public void MinusCredits() {
		PlayerPrefs.SetInt ("TotalCredits", PlayerPrefs.GetInt ("TotalCredits") - TempTotalAmount);
	}

	/// <summary>
	/// Adds TempAddAmount to the saved total, reading the current stored value rather than
	/// FullCredits.
	/// </summary>
	public void AddCredits() {
		PlayerPrefs.SetInt ("TotalCredits", PlayerPrefs.GetInt ("TotalCredits") + TempAddAmount);
	}

	/// <summary>
	/// Rolls a credit amount, removes the clicked credit object, shows the amount, and adds it to
	/// both the saved total and the session sum.
	/// </summary>
	public void CreditCount() {
		// The integer overload excludes the upper bound, so the roll is 30 to 119.
		CreditAmount = Random.Range (30, 120);

		Destroy (DetectedObject);

		TextNotification.text = "CREDITS -  " + CreditAmount;
		TextNotWindow.SetActive (true);
		GotCredits = true;

		// The roll is stored under GameCredits and read straight back, so FullCredits grows by
		// exactly the roll.
		PlayerPrefs.SetInt ("GameCredits", CreditAmount);

		//Set amount
		FullCredits = FullCredits + PlayerPrefs.GetInt ("GameCredits");
		// Example: TotalCredits 200 at Start and a roll of 45 give GameCredits 45, FullCredits
		// 245, TotalCredits 245 and TempTotalAmount 45.
		PlayerPrefs.SetInt ("TotalCredits", FullCredits);
		TempTotalAmount += CreditAmount;
		// GotCredits was just set, so this message hides after 3 seconds instead of 5.
		RemoteLogTimer ();
	}

	/// <summary>
	/// Runs after Update each frame; while isThrowing is true, it resets the released object's
	/// velocity to 3 units per second along this object's forward, so it leaves in the facing
	/// direction instead of just dropping.
	/// </summary>
	void LateUpdate() {
		if(isThrowing) {
			PickedUpObject.GetComponent<Rigidbody>().velocity = transform.forward * 3;
		}
	}

	/// <summary>
	/// Reverses every pickup setting, including the layer, and unparents the object. isThrowing
	/// then stays true for 0.1 seconds so LateUpdate can push the object, and after that the hand
	/// is cleared. With nothing held, it does nothing.
	/// </summary>
	IEnumerator ThrowingItem() {
		if (PickedUpObject != null) {
			//Enable the Collider and change Rigidbody Properties
			PickedUpObject.GetComponent<Collider> ().enabled = true;
			PickedUpObject.GetComponent<Rigidbody> ().useGravity = true;
			PickedUpObject.GetComponent<Rigidbody> ().isKinematic = false;
			PickedUpObject.layer = LayerMask.NameToLayer("Default");

			//Set Item to Null
			PickedUpObject.transform.parent = null;

			isThrowing = true;
			yield return new WaitForSeconds (0.1f);

			isThrowing = false;
			// Cleared only after the push window, so LateUpdate never sees isThrowing true with a
			// null object here.
			PickedUpObject = null;
		}
	}

	/// <summary>
	/// Example: with 45 credits gathered this session, a saved total of 245 goes back to 200 on
	/// quit.
	/// </summary>
	void OnApplicationQuit() {
		MinusCredits ();
	}

	// Update is called once per frame
	void Update () {

		//Throw
		if (Input.GetMouseButtonDown (1)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Three outcomes per right click: a hit with empty hands tries a pickup, a hit while
			// holding throws unless the hit is tagged World, and no hit within 1.6 units throws.
			if (Physics.Raycast (ray, out hit, 1.6f) && PickedUpObject == null) {
				if (hit.transform.tag == "Pickupable") {
					if (PickedUpObject == null) {
						PickedUpObject = hit.transform.gameObject;
						// Moving the held object to the Passive layer, along with the collider and
						// physics changes below, keeps it from interacting while carried.
						PickedUpObject.layer = LayerMask.NameToLayer ("Passive");
						//turn off the collider and change the rigidbody settings
						//we cant have our object getting in our own way.
						//and we dont want to be able to pick up two objects by mistake
						PickedUpObject.GetComponent<Collider> ().enabled = false;
						PickedUpObject.GetComponent<Rigidbody> ().useGravity = false;
						PickedUpObject.GetComponent<Rigidbody> ().isKinematic = true;
						//Set the parent
						PickedUpObject.transform.parent = ItemPlacing;
						//set our pickedUpObject to the same position as the ItemPlacing position
						PickedUpObject.transform.position = ItemPlacing.position;
					}
				}
			} else if (Physics.Raycast(ray, out hit, 1.6f) && PickedUpObject != null) {
				// Aiming at a World-tagged surface within reach keeps holding the object instead
				// of throwing it into the surface.
				if (hit.transform.tag != "World") {
					StartCoroutine (ThrowingItem ());
				}
			} else {
				// With nothing held, this start is harmless because ThrowingItem checks for a held
				// object first.
				StartCoroutine (ThrowingItem ());
			}
		}

		//Pickup Item
		if (Input.GetMouseButtonDown (0)) {
			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			// Reach for interaction is 2 units, longer than the 1.6 unit pickup reach.
			if (Physics.Raycast (ray, out hit, 2f)) {
				// Stored before the tag checks because several branches and CreditCount act on
				// DetectedObject rather than on hit.
				DetectedObject = hit.transform.gameObject;

				// Tags are checked with separate ifs, not else-ifs. Destroy is deferred to the end
				// of the frame, so later checks can still read hit's tag after an earlier branch
				// destroyed the object.
				if (hit.transform.tag == "Credit") {
					CreditCount ();
				}

				if (hit.transform.tag == "ExoticButters") {
					// CheckingPickedUpItems reads this same key on the next load to remove the
					// object and restore the PDA entry.
					PlayerPrefs.SetInt ("ExoticButters", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Exotic Butters - Datalog Updated.";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonExoticButters ();
				}

				if (hit.transform.tag == "RockBlue") {
					PlayerPrefs.SetInt ("RockBlue", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Blue Rock - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonRockBlue ();
				}

				if (hit.transform.tag == "RandomMayo") {
					// The saved key is GotMayo although the tag is RandomMayo; the restore
					// coroutine uses the same pair.
					PlayerPrefs.SetInt ("GotMayo", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Mayonnaise - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonMayonnaise ();
				}

				if (hit.transform.tag == "RandomBanana") {
					PlayerPrefs.SetInt ("GotBanana", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Banana - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonBanana ();
				}

				if (hit.transform.tag == "RandomToiletRoll") {
					PlayerPrefs.SetInt ("GotToiletRoll", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Toilet Roll - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonToiletRoll ();
				}
				if (hit.transform.tag == "DialCode") {
					PlayerPrefs.SetInt ("DialCode", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Power Codes - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonDialCode ();
				}
				if (hit.transform.tag == "PostItClue2") {
					PlayerPrefs.SetInt ("PostItClue2", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Starmap Clue - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonPostItClue2 ();
				}
				if (hit.transform.tag == "PlasmaGunLog") {
					PlayerPrefs.SetInt ("PlasmaGunLog", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Plasma Gun - Datalog Updated (Press ' L').";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonPlasmaGunLog ();
				}
				if (hit.transform.tag == "PictureSpooky") {
					PlayerPrefs.SetInt ("PictureSpooky", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Spooky - Datalog Updated (Press ' L').";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonPictureSpooky ();
				}
				if (hit.transform.tag == "SarsiCan") {
					PlayerPrefs.SetInt ("CanSarsi", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Sarsi - Datalog Updated (Press ' L').";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonCanSarsi ();
				}
				if (hit.transform.tag == "FolderSlenderman") {
					PlayerPrefs.SetInt ("FolderSlenderman", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder Slenderman - Datalog Updated.";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSlenderman ();
				}
				if (hit.transform.tag == "FolderSCP173") {
					PlayerPrefs.SetInt ("FolderSCP173", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder SCP-173 - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSCP173 ();
				}
				if (hit.transform.tag == "FolderSpooky") {
					PlayerPrefs.SetInt ("FolderSpooky", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder Spooky - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpooky ();
				}
				if (hit.transform.tag == "FolderSpecimen2") {
					PlayerPrefs.SetInt ("FolderSpecimen2", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder Specimen 2 - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpecimen2 ();
				}
				if (hit.transform.tag == "FolderSpecimen4") {
					PlayerPrefs.SetInt ("FolderSpecimen4", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder Specimen 4 - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpecimen4 ();
				}
				if (hit.transform.tag == "FolderSpecimen8") {
					PlayerPrefs.SetInt ("FolderSpecimen8", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder Specimen 8 - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderSpecimen8 ();
				}
				if (hit.transform.tag == "FolderFnaF") {
					PlayerPrefs.SetInt ("FolderFnaF", 1);
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					TextNotification.text = "Item Added:  Folder FnaF - Datalog Updated (Press ' L')";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
					PDACanvas.GetComponent<PDADatabase> ().ButtonFolderFnaF ();
				}
				// The suit is removed in any level, but the suit sound and conversation only run
				// in level 1.
				if (hit.transform.tag == "FellowSuit") {
					Destroy (DetectedObject);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);

					if (InLevel1 == true) {
						GameMechanic.GetComponent<AudioSource> ().PlayOneShot (GameMechanic.GetComponent<Level1GameScript> ().PutOnSuit);
						GameMechanic.GetComponent<Level1GameScript> ().BeginSuitTalk ();
					}
				}
				// Counting transports happens only in level 1; the button stays in the scene.
				if (hit.transform.tag == "TransportButton") {
					if (InLevel1 == true) {
						GameMechanic.GetComponent<AudioSource> ().PlayOneShot (GameMechanic.GetComponent<Level1GameScript> ().TransporterOldSound);
						GameMechanic.GetComponent<Level1GameScript> ().CounterTransports ();
					}
				}
				// Fuses are deactivated rather than destroyed, and no PlayerPrefs flag is set, so
				// the fuse is not remembered across loads.
				if (hit.transform.tag == "Fuse") {
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);
					DetectedObject.SetActive (false);
					if (InLevel1 == true) {
						GameMechanic.GetComponent<Level1GameScript> ().HasOldFuse = true;
					}
					if (InLevelExtra == true) {
						GameMechanic.GetComponent<LevelExtraGameScript>().HasFuse = true;
						TextNotification.text = "Item Added:  Spare Fuse.";
						// Requires PeopleToTalkTo to have an element 0 with a
						// ConversationSlenderman component.
						PeopleToTalkTo [0].GetComponent<ConversationSlenderman>().AnimationSlenderHandoutReset ();
						TextNotWindow.SetActive (true);
						RemoteLogTimer ();
					}
				}
				if (hit.transform.tag == "TeleportFuseBox") {
					// Installing the fuse activates FuseNewTrans, which makes this condition false
					// afterwards, so the final part plays only once.
					if (InLevel1 == true && GameMechanic.GetComponent<Level1GameScript> ().HasOldFuse == true && GameMechanic.GetComponent<Level1GameScript> ().FuseNewTrans.activeSelf == false) {
						GetComponent<AudioSource> ().PlayOneShot (PickupSound);
						GameMechanic.GetComponent<Level1GameScript> ().FuseNewTrans.SetActive (true);
						GameMechanic.GetComponent<Level1GameScript> ().PlayFinalPart ();
					}
					// Same one-shot guard for the extra level: once OriginalPowerCore is active,
					// further clicks do nothing.
					if (InLevelExtra == true && GameMechanic.GetComponent<LevelExtraGameScript> ().HasFuse == true && GameMechanic.GetComponent<LevelExtraGameScript>().OriginalPowerCore.activeSelf == false) {
						GetComponent<AudioSource> ().PlayOneShot (PickupSound);
						GameMechanic.GetComponent<LevelExtraGameScript> ().OriginalPowerCore.SetActive (true);
						GameMechanic.GetComponent<LevelExtraGameScript>().ActivateTrigger();
					}
				}
				// The PDA is only collected in the home base; the object is hidden and the level
				// script shows it in hand.
				if (hit.transform.tag == "PDAHandUnit" && InHomeBase == true) {
					DetectedObject.SetActive (false);

					GameMechanic.GetComponent<HomeBaseGameScript> ().ShowPDAInHand ();

					TextNotification.text = "Item Added:  PDA - Datalog Accessed";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
				}

				//SCP-173B  Key Cards for Access
				if (hit.transform.tag == "KeyCardSCP1" && InLevel2 == true) {
					// Key cards are deactivated rather than destroyed, and their state lives only
					// in the level 2 script, not in PlayerPrefs.
					DetectedObject.SetActive (false);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);
					GameMechanic.GetComponent<Level2SCP173BScript> ().GotKeyCard1 = true;

					TextNotification.text = "Item Added:  Key Card Level 1";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
				}
				if (hit.transform.tag == "KeyCardSCP2" && InLevel2 == true) {
					DetectedObject.SetActive (false);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);
					GameMechanic.GetComponent<Level2SCP173BScript> ().GotKeyCard2 = true;
					// Only the second card also starts the level script's ScpMakeAShow.
					GameMechanic.GetComponent<Level2SCP173BScript> ().ScpMakeAShow ();

					TextNotification.text = "Item Added:  Key Card Level 2";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
				}
				// No level flag gates this; any object with this tag must carry a KeyCardReader
				// component.
				if (hit.transform.tag == "KeyCardReader") {
					DetectedObject.GetComponent<KeyCardReader>().AccessSystem();
				}

				if (hit.transform.tag == "SpookyDoor" && InLevel3 == true) {
					// The door's collider is turned off first, so it cannot be clicked again while
					// the rooms fade.
					DetectedObject.GetComponent<Collider> ().enabled = false;
					DetectedObject.GetComponent<AudioSource> ().Play ();
					GameMechanic.GetComponent<Level3Spooky> ().FadingIntoRooms ();
				}
				if (hit.transform.tag == "Dial" && InLevel3 == true) {
					DetectedObject.GetComponent<RotateDials> ().RotationTime ();
					GameMechanic.GetComponent<Level3Spooky> ().PowerControl ();
				}
				// Each button press adds its digit to the entered code and shows an enlarged copy
				// of the button at the ScreenShow position.
				if (hit.transform.tag == "StargateButton" && InLevel4 == true) {
					Destroy (TempScreenShow);
					GameObject ScreenShowPos = GameObject.FindWithTag ("ScreenShow");

					// The click sound comes from the controller found in Awake, which is why these
					// branches require InLevel4.
					GetComponent<AudioSource> ().PlayOneShot (StargateController.GetComponent<StargateController> ().StargateButtonClick);

					int ButtonNum = 0;
					// With its collider off, a pressed button cannot be hit by the raycast again,
					// so each button adds its number once.
					DetectedObject.GetComponent<Collider> ().enabled = false;
					DetectedObject.GetComponent<Renderer> ().material = DetectedObject.GetComponent<StargateButton> ().StargateBlueController;
					ButtonNum = DetectedObject.GetComponent<StargateButton> ().ButtonNumber;

					string ButtonNumString = ButtonNum.ToString ();
					// The number is appended as text, e.g. buttons numbered 3 and then 12 add
					// "312" to CodeEntered.
					StargateController.GetComponent<StargateController> ().CodeEntered += ButtonNumString;

					// Instantiate copies the button in its current state, so the copy also has its
					// collider off and the blue material.
					TempScreenShow = Instantiate (DetectedObject, ScreenShowPos.transform.position, ScreenShowPos.transform.rotation);
					TempScreenShow.transform.localScale = new Vector3 (4, 4, 4);
				}
				if (hit.transform.tag == "StargateShield" && InLevel4 == true) {
					GetComponent<AudioSource> ().PlayOneShot (StargateController.GetComponent<StargateController> ().StargateButtonClick);

					// The shield and warp calls go to the StargateController on the clicked object
					// itself, not to the field.
					DetectedObject.GetComponent<StargateController> ().ActivateShield ();
				}
				if (hit.transform.tag == "StargateWarp" && InLevel4 == true) {
					GetComponent<AudioSource> ().PlayOneShot (StargateController.GetComponent<StargateController> ().StargateButtonClick);

					DetectedObject.GetComponent<StargateController> ().ActivateGate ();
				}
				if (hit.transform.tag == "FnaFLight" && InLevel5 == true) {
					DetectedObject.GetComponent<ActiveOnTrigger> ().IsSwitchedOn ();
				}
				if (hit.transform.tag == "DeskPhone" && InLevel5 == true) {
					// Clicking the phone only stops its sound; it can start again from elsewhere.
					DetectedObject.GetComponent<AudioSource> ().Stop ();
				}
				if (hit.transform.tag == "SecurityCameraLeft" && InLevel5 == true) {
					//Code to check if camera has power or not.
					GameMechanic.GetComponent<Level5FnaF> ().CheckCameraLeft ();
				}
				if (hit.transform.tag == "SecurityCameraRight" && InLevel5 == true) {
					//Code to check if camera has power or not.
					GameMechanic.GetComponent<Level5FnaF> ().CheckCameraRight ();
				}
				if (hit.transform.tag == "SecurityCameraSwitch" && InLevel5 == true) {
					//Code to choose and display the camera and play static is no power.
					GameMechanic.GetComponent<Level5FnaF> ().SecurityButtons ();
				}

				// The cell key is tracked only by the extra level script and is not saved to
				// PlayerPrefs.
				if (hit.transform.tag == "Key" && InLevelExtra == true) {
					DetectedObject.SetActive (false);
					GetComponent<AudioSource> ().PlayOneShot (PickupSound);
					GameMechanic.GetComponent<LevelExtraGameScript> ().GotKey = true;

					TextNotification.text = "Item Added:  Cell Key - 1";
					TextNotWindow.SetActive (true);
					RemoteLogTimer ();
				}
				// Each level marks itself completed before starting its exit scene, so repeated
				// clicks do not start the exit twice.
				if (hit.transform.tag == "NewTeleportButton") {
					if (InLevel1 == true && GameMechanic.GetComponent<Level1GameScript>().isCompletedLevel == false) {
						GameMechanic.GetComponent<Level1GameScript>().isCompletedLevel = true;
						GetComponent<AudioSource> ().PlayOneShot (PickupSound);
						GameMechanic.GetComponent<Level1GameScript> ().ExitGamewithSPCScene ();
					}
					if (InLevel2 == true && GameMechanic.GetComponent<Level2SCP173BScript>().isCompletedLevel == false) {
						GameMechanic.GetComponent<Level2SCP173BScript>().isCompletedLevel = true;
						GetComponent<AudioSource> ().PlayOneShot (PickupSound);
						GameMechanic.GetComponent<Level2SCP173BScript> ().ExitGamewithSCPBScene ();
					}
					if (InLevel3 == true && GameMechanic.GetComponent<Level3Spooky>().isCompletedLevel == false) {
						GameMechanic.GetComponent<Level3Spooky>().isCompletedLevel = true;
						GetComponent<AudioSource> ().PlayOneShot (PickupSound);
						GameMechanic.GetComponent<Level3Spooky> ().ExitGameWithSpookyScene ();
					}
				}
			}
		}

	}

	/// <summary>
	/// Hides the notification after 3 seconds for a credit message and 5 seconds for anything else,
	/// clearing GotCredits before waiting so the flag applies to one message only.
	/// </summary>
	IEnumerator LogTimer() {
		if (GotCredits == true) {
			GotCredits = false;

			yield return new WaitForSeconds (3);
			TextNotification.text = "";
			TextNotWindow.SetActive (false);
		
		} else {
			yield return new WaitForSeconds (5);
			TextNotification.text = "";
			TextNotWindow.SetActive (false);
		}
	}

	public void RemoteLogTimer() {
		// Stopping the previous LogTimer, and only it, leaves one hide timer running, so a newer
		// message is never hidden early by an older one.
		StopCoroutine ("LogTimer");
		// Started by name because StopCoroutine with a string only stops coroutines that were
		// started with the same string.
		StartCoroutine ("LogTimer");
	}
}
