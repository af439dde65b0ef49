/*
 * One-shot trigger volume whose boolean flags choose what happens when the player enters: it
 * disables its own collider, then calls story methods on level scripts of the GameMechanic object,
 * reveals hidden objects, or runs an audio-and-text sequence. Start looks up the player, the
 * GameMechanic and, for some flags, the object to reveal, so those tags must exist in the scene.
 * Several flags may be set at once, and each matching branch runs in order.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TriggerObjects : MonoBehaviour {

	public bool isAudioNotificaiton;
	public bool isTextNotification;
	public bool isHomeBase1;
	public bool isLevel1SendSlender;
	public bool isLevel2LockedDoor;
	public bool isLevel2SomethingWrong;
	public bool isLevel3Spooky;
	public bool isSpecimen2;
	public bool isSpecimen4;
	public bool isSpecimen8;
	public bool isLocation1;
	public bool isLocation2;
	public bool isLocation3;
	public bool isLevel4SeeGate;
	public bool isLevel4StarShow;
	public bool isLevel4Ending;
	public bool isLevel5FnaF;
	public bool isLevel6Final;
	public bool isLevel7Extra;
	public bool isWarpingTrigger;

    public GameObject Player;
    public GameObject GameMechanic;
    public GameObject ItemToShow;

    public GameObject TextBackground;
	public Text TextNotification;

	public AudioClip[] AudioInformation;

	void Start ()
    {
        Player = GameObject.FindWithTag ("Player");
        GameMechanic = GameObject.FindWithTag ("GameMechanic");
        // Re-enabled here because OnTriggerEnter switches it off on the first player hit.
        gameObject.GetComponent<Collider> ().enabled = true;

        ItemToShow = null;
        if (isLevel4StarShow)
        {
            ItemToShow = GameObject.FindWithTag ("StarSign");
            // Hidden at start and shown again when the player enters this trigger.
            ItemToShow.SetActive (false);
        }
        if (isLevel4SeeGate)
        {
            ItemToShow = GameObject.FindWithTag ("PDACanvas");
        }
	}

    void OnTriggerEnter (Collider hit)
    {
		if (hit.gameObject.tag == "Player"){
			// Disabling the collider first stops repeat firing even in branches that do not
			// destroy the object, such as audio and levels 3, 5, 6 and 7.
			gameObject.GetComponent<Collider> ().enabled = false;
			if (isAudioNotificaiton) {
				// Runs as a coroutine because the sequences wait on clip lengths; a Destroy from a
				// later branch in the same call would cut it short.
				StartCoroutine (AudioNotifications ());
			}
			if (isLevel1SendSlender) {
				GameMechanic.GetComponent<Level1GameScript> ().TransportSlender ();
				Destroy (gameObject);
			}
			// isWarpingTrigger splits home base triggers between starting mission 1 and loading
			// the next level.
			if (isHomeBase1 && isWarpingTrigger == false) {
				GameMechanic.GetComponent<HomeBaseGameScript> ().BeginMission1 ();
				Destroy (gameObject);
			}
			if (isWarpingTrigger && isHomeBase1) {
				GameMechanic.GetComponent<HomeBaseGameScript> ().LoadNewLevel ();
				Destroy (gameObject);
			}
			if (isLevel3Spooky) {
				// A specimen spawns only when its specimen flag and its matching location flag are
				// both set.
				if (isSpecimen2 && isLocation1) {
					GameMechanic.GetComponent<Level3Spooky> ().GenerateSpecimen2 ();
				}
				if (isSpecimen4 && isLocation2) {
					GameMechanic.GetComponent<Level3Spooky> ().GenerateSpecimen4 ();
				}
				if (isSpecimen8 && isLocation3) {
					GameMechanic.GetComponent<Level3Spooky> ().GenerateSpecimen8 ();
				}
			}
			if (isLevel4StarShow) {
				ItemToShow.SetActive (true);
				Destroy (gameObject);
			}
            if (isLevel6Final) {
                GameMechanic.GetComponent<Level6Final>().BringInSparky();
            }
            if (isLevel5FnaF) {
                GameMechanic.GetComponent<Level5FnaF>().HallDeath();
            }
            if (isLevel7Extra) {
                GameMechanic.GetComponent<LevelExtraGameScript>().LevelEnding();
            }
        }
    }
	IEnumerator AudioNotifications(){
		// Each audio sequence plays AudioInformation[1] then [0], waiting for each clip's length,
		// so the array needs at least two clips.
		if (isLevel2LockedDoor) {
			GetComponent<AudioSource> ().PlayOneShot (AudioInformation [1]);
			yield return new WaitForSeconds (AudioInformation [1].length);
			GetComponent<AudioSource> ().PlayOneShot (AudioInformation [0]);
			yield return new WaitForSeconds (AudioInformation [0].length);
			TextBackground.SetActive (true);
			TextNotification.text = "Objective:  Find Key Card Level 1";
			yield return new WaitForSeconds (6.0f);
			TextBackground.SetActive (false);
		}
		if (isLevel2SomethingWrong) {
			GetComponent<AudioSource>().PlayOneShot(AudioInformation[1]);
			yield return new WaitForSeconds(AudioInformation[1].length);
			GetComponent<AudioSource>().PlayOneShot(AudioInformation[0]);
			yield return new WaitForSeconds(AudioInformation[0].length);
		}
		if (isLevel4SeeGate) {
			GameMechanic.GetComponent<Level4Pyramid> ().TempDisable ();
			GetComponent<AudioSource>().PlayOneShot(AudioInformation[1]);
			yield return new WaitForSeconds(AudioInformation[1].length);
			GetComponent<AudioSource>().PlayOneShot(AudioInformation[0]);
			yield return new WaitForSeconds(AudioInformation[0].length);
			TextBackground.SetActive (true);
			TextNotification.text = "Objective:  Find the code to dial the gate.";
			yield return new WaitForSeconds (1.0f);
			GameMechanic.GetComponent<Level4Pyramid> ().ShowSCP ();
			// Stores the first clue flag in PlayerPrefs before the PDA button call for that clue.
			PlayerPrefs.SetInt		("PostItClue1", 1);
			ItemToShow.GetComponent<PDADatabase> ().ButtonPostItClue1 ();
			yield return new WaitForSeconds (2.0f);
			TextBackground.SetActive (false);
		}
		if (isLevel4Ending) {
			// Reached only when the audio flag started this coroutine, and runs without waiting.
			GameMechanic.GetComponent<Level4Pyramid> ().StartChipping ();
		}
	}
}
