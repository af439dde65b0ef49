/*
 * One of three dial buttons for a combination door: each click turns its flagged disk 10 degrees
 * about Z and advances this component's Counter, wrapping 36 back to 0, so Counter tracks the dial
 * in 10-degree steps. After every click it reads the Counter of the DoorCodeSphere on each of the
 * three disk objects and compares them with Code1 to Code3 on the game mechanic's Level3Spooky. On
 * a full match it turns the indicator green, disables the disks' colliders and plays the big
 * door's opening animation and sound.
 */
using UnityEngine;

public class DoorCodeSphere : MonoBehaviour {
    public GameObject Player;
    public GameObject DoorBig;
    public GameObject GameMechanic;
    public GameObject DiskLarge;
    public GameObject DiskMedium;
    public GameObject DiskSmall;
    public bool isButtonLarge;
    public bool isButtonMedium;
    public bool isButtonSmall;
    public Material GlowGreenTexture;
    public Material GlowRedTexture;
    public GameObject Indicator;
    public AudioClip Blip;
    public int Counter;
    // Use this for initialization
    private void Start()
    {        //Initialize all values that are needed in order to function the script.
        Player = GameObject.FindWithTag("Player");
        DoorBig = GameObject.FindWithTag("DoorBigSteel");
        GameMechanic = GameObject.FindWithTag("GameMechanic");
        Indicator.GetComponent<Renderer>().material = GlowRedTexture;
        DiskLarge.GetComponent<Collider>().enabled = true;
        DiskMedium.GetComponent<Collider>().enabled = true;
        DiskSmall.GetComponent<Collider>().enabled = true;
        Counter = 0;
    }//When mouse is clicked on each buttons to rotate, they will be their own respective randomized numbers.
 void OnMouseDown () {
        if(isButtonLarge == true)
        {
            DiskLarge.transform.Rotate(0f, 0f, 10f);
        }
        if(isButtonMedium == true)
        {
            DiskMedium.transform.Rotate(0f, 0f, 10f);
        }
        if(isButtonSmall == true)
        {
            DiskSmall.transform.Rotate(0f, 0f, 10f);
        }
        gameObject.GetComponent<AudioSource>().PlayOneShot(Blip);
        // Example: after 35 clicks Counter is 35; the 36th makes it 36, reset to 0, matching a
        // full 360-degree turn of the disk.
        Counter = Counter + 1;
        if (Counter == 36)
        {
            Counter = 0;
        }
        if (DiskLarge.GetComponent<DoorCodeSphere>().Counter == GameMechanic.GetComponent<Level3Spooky>().Code1 && DiskMedium.GetComponent<DoorCodeSphere>().Counter == GameMechanic.GetComponent<Level3Spooky>().Code2 && DiskSmall.GetComponent<DoorCodeSphere>().Counter == GameMechanic.GetComponent<Level3Spooky>().Code3)
        {
            BigDoorOpening();
        }
	}//The function for opening the door when the code is correct.
    private void BigDoorOpening()
    {
        Indicator.GetComponent<Renderer>().material = GlowGreenTexture;
        DiskLarge.GetComponent<Collider>().enabled = false;
        DiskMedium.GetComponent<Collider>().enabled = false;
        DiskSmall.GetComponent<Collider>().enabled = false;
        // Speed is set to 1 before Play so the clip runs forward at normal rate.
        DoorBig.GetComponent<Animation>()["DoorSteelBigOpen"].speed = 1f;
        DoorBig.GetComponent<Animation>().Play("DoorSteelBigOpen");
        DoorBig.GetComponent<AudioSource>().Play();
    }
}
