using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes itself after DelayTime seconds, or, as a barrier, destroys whatever collides with it
/// instead.
/// </summary>
public class DestroyOverTime : MonoBehaviour {
	public float DelayTime;
	public bool isDestroyBarrier;
	
	void Start()
    {	//Automatically check if this gameobject is a laser bullet then begin the code.
       if (isDestroyBarrier == false)
        {
            // Barriers never time out; only non-barrier objects start the removal countdown.
            StartCoroutine(DestroyObjectOverTime());
        }    
    }//Enumerator used to set a delay before the object is removed (Eg. 1.5f)
          IEnumerator DestroyObjectOverTime()
    {
		yield return new WaitForSeconds(DelayTime);
        //The bullet will be destroyed and does not cause damage to anything, so the player would have to dodge backwards and foward.
           Destroy(gameObject);
    }
    private void OnCollisionEnter(Collision hit)
    {
		if (isDestroyBarrier == true)
		{
			// Destroys the object that hit it (its rigidbody's, else its collider's), not this one,
			// so the barrier persists.
			Destroy(hit.transform.gameObject);
		}
    }
}
