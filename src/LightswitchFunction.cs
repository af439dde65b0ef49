/*
 * Toggles a group of lights when clicked. Start applies the initial isLightOn state, and
 * OnMouseDown flips it and plays a sound. WhiteColour[0] is the off material and WhiteColour[1]
 * the on material, so the array needs at least two entries.
 */
using UnityEngine;

public class LightswitchFunction : MonoBehaviour
{
    public GameObject[] LightSource;
    public GameObject[] LightBulbPoint;
    public Material[] WhiteColour;

    public bool isLightOn;

    /// <summary>
    /// Sets every light object and bulb material to match isLightOn, so the scene starts consistent
    /// with the flag set in the Inspector.
    /// </summary>
    public void Start()
    {
        if (isLightOn)
        {
            foreach (GameObject Place in LightSource)
            {
                Place.SetActive(true);
            }

            foreach (GameObject Place1 in LightBulbPoint)
            {
                Place1.GetComponent<Renderer>().material = WhiteColour[1];
            }
        }

        else if (!isLightOn)
        {
            foreach (GameObject Place in LightSource)
            {
                Place.SetActive(false);
            }

            foreach (GameObject Place1 in LightBulbPoint)
            {
                Place1.GetComponent<Renderer>().material = WhiteColour[0];
            }
        }
    }

    /// <summary>
    /// Unity calls this only for clicks on this object's collider. Each click inverts the lights,
    /// swaps the bulb material index, flips the flag and plays the AudioSource.
    /// </summary>
    public void OnMouseDown()
    {

        if (isLightOn)
        {
            foreach (GameObject Place in LightSource)
            {
                Place.SetActive(false);
            }

            foreach (GameObject Place1 in LightBulbPoint)
            {
                Place1.GetComponent<Renderer>().material = WhiteColour[0];
            }

            isLightOn = false;
            GetComponent<AudioSource>().Play();
        }

        else if (!isLightOn)
        {
            foreach (GameObject Place in LightSource)
            {
                Place.SetActive(true);
            }

            foreach (GameObject Place1 in LightBulbPoint)
            {
                Place1.GetComponent<Renderer>().material = WhiteColour[1];
            }

            isLightOn = true;
            GetComponent<AudioSource>().Play();
        }
    }
}
