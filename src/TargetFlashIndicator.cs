/*
 * Blinks this object's renderer. Starting 0.1 s after Start, each call every 0.2 s flips it, so it
 * shows for 0.2 s and hides for 0.2 s.
 */
using UnityEngine;

public class TargetFlashIndicator : MonoBehaviour
{

    public bool isFlashing;

    // Use this for initialization
    void Start()
    {
        isFlashing = false;
        InvokeRepeating("StartIndicating", 0.1f, 0.2f);
    }

    void StartIndicating()
    {
        if (isFlashing == false)
        {
            isFlashing = true;
            gameObject.GetComponent<Renderer>().enabled = true;
        }

        else if (isFlashing == true)
        {
            isFlashing = false;
            gameObject.GetComponent<Renderer>().enabled = false;
        }
    }
}
