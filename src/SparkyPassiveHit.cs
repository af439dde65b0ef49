/*
 * Spawns ExplosivePrefab at this object's position and rotation whenever a collider tagged
 * "Sakuranbo" enters its trigger, at 0.2 volume.
 */
using UnityEngine;

public class SparkyPassiveHit : MonoBehaviour {

    public GameObject ExplosivePrefab;

    void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Sakuranbo")
        {
            GameObject Bomb = Instantiate(ExplosivePrefab, gameObject.transform.position, gameObject.transform.rotation);
            Bomb.GetComponent<AudioSource>().volume = 0.2f;
        }
    }
}
