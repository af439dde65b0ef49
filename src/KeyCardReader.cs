/*
 * Gates a door behind a key card. When AccessSystem is called and KeyCard is inactive, a timed
 * coroutine plays the reader animation and reading sound, then unlocks RelatedDoor's
 * DoorSlideFunction and calls its remote open. Otherwise it only plays the ButtonSCPOff clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class KeyCardReader : MonoBehaviour
{
    public bool isLevel1Access;
    public GameObject KeyCard;
    public GameObject KeyCardAnimated;
    public GameObject KeyCardMachine;
    public GameObject RelatedDoor;
    public AudioClip ButtonSCPOff;
    public AudioClip CardReading;

    void Start()
    {
        KeyCard.SetActive(true);
        KeyCardAnimated.SetActive(false);
        this.gameObject.GetComponent<Collider>().enabled = true;
    }

    public void AccessSystem()
    {
        // The card counts as held once KeyCard is inactive. Start sets it active, so the sequence
        // runs only after other code deactivates it.
        if (!KeyCard.activeSelf)
        {
            StartCoroutine(AccessingDoor());
        }
        else
        {
            this.gameObject.GetComponent<AudioSource>().PlayOneShot(ButtonSCPOff);
        }
    }

    IEnumerator AccessingDoor()
    {
        KeyCardAnimated.SetActive(true);
        // Turning off the collider stops repeat use while the sequence runs. After Start, nothing
        // in this class turns it back on.
        this.gameObject.GetComponent<Collider>().enabled = false;
        KeyCardMachine.GetComponent<Animation>().Play("KeyCardAccess");
        yield return new WaitForSeconds(1.5f);
        this.gameObject.GetComponent<AudioSource>().PlayOneShot(CardReading);
        yield return new WaitForSeconds(1f);
        KeyCardAnimated.SetActive(false);
        RelatedDoor.GetComponent<DoorSlideFunction>().isLocked = false;
        RelatedDoor.GetComponent<DoorSlideFunction>().DoorFunctionRemoteAccess();
    }
}
