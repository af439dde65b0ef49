/*
 * Opens or closes RelatedDoor when the player clicks within 2 units, or, on isSCPLevel levels,
 * when the object tagged "SCP173B" comes within 1.5 units, checked twice a second. Both routes run
 * one coroutine, which disables the button's collider, plays the press sound, tells the vertical
 * or regular door script to move and play sounds, and re-enables the collider after a wait.
 * isOpened is tracked only for isFreddyDoor buttons, which start open and flip on every press.
 */
using System.Collections;
using UnityEngine;

public class ButtonOperation : MonoBehaviour
{
    public GameObject Player;
    public GameObject SCP173B;
    public GameObject RelatedDoor;
    public AudioClip DoorButtonSoundOn;
    public AudioClip DoorButtonSoundOff;
    public bool canUseButton;
    public bool isVerticalDoor;
    public bool isOpened;
    public bool isFreddyDoor;
    public bool isSCPLevel;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindWithTag("Player");
        canUseButton = true;
        if (isSCPLevel)
        {
            SCP173B = GameObject.FindWithTag("SCP173B");
            InvokeRepeating("CheckSCPPosition", 1f, 0.5f);
        }
        else if(!isSCPLevel)
        {
            SCP173B = null;
        }
        if (isFreddyDoor)
        {
            isOpened = true;
        }
    }

    public void CheckSCPPosition()
    {
        // Like a click, this waits for the collider that a press turns off until the door is done.
        if(GetComponent<Collider>().enabled && Vector3.Distance(SCP173B.transform.position, this.gameObject.transform.position) <= 1.5f)
        {
            StartCoroutine(ButtonFunctioning());
        }
    }

    private void OnMouseDown()
    {
        if (canUseButton)
        {
            // A click from farther than 2 units does nothing and plays no sound.
            if (Vector3.Distance(Player.transform.position, this.gameObject.transform.position) <= 2.0f && canUseButton == true)
            {
                StartCoroutine(ButtonFunctioning());
            }
        }
        else if (canUseButton == false)
        {
            // With canUseButton false, a click only plays the refusal sound.
            GetComponent<AudioSource>().PlayOneShot(DoorButtonSoundOff);
        }
    }

    IEnumerator ButtonFunctioning()
    {
        if(isFreddyDoor)
        {
            if(isOpened)
            {
                isOpened = false;
            }
            else if(!isOpened)
            {
                isOpened = true;
            }
        }
        // A disabled collider receives no mouse clicks and fails the proximity check, so presses
        // cannot overlap while the door moves.
        GetComponent<Collider>().enabled = false;
        GetComponent<AudioSource>().PlayOneShot(DoorButtonSoundOn);
        yield return new WaitForSeconds(0.1f);
        if(isVerticalDoor)
        {
            RelatedDoor.GetComponent<DoorOpeningVertical>().CanMove = true;
            RelatedDoor.GetComponent<DoorOpeningVertical>().PlayingSounds();
            // The vertical door waits 1 second and the regular door 2, so the total lockout is 1.1
            // or 2.1 seconds.
            yield return new WaitForSeconds(1f);
            GetComponent<Collider>().enabled = true;
        }
        else if(!isVerticalDoor)
        {
            RelatedDoor.GetComponent<DoorOpening>().CanMove = true;
            RelatedDoor.GetComponent<DoorOpening>().PlayingSounds();
            yield return new WaitForSeconds(2f);
            GetComponent<Collider>().enabled = true;
        }
    }
}
