using System.Collections;
using UnityEngine;

/// <summary>
/// Switches this object's Light on and off at short random intervals from StartFlickering until
/// its coroutines are stopped.
/// </summary>
public class RandomLightFlicker : MonoBehaviour
{
    public float MinTime = 0.05f;
    public float MaxTime = 0.3f;

    public void StartFlickering()
    {
        StartCoroutine(Flickering());
    }

    IEnumerator Flickering()
    {
        while (true)
        {
            GetComponent<Light>().enabled = !GetComponent<Light>().enabled;
            yield return new WaitForSeconds(Random.Range(MinTime, MaxTime));
        }
    }
}
