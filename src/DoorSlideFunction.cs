using UnityEngine;

/// <summary>
/// Door that slides on z or y between its start and an opened position, toggled by click, button or
/// SCP173B trigger.
/// </summary>
public class DoorSlideFunction : MonoBehaviour {
    public GameObject Player;
    public bool isHorizontal;
    public bool isVertical;
    private float PosY;
    private float PosZ;
    public float OpenedPositionZ;
    public float OpenedPositionY;
    public float MoveSpeed;
    /// <summary>
    /// isMoving is set while the door slides; DoorOpened is the target state, true for open.
    /// </summary>
    private bool isMoving;
    private bool DoorOpened;
    public bool isLocked;//When true, game can use another game script access to override and unlock the door.
    public bool isButtonOperated;
    // Use this for initialization
    public void Start () {
        Player = GameObject.FindWithTag("Player");
        PosZ = gameObject.transform.localPosition.z;
        PosY = gameObject.transform.localPosition.y;
        isMoving = false;
        DoorOpened = false;
	}//Basically when using a button game object to operate this door game object.
    public void Update()
    {
        if(isHorizontal == true && isLocked == false)
        {
            if(isMoving == true && DoorOpened == true)
            {
                // Opening along z moves in negative z, so OpenedPositionZ must be below the start
                // position.
                gameObject.transform.Translate(0f, 0f, -MoveSpeed * Time.deltaTime);
                Vector3 Position = gameObject.transform.localPosition;
                if (Position.z <= OpenedPositionZ)
                {
                    isMoving = false;
                    // Snapping removes the overshoot of the last frame.
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, OpenedPositionZ);
                }
            }
            else if (isMoving == true && DoorOpened == false)
            {
                gameObject.transform.Translate(0f, 0f, MoveSpeed * Time.deltaTime);
                Vector3 Position = gameObject.transform.localPosition;
                if (Position.z >= PosZ)
                {
                    isMoving = false;
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, PosZ);
                }
            }
        }
        if(isVertical == true && isLocked == false)
        {
            if (isMoving == true && DoorOpened == true)
            {
                // Opening along y moves upward, so OpenedPositionY must be above the start
                // position.
                gameObject.transform.Translate(0f, MoveSpeed * Time.deltaTime, 0f);
                Vector3 Position = gameObject.transform.localPosition;
                if (Position.y >= OpenedPositionY)
                {
                    isMoving = false;
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, OpenedPositionY, gameObject.transform.localPosition.z);
                }
            }
            else if (isMoving == true && DoorOpened == false)
            {
                gameObject.transform.Translate(0f, -MoveSpeed * Time.deltaTime, 0f);
                Vector3 Position = gameObject.transform.localPosition;
                if (Position.y <= PosY)
                {
                    isMoving = false;
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, PosY, gameObject.transform.localPosition.z);
                }
            }
        }
	}

    void OnMouseDown()
    {
        if(isButtonOperated == false )
        {
            DoorFunctionAccess();
        }
    }//The function only works when player clicks on the gameobject.
    public void DoorFunctionAccess()
    {
        // Clicking requires the player within 2 units; remote access skips the distance check.
        if(Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 2f && isLocked == false)
        {
            if (DoorOpened == false)
            {
                isMoving = true;
                DoorOpened = true;
                // Restarts the door's own AudioSource on every toggle.
                gameObject.GetComponent<AudioSource>().Play();
            }
            else if (DoorOpened == true)
            {
                isMoving = true;
                DoorOpened = false;
                gameObject.GetComponent<AudioSource>().Play();
            }
        }
    }//A remote access for other game scripts to use this script without clicking on it.
    /// <summary>
    /// Can reverse a door mid-move, since only the target flag flips.
    /// </summary>
    public void DoorFunctionRemoteAccess()
    {
        if(DoorOpened == false && isLocked == false)
        {
            isMoving = true;
            DoorOpened = true;
            gameObject.GetComponent<AudioSource>().Play();
        }
        else if (DoorOpened == true && isLocked == false)
        {
            isMoving = true;
            DoorOpened = false;
            gameObject.GetComponent<AudioSource>().Play();
        }
    }
    private void OnTriggerEnter(Collider hit)
    {
        // The door toggles on contact, so it can also close if it was already open.
        if (hit.transform.tag == "SCP173B")
        {
            DoorFunctionRemoteAccess();
        }
    }//This is for when the 173 variant collides into the door, the door should unlock immediately and open to it.
}
