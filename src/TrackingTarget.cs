/*
 * When the tagged player comes within 3 units, the object drops its look-at target, rotates on a
 * random X value for two seconds, then restarts its targeting.
 */
using UnityEngine;
using System.Collections;

public class TrackingTarget : MonoBehaviour {

    public GameObject Player;
	public bool RetrackTarget;

    public void Awake()
    {
        Player = GameObject.FindWithTag("Player");
    }

    public void Start()
    {
        RetrackTarget = false;
    }

    void Update()
    {
        if (Vector3.Distance (Player.transform.position, gameObject.transform.position) < 3 && RetrackTarget == false)
        {
            StartCoroutine (ReaquireTarget ());
        }
    }

    IEnumerator ReaquireTarget(){

        // Set first so Update does not start another coroutine while this one is waiting.
        RetrackTarget = true;
        gameObject.GetComponent<LookAtTargets> ().LookAtUnit = null;
        gameObject.GetComponent<AutoMove> ().isRotating = true;
        gameObject.GetComponent<AutoMove> ().RotXAxis = Random.Range (-20, -60);
        yield return new WaitForSeconds (2.0f);
        gameObject.GetComponent<AutoMove> ().isRotating = false;
        gameObject.GetComponent<LookAtTargets> ().Start();
        RetrackTarget = false;
    }
}
