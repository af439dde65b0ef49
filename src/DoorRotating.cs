using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Door that rotates for half a second, then snaps to its fully open or closed angles.
/// </summary>
public class DoorRotating : MonoBehaviour {
    public bool CanMove;
    public bool isOpen;
    public float RotateX;
    public float RotateY;
    public float RotateZ;
    public float OpenedX;
    public float OpenedY;
    public float OpenedZ;
    public GameObject Player;
    public AudioClip DoorOpen;
    public AudioClip DoorClose;
    // Use this for initialization
    void Start()
    {
        Player = GameObject.FindWithTag("Player");
        CanMove = false;
        isOpen = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (CanMove == true)
        {//Only does the rotation when the door is being clicked.
            if (isOpen == false)
            {
                gameObject.transform.Rotate(RotateX * Time.deltaTime, RotateY * Time.deltaTime, RotateZ * Time.deltaTime);
                // Started every frame while moving; the first to finish calls StopAllCoroutines,
                // which cancels the rest.
                StartCoroutine(OpeningDoor());
            }
            else if (isOpen == true)
            {
                gameObject.transform.Rotate((-RotateX) * Time.deltaTime, (-RotateY) * Time.deltaTime, (-RotateZ) * Time.deltaTime);
                StartCoroutine(OpeningDoor());
            }
        }
    }
    
    IEnumerator OpeningDoor()
    {//This enumerator specifies that the door will only be rotate for half a second and stop moving after half a second.
        yield return new WaitForSeconds(0.5f);
        StopMovement();
    }
    void StopMovement()
    {
        CanMove = false;
        GetComponent<Collider>().enabled = true;
        StopAllCoroutines();
        // CanMove was just cleared, so only isOpen decides which way the state flips.
        if (CanMove == false && isOpen == true)
        {//Enforcing the Euler Angles for the gameobject to only face the specified way.
            isOpen = false;
            // Closed is always treated as zero local rotation.
            gameObject.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
            GetComponent<AudioSource>().PlayOneShot(DoorClose);
        }//Same basis of code for closing the door too.
        else if (CanMove == false && isOpen == false)
        {
            isOpen = true;
            gameObject.transform.localEulerAngles = new Vector3(OpenedX, OpenedY, OpenedZ);
        }
    }
    void OnMouseDown()
    {
        // This door needs the player within 1 unit, closer than the other doors.
        if (Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 1f)
        {//If player is close to door, able to start moving away the door.
            if (CanMove == false)
            {
                CanMove = true;
                // The collider stays off until StopMovement, blocking clicks mid-swing.
                GetComponent<Collider>().enabled = false;
                if (isOpen == false)
                {
                    GetComponent<AudioSource>().PlayOneShot(DoorOpen);
                }
            }
        }
    }
}
