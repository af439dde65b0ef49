/*
 * Destroys the creatures found by four tags, then after a delay spawns one random prefab from
 * Specimens. The spawn is skipped once the Level3Spooky RoomNumber on the GameMechanic object is
 * 2079 or more.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpookyRoomSpecimenGenerator : MonoBehaviour
{

    public GameObject[] Specimens;
    public List<GameObject> OlderSpeciments;
    public GameObject GameMechanic;

    // Use this for initialization
    void Start()
    {
        OlderSpeciments.Add(GameObject.FindWithTag("SpookyBoss"));
        OlderSpeciments.Add(GameObject.FindWithTag("Specimen2"));
        OlderSpeciments.Add(GameObject.FindWithTag("Specimen4"));
        OlderSpeciments.Add(GameObject.FindWithTag("Specimen8"));
        GameMechanic = GameObject.FindWithTag("GameMechanic");
        StartCoroutine(GenerateSpecimen());
    }


    IEnumerator GenerateSpecimen()
    {
        foreach (GameObject Specimen in OlderSpeciments)
        {
            Destroy(Specimen);
        }
        // The spawn comes two seconds after the old creatures are destroyed: one second here and
        // one inside the branch.
        yield return new WaitForSeconds(1);
        if (GameMechanic.GetComponent<Level3Spooky>().RoomNumber < 2079)
        {
            yield return new WaitForSeconds(1);
            GameObject SpecimenChosen = Instantiate(Specimens[Random.Range(0, Specimens.Length)], transform.position, transform.rotation);
            SpecimenChosen.transform.localEulerAngles = new Vector3(0, 180, 0);
            // The spawner's own position and rotation given to Instantiate are both replaced by
            // these fixed values.
            SpecimenChosen.transform.position = new Vector3(0, 0.1f, 0);
            // The tag picks a starting animation; a prefab with none of these tags gets no
            // cross-fade here.
            if (SpecimenChosen.gameObject.tag == "Specimen2")
            {
                SpecimenChosen.GetComponent<Animation>().CrossFade("ArmRaised");
            }
            if (SpecimenChosen.gameObject.tag == "Specimen4")
            {
                SpecimenChosen.GetComponent<Animation>().CrossFade("ArmRaised");
            }
            if (SpecimenChosen.gameObject.tag == "Specimen8")
            {
                SpecimenChosen.GetComponent<Animation>().CrossFade("Idle");
            }
        }
    }
}
