/*
 * Rocks an object about its local z axis like a talking mouth while CanTalk is true. It turns
 * Speed degrees per frame up to OpenedPosition.z, then back down to OriginalPosition.z, then
 * pauses briefly with a new random speed before the next cycle.
 */
using System.Collections;
using UnityEngine;

public class AnimationTalking : MonoBehaviour
{
    public Vector3 OriginalPosition;
    public Vector3 OpenedPosition;
    public bool CanTalk;

    private bool isOpening;
    private float Speed;
    // Start is called before the first frame update
    public void Start()
    {
        // Start is public and resets the whole cycle, so calling it again cancels a pending pause
        // and snaps back to OriginalPosition.
        StopAllCoroutines();
        Speed = Random.Range(0.7f, 1.3f);
        CanTalk = false;
        isOpening = true;
        transform.localEulerAngles = OriginalPosition;
    }

    // Update is called once per frame
    public void Update()
    {
        if (CanTalk)
        {
            if (isOpening)
            {
                transform.Rotate(0, 0, Speed);
                if (transform.localEulerAngles.z >= OpenedPosition.z)
                {
                    isOpening = false;
                }
            }
            else if (!isOpening)
            {
                transform.Rotate(0, 0, -Speed);
                if (transform.localEulerAngles.z <= OriginalPosition.z)
                {
                    StartCoroutine(TalkDelay());
                }
            }
        }
    }

    private IEnumerator TalkDelay()
    {
        isOpening = true;
        // Clearing CanTalk stops Update from starting this coroutine again on every frame of the
        // pause.
        CanTalk = false;
        Speed = Random.Range(0.7f, 1.3f);
        yield return new WaitForSeconds(Random.Range(0.03f,0.2f));
        CanTalk = true;
    }
}
