/*
 * Slides a drawer along local Z between the Z it had at Start and OpenPositionZ at one unit per
 * second. A click with the player within 2 units disables the collider, plays the sound and sets
 * CanOpen; Update then moves toward whichever end isOpened says it is not at, and on arrival snaps
 * Z to that end, re-enables the collider, clears CanOpen and flips isOpened. MoveInNegative picks
 * the direction: false means the open Z is larger than the closed Z, true means it is smaller.
 */
using UnityEngine;

public class DrawOpenFunction : MonoBehaviour {
    public bool MoveInNegative;
    public GameObject Player;
    public bool CanOpen;
    public bool isOpened;
    /// <summary>
    /// Closed-position Z captured in Start; the closing branches return the drawer here.
    /// </summary>
    private float LocalPositionZ;
    public float OpenPositionZ;
	// Use this for initialization
	void Start () {
        Player = GameObject.FindWithTag("Player");
        LocalPositionZ = gameObject.transform.localPosition.z;
        CanOpen = false;
        isOpened = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(CanOpen == true && isOpened == false && MoveInNegative == false)
        {
            Vector3 Position = gameObject.transform.localPosition;
            // The strict comparison keeps translating; once Z reaches or passes the target the
            // else branch clamps it, so an overshoot such as 0.48 to 0.51 with a target of 0.5
            // lands exactly on 0.5.
            if(Position.z < OpenPositionZ)
            {
                gameObject.transform.Translate(0f, 0f, 1f * Time.deltaTime);
            }
            else
            {
                Vector3 Position2 = gameObject.transform.localPosition;
                if (Position2.z >= OpenPositionZ)
                {
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, OpenPositionZ);
                    gameObject.GetComponent<Collider>().enabled = true;
                    // Clearing CanOpen stops Update's movement until the next click sets it again.
                    CanOpen = false;
                    isOpened = true;
                }
            }
        }
        else if (CanOpen == true && isOpened == true && MoveInNegative == false)
        {
            Vector3 Position = gameObject.transform.localPosition;
            if (Position.z > LocalPositionZ)
            {
                gameObject.transform.Translate(0f, 0f, (-1f) * Time.deltaTime);
            }
            else
            {
                Vector3 Position2 = gameObject.transform.localPosition;
                if (Position2.z <= LocalPositionZ)
                {
                    gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, LocalPositionZ);
                    gameObject.GetComponent<Collider>().enabled = true;
                    CanOpen = false;
                    isOpened = false;
                }
            }
        }

        // This block is separate from the chain above, whose conditions all require MoveInNegative
        // false, so only one direction's logic acts in a frame.
        if(MoveInNegative == true)
        {
            if (CanOpen == true && isOpened == false)
            {
                Vector3 Position = gameObject.transform.localPosition;
                if (Position.z > OpenPositionZ)
                {
                    gameObject.transform.Translate(0f, 0f, (-1f) * Time.deltaTime);
                }
                else
                {
                    Vector3 Position2 = gameObject.transform.localPosition;
                    if (Position2.z <= OpenPositionZ)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, OpenPositionZ);
                        gameObject.GetComponent<Collider>().enabled = true;
                        CanOpen = false;
                        isOpened = true;
                    }
                }
            }
            else if (CanOpen == true && isOpened == true)
            {
                Vector3 Position = gameObject.transform.localPosition;
                // In the negative case closing moves Z back up toward the captured start value.
                if (Position.z < LocalPositionZ)
                {
                    gameObject.transform.Translate(0f, 0f, 1f * Time.deltaTime);
                }
                else
                {
                    Vector3 Position2 = gameObject.transform.localPosition;
                    if (Position2.z >= LocalPositionZ)
                    {
                        gameObject.transform.localPosition = new Vector3(gameObject.transform.localPosition.x, gameObject.transform.localPosition.y, LocalPositionZ);
                        gameObject.GetComponent<Collider>().enabled = true;
                        CanOpen = false;
                        isOpened = false;
                    }
                }
            }
        }
    }
    void OnMouseDown()
    {
        if (Vector3.Distance(Player.transform.position, gameObject.transform.position) <= 2f)
        {
            if(CanOpen == false)
            {
                // The collider stays off while the drawer moves, so clicks during motion are
                // ignored; Update turns it back on only on arrival.
                gameObject.GetComponent<Collider>().enabled = false;
                gameObject.GetComponent<AudioSource>().Play();
                CanOpen = true;
            }
        }
    }
}
