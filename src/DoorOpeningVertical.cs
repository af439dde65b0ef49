using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical variant of the sliding door that only checks y for arrival and adjusts shared power
/// usage on each open or close.
/// </summary>
public class DoorOpeningVertical : MonoBehaviour {
    public bool isButtonDoor;
    public bool MoveInNegative;
    public bool isBigMetalDoor;
    public bool isSmallMetalDoor;
    public bool isWoodenDoor;
    public bool isOpen;
    public bool CanMove;
    public bool isFnaFLevel;
    public float MoveX;
    public float MoveY;
    public float MoveZ;
    public float AfterMoveX;
    public float AfterMoveY;
    public float AfterMoveZ;
    public float OriginalMoveX;
    public float OriginalMoveY;
    public float OriginalMoveZ;
    public AudioClip DoorMetalBigLoop;
    public AudioClip DoorOpen;
    public AudioClip DoorClose;
    public GameObject Player;
    // Use this for initialization
    void Start () {
        Player = GameObject.FindWithTag("Player");
        CanMove = false;
        isOpen = false;
        OriginalMoveX = gameObject.transform.localPosition.x;
        OriginalMoveY = gameObject.transform.localPosition.y;
        OriginalMoveZ = gameObject.transform.localPosition.z;
        if (isFnaFLevel == true)
        {
            // The coroutine only waits one second and changes nothing.
            StartCoroutine(LateStarting());
        }
    }
    IEnumerator LateStarting()
    {//A deliberate for FNaF maps, because the Power usage script will initialize itself later.
        yield return new WaitForSeconds(1f);

    }
    // Update is called once per frame
    void Update()
    {
        if (CanMove == true)
        {//The door only starts moving when the door has been clicked.
            if (isOpen == false)
            {
                gameObject.transform.Translate(MoveX * Time.deltaTime, MoveY * Time.deltaTime, MoveZ * Time.deltaTime);
                Vector3 Position = gameObject.transform.localPosition;
                
                // Only y is tested, so MoveY must be positive for opening to finish.
                if (Position.y >= AfterMoveY)
                {//When it is confirmed that the door has been moved completely, the speed is stopped and the door is now opened.
                    CanMove = false;
                    isOpen = true;
                    OpenedPosition();
                }

            }//The same basis of code applies for closing the door too.
            else if (isOpen == true)
            {
                gameObject.transform.Translate((-MoveX) * Time.deltaTime, (-MoveY) * Time.deltaTime, (-MoveZ) * Time.deltaTime);
                if (MoveInNegative == false)
                {
                    Vector3 Position = gameObject.transform.localPosition;
                    if (Position.y <= OriginalMoveY)
                    {
                        CanMove = false;
                        isOpen = false;
                        OpenedPosition();
                    }
                }//Support for the Z-axis being at the minus, example is like -4.02f. Therefore, this workaround can be used again.
                else if (MoveInNegative == true)
                {
                    if (gameObject.transform.localPosition.y >= OriginalMoveY)
                    {
                        CanMove = false;
                        isOpen = false;
                        OpenedPosition();
                    }
                }
            }
        }
    }//Set the final position based on if the door is open.
    void OpenedPosition()
    {
        if (isOpen == true)
        {
            gameObject.transform.localPosition = new Vector3(AfterMoveX, AfterMoveY, AfterMoveZ);
            // Requires an object tagged PowerUsage with a PowerUsage component; each open adds 1
            // to TimeDrain and shrinks the usage bar by 0.1.
            GameObject PowerDrain = GameObject.FindWithTag("PowerUsage");
			PowerDrain.GetComponent<PowerUsage>().TimeDrain = PowerDrain.GetComponent<PowerUsage>().TimeDrain + 1;
            PowerDrain.GetComponent<PowerUsage>().UsageDrain = PowerDrain.GetComponent<PowerUsage>().UsageDrain - 0.1f;
            // The usage bar's x scale mirrors UsageDrain directly.
            PowerDrain.GetComponent<PowerUsage>().UsageLevel.transform.localScale = new Vector3(PowerDrain.GetComponent<PowerUsage>().UsageDrain, 1f, 1f);
        }
        else if (isOpen == false)
        {
            gameObject.transform.localPosition = new Vector3(OriginalMoveX, OriginalMoveY, OriginalMoveZ);
            GameObject PowerDrain = GameObject.FindWithTag("PowerUsage");
			// Closing undoes the opening change, so open and close must stay paired or the drain
			// drifts.
			PowerDrain.GetComponent<PowerUsage>().TimeDrain = PowerDrain.GetComponent<PowerUsage>().TimeDrain - 1;
            PowerDrain.GetComponent<PowerUsage>().UsageDrain = PowerDrain.GetComponent<PowerUsage>().UsageDrain + 0.1f;
            PowerDrain.GetComponent<PowerUsage>().UsageLevel.transform.localScale = new Vector3(PowerDrain.GetComponent<PowerUsage>().UsageDrain, 1f, 1f);
        }
        if (isBigMetalDoor == true)
        {
            GetComponent<AudioSource>().Stop();
        }
    }
    void OnMouseDown()
    {
        if (Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 2f)
        {
            if(CanMove == false && isButtonDoor == false)
            {
                CanMove = true;
                PlayingSounds();
            }
           
        }
    }//Checks which type of door will play what type of sound when clicked.
    public void PlayingSounds()
    {
        if(isBigMetalDoor == true)
        {
            GetComponent<AudioSource>().PlayOneShot(DoorMetalBigLoop);    
        }
        if(isSmallMetalDoor == true || isWoodenDoor == true)
        {
            GetComponent<AudioSource>().PlayOneShot(isOpen == false ? DoorOpen : DoorClose);
        }
    }
}
