/*
 * Plays a clip when an object tagged HammerHit enters, optionally disabling the collider so it
 * sounds only once.
 */
using UnityEngine;

public class TriggerSounds : MonoBehaviour
{
    public AudioClip AudioToPlay;
	public bool disableTrigger;

    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "HammerHit")
        {
		    if (disableTrigger) {
				gameObject.GetComponent<Collider> ().enabled = false;
			}
            gameObject.GetComponent<AudioSource>().PlayOneShot(AudioToPlay);
        }
    }
}
