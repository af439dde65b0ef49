/*
 * Fades an overlay image's alpha toward 0 or 1 by a fixed step each frame, after a start delay.
 * Start sets the starting alpha and calls StartingDelay, whose coroutine sets isUsed after
 * DelaySeconds. Update then steps the alpha until it snaps to its end value and clears isUsed.
 * Other scripts flip FadeToClear and FadeToBlack and call StartingDelay again to run a fade the
 * other way.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FaderScreen : MonoBehaviour
{

    public Image UsedImage;

    public bool FadeToClear;

    public bool FadeToBlack;

    public float FaderSpeed;

    public bool isUsed;
    public float DelaySeconds;


    // Use this for initialization
    void Start()
    {

        this.GetComponent<Image>().enabled = true;
 
        if (FadeToClear == true)
        {

            Color objectColor = UsedImage.color;
            float fadeAmount = objectColor.a;

            objectColor.a = fadeAmount;
            UsedImage.color = objectColor;

        }
        else if (FadeToBlack == true)
        {

            Color objectcolor = UsedImage.color;
            // Subtracting 1 makes an image that starts fully opaque begin at alpha 0, ready to
            // fade in.
            float fadeAmount = objectcolor.a - 1f;

            objectcolor.a = fadeAmount;
            UsedImage.color = objectcolor;

        }

        StartingDelay();

    }

	public void StartingDelay()
	{

		StartCoroutine (StartDelay());

	}

    // Update is called once per frame
    void Update()
    {

 
        // The step is per frame, not per second: with FaderSpeed 0.02, a fade from 1 to 0 takes
        // about 50 frames, so its duration depends on the frame rate.
        if (isUsed == true)
        {

            if (FadeToClear == true)
            {

                Color objectColor = UsedImage.color;
                float fadeAmount = objectColor.a - FaderSpeed;

                objectColor.a = fadeAmount;
                UsedImage.color = objectColor;

                // Near the end the alpha snaps to 0.
                if (objectColor.a <= 0.02f)
                {

                    objectColor.a = 0;
                    UsedImage.color = objectColor;
                    isUsed = false;


                }

            }
            else if (FadeToBlack == true)
            {

                Color objectcolor = UsedImage.color;
                float fadeAmount = objectcolor.a + FaderSpeed;

                objectcolor.a = fadeAmount;
                UsedImage.color = objectcolor;

                // Same as the clear branch: near the end the alpha snaps to 1.
                if (objectcolor.a >= 0.98f)
                {

                    objectcolor.a = 1;
                    UsedImage.color = objectcolor;
                    isUsed = false;


                }

            }

        }

    }

	IEnumerator StartDelay()
	{

        // Each StartingDelay call starts its own wait, and whichever ends sets isUsed; it then
        // stays set until the fade snaps to its end.
        yield return new WaitForSeconds(DelaySeconds);

		isUsed = true;

	}

}
