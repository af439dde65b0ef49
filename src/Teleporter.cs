/*
 * Turns off TeleporterButton's collider when this object starts.
 */
using UnityEngine;

public class Teleporter : MonoBehaviour {

    public GameObject TeleporterButton;

	// Use this for initialization
	void Start () {
       TeleporterButton.GetComponent<Collider>().enabled = false;
	}
	
}
