/*
 * Beam that grows 3 units along local Z each frame while CanExpand is set, and returns to zero
 * length 0.2 seconds after hitting terrain or, while growing, a boss.
 */
using UnityEngine;
using System.Collections;

public class WeaponBeamControl : MonoBehaviour {

    public bool CanExpand;

    public void Awake()
    {
        CanExpand = false;
    }

    void Start ()
    {
        transform.localScale = new Vector3 (1, 1, 0);
    }
	
	void Update ()
    {
        if (CanExpand)
        {
            transform.localScale += new Vector3 (0, 0, 3.0f);
        }
    }

    void OnTriggerEnter (Collider hit)
    {
        if (hit.gameObject.tag == "Terrain")
        {
            StartCoroutine (FinalFire ());
        }
        if (hit.gameObject.tag == "SpookyBoss")
        {
            if (CanExpand)
            {
                StartCoroutine (FinalFire ());
            }
        }
    }

    IEnumerator FinalFire()
    {
        CanExpand = false;
        yield return new WaitForSeconds (0.2f);
        // Reuses Start to reset the scale; CanExpand stays false until set again.
        Start ();
    }
}
