/*
 * Moves, rotates and grows its object each frame by the enabled per-axis rates. Each rate is
 * multiplied by Time.deltaTime, so all rates are per second.
 */
using UnityEngine;

public class AutoMove : MonoBehaviour
{
    public bool isMoving;
    public float MoveXAxis;
    public float MoveYAxis;
    public float MoveZAxis;
    public bool isRotating;
    public float RotXAxis;
    public float RotYAxis;
    public float RotZAxis;
    public bool isScaling;
    public float ScaleXAxis;
    public float ScaleYAxis;
    public float ScaleZAxis;
    
    void Update()
    {
        if (isMoving)
        {
            gameObject.transform.Translate(MoveXAxis  * Time.deltaTime, MoveYAxis * Time.deltaTime, MoveZAxis * Time.deltaTime);
        }
        if (isRotating)
        {
            gameObject.transform.Rotate(RotXAxis * Time.deltaTime, RotYAxis * Time.deltaTime, RotZAxis * Time.deltaTime);
        }
        if (isScaling)
        {
            // Scale is added, not multiplied, so a ScaleXAxis of 0.5 widens x by 0.5 each second,
            // and a negative rate can carry it past zero.
            gameObject.transform.localScale += new Vector3(ScaleXAxis * Time.deltaTime, ScaleYAxis * Time.deltaTime, ScaleZAxis * Time.deltaTime);
        }
    }
}
