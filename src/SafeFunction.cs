/*
 * Runs a keypad safe. Digit-button instances append their ButtonNumber to a shared Text display
 * when clicked within one unit of the player, and the enter-button instance compares that text
 * with CodeForSafe. A match starts OpeningSafeDoor, which turns the handle for half a second and
 * then sets isOpened, after which Update swings the door open. A mismatch empties the display.
 * Each instance keeps its own flags, so the door animation runs only on the instance that ran the
 * coroutine.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SafeFunction : MonoBehaviour {

    public GameObject Player;
    public GameObject Door;
    public GameObject Handle;

    public bool isButton;
    public bool isEnterButton;
    public bool isOpened;
    public bool isLocked;
    bool HandleOpening;

    public string CodeForSafe;
    public Text CodeWindow;
    public int ButtonNumber;
    public AudioClip CodeEntered;

	// Use this for initialization
	public void Start () {

        Player = GameObject.FindWithTag("Player");
        isOpened = false;
        isLocked = true;
        HandleOpening = false;
        CodeWindow.text = "Locked";

        if (isButton)
        {
            // Digit buttons drop these references; only the enter-button path and the door
            // animation read them.
            CodeForSafe = null;
            Door = null;
            Handle = null;
        }

        if (isEnterButton)
        {
            Door.GetComponent<Collider>().enabled = true;
        }
	}
	
	// Update is called once per frame
	public void Update ()
    {
        if (HandleOpening)
        {
            // At 300 degrees per second over the 0.5 s coroutine wait, the handle turns about 150
            // degrees.
            Handle.transform.localEulerAngles -= new Vector3(0, 0, 300 * Time.deltaTime);
        }

        if (isOpened == true && isLocked == true)
        {
            Door.transform.localEulerAngles += new Vector3(0, 95 * Time.deltaTime, 0);
            // At 95 degrees per second this takes about one second. The angle is then snapped to
            // exactly 95 to remove overshoot, and clearing isLocked ends this branch and any
            // further input.
            if (Door.transform.localEulerAngles.y >= 95)
            {
                isOpened = false;
                isLocked = false;
                Door.transform.localEulerAngles = new Vector3(0, 95, 0);
                Door.GetComponent<Collider>().enabled = true;
            }
        }
	}

    IEnumerator OpeningSafeDoor()
    {
        CodeWindow.text = "Unlocked";
        Door.GetComponent<Collider>().enabled = false;
        GetComponent<Collider>().enabled = false;
        HandleOpening = true;
        yield return new WaitForSeconds(0.5f);
        HandleOpening = false;
        isOpened = true;
        Door.GetComponent<AudioSource>().Play();
    }

    public void OnMouseDown()
    {
        if (Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 1)
        {
            if (!isOpened)
            {
                if (isLocked)
                {
                    // Once the safe reads "Unlocked", digits add nothing more.
                    if (isButton && CodeWindow.text != "Unlocked")
                    {
                        // Example with code "472": "Locked" is cleared, then presses give "4",
                        // "47" and "472" before enter is pressed.
                        if (CodeWindow.text == "Locked")
                        {
                            CodeWindow.text = string.Empty;
                        }

                        CodeWindow.text += ButtonNumber;
                        GetComponent<AudioSource>().PlayOneShot(CodeEntered);
                    }

                    if (isEnterButton)
                    {
                        if (CodeWindow.text == CodeForSafe)
                        {
                            StartCoroutine(OpeningSafeDoor());
                        }
                        else
                        {
                            CodeWindow.text = null;
                        }
                    }
                }
            }
        }

    }
}
