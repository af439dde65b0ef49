using System.Collections;
using UnityEngine;

/// <summary>
/// The night's power meter, on the object tagged PowerUsage. One point of power goes every
/// TimeDrain seconds, so each light, shut door or camera in use (TimeDrain down 1) drains it
/// faster. UsageLevel is the usage bar, whose x scale is UsageDrain. When the power is gone the
/// power-failure death starts on the GameMechanic, once.
/// </summary>
public class PowerUsage : MonoBehaviour
{
    public float TimeDrain;
    public float UsageDrain;
    public GameObject UsageLevel;
    public int PowerLeft;
    public GameObject GameMechanic;

    void Start()
    {
        GameMechanic = GameObject.FindWithTag("GameMechanic");
        PowerLeft = 100;
        UsageLevel.transform.localScale = new Vector3(UsageDrain, 1f, 1f);
        StartCoroutine(Draining());
    }

    IEnumerator Draining()
    {
        // TimeDrain is read again for every point, so a change shows from the next point on.
        while (PowerLeft > 0)
        {
            yield return new WaitForSeconds(TimeDrain);
            PowerLeft -= 1;
        }
        GameMechanic.GetComponent<Level5FnaF>().DeathTimer();
    }
}
