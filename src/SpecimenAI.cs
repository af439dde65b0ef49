/*
 * Drives a creature toward the player and plays a random voice clip on a timer. It either moves
 * straight ahead under a LookAtTargets component or retargets its NavMeshAgent every frame.
 */
using UnityEngine;
using UnityEngine.AI;

public class SpecimenAI : MonoBehaviour
{

    public GameObject Player;
    public bool IsManualMovement;

    public AudioClip[] SpecimenSounds;
    public int CounterToSpeak;

    public bool isSpecimen8;

    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindWithTag("Player");
        // Rolls first after 0.5 s, then every 8 s.
        InvokeRepeating("ChosingSounds", 0.5f, 8);

        if (IsManualMovement == true)
        {
            gameObject.GetComponent<LookAtTargets>().enabled = true;
        }
    }

    // Update is called once per frame
    void Update()
    {

        if (IsManualMovement == true)
        {
            gameObject.transform.Translate(0, 0, 2 * Time.deltaTime);
        }
        else
        {
            gameObject.GetComponent<NavMeshAgent>().destination = Player.transform.position;
        }

        if (isSpecimen8)
        {
            if (Vector3.Distance(gameObject.transform.position, Player.transform.position) > 8)
            {
                gameObject.GetComponent<Animation>().CrossFade("Idle");
            }

            // Between 6 and 8 units neither branch runs, so whichever animation was last
            // cross-faded keeps playing.
            if (Vector3.Distance(gameObject.transform.position, Player.transform.position) < 6)
            {
                gameObject.GetComponent<Animation>().CrossFade("Attack");
                gameObject.GetComponent<Animation>()["Attack"].speed = 2;
            }
        }
    }

    public void ChosingSounds()
    {
        CounterToSpeak = Random.Range(0, 10);
        // Random.Range with ints excludes the upper bound, giving 0 to 9; values 4 to 9 speak, a
        // 60% chance per roll.
        if (CounterToSpeak > 3)
        {
            GetComponent<AudioSource>().PlayOneShot(SpecimenSounds[Random.Range(0, SpecimenSounds.Length)]);
        }
    }
}
