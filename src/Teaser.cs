/*
 * Plays a timed intro. One coroutine steps through six cameras, switching which one is active, and
 * shows and clears caption lines on ShownText. Meanwhile, Update stops the last camera's AutoMove
 * once it reaches z = -8. The sequence runs about 119.5 seconds and ends with empty text on the
 * sixth camera.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Teaser : MonoBehaviour
{
    public GameObject SCP;
    public GameObject MainCamera;
    public GameObject Camera2;
    public GameObject Camera3;
    public GameObject Camera4;
    public GameObject Camera5;
    public GameObject Camera6;
    public Text ShownText;
    // Use this for initialization
    void Start()
    {
        // Movement is switched on while this camera is still inactive, so it only starts
        // travelling once the coroutine activates it at about 101.5 s.
        Camera6.GetComponent<AutoMove>().isMoving = true;
        MainCamera.SetActive(true);
        Camera2.SetActive(false);
        Camera3.SetActive(false);
        Camera4.SetActive(false);
        Camera5.SetActive(false);
        Camera6.SetActive(false);
        ShownText.text = string.Empty;
        StartCoroutine(ThemeIntro());
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame, so the camera stops on the first frame its z is at or below -8;
        // nothing restarts it.
        if (Camera6.transform.position.z <= -8)
        {
            Camera6.GetComponent<AutoMove>().isMoving = false;
        }
    }

    /// <summary>
    /// Captions mostly follow a show-for-5-seconds, clear, pause-2-or-3 rhythm. Camera swaps happen
    /// at about 18.5, 41.5, 58.5, 76.5 and 101.5 seconds after start.
    /// </summary>
    IEnumerator ThemeIntro()
    {
        yield return new WaitForSeconds(1);
        // The main camera starts moving one second in and keeps moving for 17.5 s before the first
        // swap.
        MainCamera.GetComponent<AutoMove>().isMoving = true;
        yield return new WaitForSeconds(8);
        ShownText.text = "Nightowl Studio Presents";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(4.5f);
        // Each swap turns off the old camera in the same frame the next one is turned on, so only
        // one of these cameras is live at a time.
        MainCamera.SetActive(false);
        Camera2.SetActive(true);
        yield return new WaitForSeconds(1);
        ShownText.text = "My 6000 Horrors";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "Subjects held for study:";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "- Sparky Drones";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(3);
        Camera2.SetActive(false);
        Camera3.SetActive(true);
        yield return new WaitForSeconds(2);
        ShownText.text = "- Jeff the Killer";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "- Specimen 2";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(3);
        Camera3.SetActive(false);
        Camera4.SetActive(true);
        yield return new WaitForSeconds(3);
        ShownText.text = "- Slenderman";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "- Sparky";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(3);
        Camera4.SetActive(false);
        Camera5.SetActive(true);
        yield return new WaitForSeconds(3);
        ShownText.text = "- SCP - 173";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(3);
        ShownText.text = "- SCP - 173 - B";
        yield return new WaitForSeconds(1);
        // The animation starts one second after this caption appears, at about 88.5 s.
        SCP.GetComponent<Animation>().Play("SCPPlay");
        yield return new WaitForSeconds(4);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "- Specimen 8";
        yield return new WaitForSeconds(5);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        Camera5.SetActive(false);
        Camera6.SetActive(true);
        yield return new WaitForSeconds(2);
        ShownText.text = "- Other Subjects yet to be found.";
        yield return new WaitForSeconds(4);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "- Subject Spooky...";
        yield return new WaitForSeconds(3);
        ShownText.text = string.Empty;
        yield return new WaitForSeconds(2);
        ShownText.text = "- Unknown...";
        yield return new WaitForSeconds(3);
        ShownText.text = string.Empty;
        // Nothing follows this wait; the coroutine ends with Camera6 still active.
        yield return new WaitForSeconds(2);
    }
}
