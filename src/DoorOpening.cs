using UnityEngine;

/// <summary>
/// Door that slides by MoveX/Y/Z per second until it passes the After* position, then slides back
/// to its start.
/// </summary>
public class DoorOpening : MonoBehaviour {
    public bool isButtonDoor;
    public bool MoveInNegative;
    public bool isBigMetalDoor;
    public bool isSmallMetalDoor;
    public bool isWoodenDoor;
    public bool isOpen;
    public bool CanMove;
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
        // The starting local position is captured here and used as the closed target.
        OriginalMoveX = gameObject.transform.localPosition.x;
        OriginalMoveY = gameObject.transform.localPosition.y;
        OriginalMoveZ = gameObject.transform.localPosition.z;
    }
	
	// Update is called once per frame
	void Update () {
		if(CanMove == true)
        {//The door only starts moving when the door has been clicked.
            if(isOpen == false)
            {
                // Translate moves in local axes, while the checks below compare localPosition;
                // these agree only if the door's rotation leaves the axes aligned.
                gameObject.transform.Translate(MoveX * Time.deltaTime, MoveY * Time.deltaTime, MoveZ * Time.deltaTime);
                Vector3 Position = gameObject.transform.localPosition;
                //unity do not support Vector3.Equal, therefore, this is like a workaround to support the possiblity of using Vector3.Equal.
                if (Position.x >= AfterMoveX)
                {
                    Vector3 Position2 = gameObject.transform.localPosition;
                    if (Position2.y >= AfterMoveY)
                    {
                        Vector3 Position3 = gameObject.transform.localPosition;
                        if (Position3.z <= AfterMoveZ)
                        {//When it is confirmed that the door has been moved completely, the speed is stopped and the door is now opened.
                            CanMove = false;
                            isOpen = true;
                            // Snaps to the exact target, removing the overshoot from the last
                            // frame.
                            OpenedPosition();
                        }
                    }
                }
                    
            }//The same basis of code applies for closing the door too.
            else if (isOpen == true)
            {
                // Reverses the same speeds to move back toward the original position.
                gameObject.transform.Translate((-MoveX) * Time.deltaTime, (-MoveY) * Time.deltaTime, (-MoveZ) * Time.deltaTime);
                // MoveInNegative selects which comparison direction means the door has returned;
                // it must match the signs of the move speeds.
                if(MoveInNegative == false)
                {
                    Vector3 Position = gameObject.transform.localPosition;
                    if(Position.x <= OriginalMoveX)
                    {
                        Vector3 Position2 = gameObject.transform.localPosition;
                        if (Position2.y <= OriginalMoveY)
                        {
                            Vector3 Position3 = gameObject.transform.localPosition;
                            if (Position3.z <= OriginalMoveZ)
                            {
                                CanMove = false;
                                isOpen = false;
                                OpenedPosition();
                            }
                        }
                    }
                }//Support for the Z-axis being at the minus, example is like -4.02f. Therefore, this workaround can be used again.
                else if (MoveInNegative == true)
                {
                    Vector3 Position = gameObject.transform.localPosition;
                    if(Position.x >= OriginalMoveX)
                    {
                        Vector3 Position2 = gameObject.transform.localPosition;
                        if(Position2.y >= OriginalMoveY)
                        {
                            if (gameObject.transform.localPosition.z >= OriginalMoveZ)
                            {
                                CanMove = false;
                                isOpen = false;
                                OpenedPosition();
                            }
                        }
                    }
                }
            }
        }
	}//Set the final position based on if the door is open.
    void OpenedPosition()
    {
        if(isOpen == true)
        {
            gameObject.transform.localPosition = new Vector3(AfterMoveX, AfterMoveY, AfterMoveZ);
        }
        else if(isOpen == false)
        {
            gameObject.transform.localPosition = new Vector3(OriginalMoveX, OriginalMoveY, OriginalMoveZ);
        }
        if (isBigMetalDoor == true)
        {
            // Stops the looping big metal door sound once the movement has finished.
            GetComponent<AudioSource>().Stop();
        }
    }
    void OnMouseDown()
    {
        if (Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 2f)
        {
            // Ignored while already moving, and always for button doors, which are driven
            // elsewhere.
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
