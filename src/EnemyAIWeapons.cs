using UnityEngine;

public class EnemyAIWeapons : MonoBehaviour {
    public GameObject ProjectileBullet;

    public bool isBeamControl;
    // Use this for initialization
    void Start () {//This is for when the gameobject is the main one which controls the spamming of beams.

        if (isBeamControl == true)
        {
            // The beam controller fires itself, so the field points at its own object.
            ProjectileBullet = gameObject;
        }
	}
    public void FireWeapons()
    {//Type of weapons should be semi-auto.
        if (isBeamControl == false)
        {//Autofire when this is called.
            // The interval is drawn once per call, so one shooter keeps a steady rate between 0.4
            // and 0.6 seconds.
            InvokeRepeating("AutoWeapons", 1f, Random.Range(0.4f, 0.6f));
        }
        else
        {
            // Each call adds another repeating invoke, so calling FireWeapons twice doubles the
            // fire rate.
            InvokeRepeating("AutoBeam", 1f, 1.8f);//Autofire the beam controler, which will spam it after 1.8 seconds.
        }
    }
    void AutoWeapons()
    {
        Instantiate(ProjectileBullet, gameObject.transform.position, gameObject.transform.rotation);
    }
    void AutoBeam()
    {
        ProjectileBullet.GetComponent<LookAtTargets>().RandomPicking();//Basically picking out their own coordinate values.
        // Needs LookAtTargets and WeaponBeamControl on the same object.
        ProjectileBullet.GetComponent<WeaponBeamControl>().CanExpand = true;//Allow the spamming of this.
    }
}
