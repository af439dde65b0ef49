/*
 * Each RotationTime call turns this object 45 degrees about Y, plays Blip, and advances the
 * counter of every dial flag that is set. Each counter wraps at eight, so it tracks which
 * 45-degree position the dial is in.
 */
using UnityEngine;

public class RotateDials : MonoBehaviour {

    public bool isDial1;
    public bool isDial2;
    public bool isDial3;
    public bool isDial4;

    public int Dial1Count;
    public int Dial2Count;
    public int Dial3Count;
    public int Dial4Count;

    public AudioClip Blip;

   // Use this for initialization
   void Start(){
    Dial1Count = 0;
    Dial2Count = 0;
    Dial3Count = 0;
    Dial4Count = 0;
   
   }

    public void RotationTime()
    {
        gameObject.transform.Rotate(0,45,0);
        GetComponent<AudioSource>().PlayOneShot(Blip);

        if (isDial1)
        {
            Dial1Count += 1;
            // Eight steps of 45 degrees make a full turn, so 7 steps to 8 and is reset to 0;
            // counters stay within 0 to 7.
            if (Dial1Count == 8)
            {
                Dial1Count = 0;
            }
        }

        if (isDial2)
        {
            Dial2Count += 1;

            if (Dial2Count == 8)
            {
                Dial2Count = 0;
            }
        }

        if (isDial3)
        {
            Dial3Count += 1;

            if (Dial3Count == 8)
            {
                Dial3Count = 0;
            }
        }

        if (isDial4)
        {
            Dial4Count += 1;

            if (Dial4Count == 8)
            {
                Dial4Count = 0;
            }
        }
    }
}
