/*
 * Gives flagged explosions a random pitch between 1 and 1.2 at Start, so repeated blasts differ.
 */
using UnityEngine;

public class ExplosionPitcherChange : MonoBehaviour {
    public bool isNormalExplosion;
    // Use this for initialization
    void Start () {
        if(isNormalExplosion == true)
        {
            gameObject.GetComponent<AudioSource>().pitch = UnityEngine.Random.Range(1f, 1.2f);
        }
	}

}
