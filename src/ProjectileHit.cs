using UnityEngine;

/// <summary>
/// Carried by the shots that WeaponFunction and the gun ports (EnemyAIWeapons) fire: a shot that
/// hits an enemy takes one hit off its health.
/// </summary>
public class ProjectileHit : MonoBehaviour {

    void OnTriggerEnter(Collider hit)
    {
        // The boss loses 1 point per hit, a regular enemy 10.
        if (hit.gameObject.GetComponent<EnemyHealth>() != null)
        {
            hit.gameObject.GetComponent<EnemyHealth>().TakenDamage();
        }
        if (hit.gameObject.GetComponent<EnemyHealthRegular>() != null)
        {
            hit.gameObject.GetComponent<EnemyHealthRegular>().TakenDamage();
        }
    }
}
