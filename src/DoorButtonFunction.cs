/*
 * A wall button that, when clicked with the player within 2 units, either plays the locked clip or
 * toggles the linked sliding door through its remote entry point and plays the unlocked clip.
 * After an unlocked press the button's collider is off for one second, so clicks cannot reach
 * OnMouseDown until it returns.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DoorButtonFunction : MonoBehaviour {
    public GameObject Player;
    public GameObject RelatedDoor;
    public bool isLocked;
    public AudioClip Locked;
    public AudioClip Unlocked;
	// Use this for initialization
	public void Start () {
        Player = GameObject.FindWithTag("Player");
        gameObject.GetComponent<Collider>().enabled = true;
	}
	
	void OnMouseDown () {
        // Distance is between world positions, so 2f means two world units from the player's pivot
        // to this button's pivot.
        if(Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 2f)
        {
            if(isLocked == true)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(Locked);
            }
            else if (isLocked == false)
            {
                RelatedDoor.GetComponent<DoorSlideFunction>().DoorFunctionRemoteAccess();
                gameObject.GetComponent<AudioSource>().PlayOneShot(Unlocked);
                StartCoroutine(DisableButton());
            }  
        }
	}//An enumerator, when door button is pressed, it will disable collider for 1 second, in case spamming occurs.
    IEnumerator DisableButton()
    {
        gameObject.GetComponent<Collider>().enabled = false;
        yield return new WaitForSeconds(1f);
        gameObject.GetComponent<Collider>().enabled = true;
    }
}
