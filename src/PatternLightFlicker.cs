/*
 * Swaps this object's renderer material between an on and an off material: Start applies the one
 * matching isLightOn, and ActivatePatternLight starts a toggle that repeats every 0.3 seconds.
 */
using UnityEngine;

public class PatternLightFlicker : MonoBehaviour {

    public Material LightOn;
    public Material LightOff;
    public bool isLightOn;
    public bool AutoFlashOn;

    private void Start()
    {
        if (isLightOn == true) { GetComponent<Renderer>().material = LightOn; }
        else if (isLightOn == false){ GetComponent<Renderer>().material = LightOff; }

        if (AutoFlashOn == true) { ActivatePatternLight(); }
    }

    public void ActivatePatternLight()
    {
        // StartPattern is invoked by its name as a string, so renaming that method stops the
        // flicker.
        InvokeRepeating("StartPattern", 1f, 0.3f);
    }

    void StartPattern()
    {       
        if (isLightOn == false){ isLightOn = true; GetComponent<Renderer>().material = LightOn; }
        else if (isLightOn == true) { isLightOn = false; GetComponent<Renderer>().material = LightOff; }
    }

}
