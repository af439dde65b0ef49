using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Regular enemy losing 10 health per hit, dying after a short delay.
/// </summary>
public class EnemyHealthRegular : MonoBehaviour {
    private GameObject Player;
    public float Health;
    public bool isSparkyv1;
    public GameObject DeathEffect;
    private bool isDead;
    private void Awake()
    {
        Player = GameObject.FindWithTag("Player");
    }
    // Use this for initialization
    private void Start()
    {
        isDead = false;
    }
    public void Update()
    {
        if (isDead == true && isSparkyv1 == true)
        {//When enemy dies, destroy will basically shrink down in a quick manner, but the shape is still the same.
            // Shrinks 1 unit per second; the object is destroyed after 0.4 seconds, before the
            // scale can go negative from a scale of 1.
            gameObject.transform.localScale -= new Vector3(1f * Time.deltaTime, 1f * Time.deltaTime, 1f * Time.deltaTime);
        }
    }
    public void TakenDamage()
    {//When damage is taken, 10f of damage is taken off in seconds, and starts the IEnumerating for death.
        Health = Health - 10f;
        // isDead stops a second death sequence from starting while already dying.
        if (Health <= 0 && isDead == false)
        {
            StartCoroutine(DeathSequence());
        }
    }
    IEnumerator DeathSequence()
    {
        isDead = true;
        if (isSparkyv1 == true)
        {//The Sparky bots are basically Lobotomized Hellhounds, goes into a rolling state as it travels to it's destination.
            gameObject.GetComponent<Collider>().enabled = false;
            // Sparky enemies need an AutoMove component.
            gameObject.GetComponent<AutoMove>().isRotating = true;
            gameObject.GetComponent<AutoMove>().MoveZAxis = 4f;
            gameObject.GetComponent<AutoMove>().RotXAxis = Random.Range(600, 1000);
            gameObject.GetComponent<AutoMove>().RotYAxis = Random.Range(600, 1000);
            gameObject.GetComponent<AutoMove>().RotZAxis = Random.Range(600, 1000);
        }//Only applies when it is a sparky.
        yield return new WaitForSeconds(0.3f);
        Instantiate(DeathEffect, gameObject.transform.position, gameObject.transform.rotation);
        yield return new WaitForSeconds(0.1f);
        Destroy(gameObject);
    }
    //Killing the player when player gets too close to it.
    private void OnTriggerEnter(Collider hit)
    {
        if (hit.gameObject.tag == "Player" && isSparkyv1 == true)
        {
            // Touching the player costs 20 health and removes the sparky at once.
            hit.GetComponent<PlayerHealth>().PlayerHealthLevel = hit.GetComponent<PlayerHealth>().PlayerHealthLevel - 20;
            hit.GetComponent<PlayerHealth>().CheckHealth();
            Instantiate(DeathEffect, gameObject.transform.position, gameObject.transform.rotation);
            Destroy(gameObject);
        }
    }
}
