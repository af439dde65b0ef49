/*
 * Starts the button with its normal material; StargateController reads that material back when
 * resetting buttons.
 */
using UnityEngine;

public class StargateButton : MonoBehaviour
{

    public int ButtonNumber;
    public Material StargateControllerNormal;
    public Material StargateBlueController;

    // Use this for initialization
    void Start()
    {
        GetComponent<Renderer>().material = StargateControllerNormal;
    }
}
