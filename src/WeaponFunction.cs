/*
 * Fires a projectile on each left click while the PDA is closed and spins the animated part faster
 * for one second.
 */
using UnityEngine;
using System.Collections;

public class WeaponFunction : MonoBehaviour {

    private GameObject PDACanvas;

    public GameObject ProjectileSpawnPoint;
    public GameObject Projectile;
    public GameObject AnimatedPart;
    public AudioClip Blip;
    
	public bool isPlasmaGun;

    void Awake()
    {
        PDACanvas = GameObject.FindWithTag("PDACanvas");
    }

    void Start ()
    {
		if (isPlasmaGun) {
			AnimatedPart.GetComponent<AutoMove> ().RotZAxis = 50;
		}
    }

    void Update ()
    {
        if (PDACanvas.GetComponent<PDADatabase>().isPDAOpen == false)
        {
            if (Input.GetMouseButtonDown(0))
            {
                Instantiate (Projectile, ProjectileSpawnPoint.transform.position, ProjectileSpawnPoint.transform.rotation);
                // Stopping the previous run first lets a quick second click restart the full
                // one-second spin.
                StopAllCoroutines ();
                StartCoroutine (AnimationParts ());
            }
        }

    }

    IEnumerator AnimationParts()
    {
        AnimatedPart.GetComponent<AutoMove> ().RotZAxis = 400;
        yield return new WaitForSeconds (1.0f);
        // Calling Start again restores the rate of 50 only for plasma guns; otherwise RotZAxis
        // stays at 400.
        Start ();
    }
}
