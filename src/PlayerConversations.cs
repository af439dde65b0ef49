using UnityEngine;

/// <summary>
/// On the main camera. A left click on a character within 2 units starts its conversation. CanTalk
/// is cleared for the length of the talk, and the conversation sets it back when it has ended, so
/// a second click meanwhile does nothing.
/// </summary>
public class PlayerConversations : MonoBehaviour
{
    public bool CanTalk;
    public GameObject DetectedObject;

    void Start()
    {
        CanTalk = true;
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0) && CanTalk)
        {
            RaycastHit hit;
            Ray ray = GetComponent<Camera>().ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out hit, 2f))
            {
                if (hit.transform.GetComponent<ConversationSlenderman>() != null)
                {
                    CanTalk = false;
                    DetectedObject = hit.transform.gameObject;
                    DetectedObject.GetComponent<ConversationSlenderman>().CheckSpeeches();
                }
                else if (hit.transform.GetComponent<ConversationSparky>() != null)
                {
                    CanTalk = false;
                    DetectedObject = hit.transform.gameObject;
                    DetectedObject.GetComponent<ConversationSparky>().CheckSpeeches();
                }
            }
        }
    }
}
