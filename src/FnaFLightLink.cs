/*
 * Every frame, copies one object's own active flag onto the renderers of this object and its
 * children.
 */
using UnityEngine;

public class FnaFLightLink : MonoBehaviour {

	public GameObject LightLink;
	public GameObject ThisUnit;

	public GameObject[] allUnits;

	// Use this for initialization
	void Start () {
	
		ThisUnit = this.gameObject;

		// Collected once, so renderers added under this object later are not switched.
		allUnits = System.Array.ConvertAll(ThisUnit.GetComponentsInChildren<Renderer> (), x => x.gameObject);

	}
	
	// Update is called once per frame
	void Update () {

		if (LightLink.activeSelf == true)
		{

			foreach (GameObject x in allUnits)
			{

				x.GetComponent<Renderer>().enabled = true;

			}

		} else if (LightLink.activeSelf == false)
		{

			foreach (GameObject x in allUnits)
			{

				x.GetComponent<Renderer>().enabled = false;

			}

		}

	}

}
