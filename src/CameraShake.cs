/*
 * Jitters camTransform around the local position saved in OnEnable while shakeDuration is
 * positive. It counts the duration down at decreaseFactor times real time, then snaps the camera
 * back.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour
{
    public Transform camTransform;

    public float shakeDuration = 0f;
    public float shakeAmount;
    public float decreaseFactor;

    Vector3 originalPos;

    void Awake()
    {
        if (camTransform == null)
        {
            camTransform = GetComponent(typeof(Transform)) as Transform;
        }
    }

    void OnEnable()
    {
        // The else branch restores this position every frame, so the camera stays pinned here
        // while the component is enabled.
        originalPos = camTransform.localPosition;
    }

    void Update()
    {
        if (shakeDuration > 0)
        {
            camTransform.localPosition = originalPos + Random.insideUnitSphere * shakeAmount;

            // For example, shakeDuration 1 with decreaseFactor 2 shakes for half a second.
            shakeDuration -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            shakeDuration = 0f;
            camTransform.localPosition = originalPos;
        }
    }
}
