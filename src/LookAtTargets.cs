/*
 * Turns this object toward a target, either at once or smoothly each frame. The target comes from
 * the Inspector, from a tag lookup in Start, or from a random pick every 0.4 s.
 */
using UnityEngine;

public class LookAtTargets : MonoBehaviour
{
    public bool isRotateOverTime;
    public bool OnAllAxis;
    public bool TargetPlayer;
    public bool TargetPlayerCamera;
    public bool isRandomLook;
    public float Speed;
    public Transform LookAtUnit;

    public Transform[] RandomLookAtUnit;

    /// <summary>
    /// TargetPlayerCamera is checked second, so it wins when both flags are set. Other scripts call
    /// this again to re-find the target.
    /// </summary>
    public void Start()
    {
        if (TargetPlayer)
        {
            LookAtUnit = GameObject.FindWithTag("Player").transform;
        }

        if (TargetPlayerCamera)
        {
            LookAtUnit = GameObject.FindWithTag("MainCamera").transform;
        }

        if (isRandomLook)
        {
            InvokeRepeating("RandomPicking", 0f, 0.4f);
        }
    }

    /// <summary>
    /// In random mode it aims instantly on each pick, and Update does nothing while isRandomLook is
    /// set.
    /// </summary>
    public void RandomPicking()
    {
        int index = Random.Range(0, RandomLookAtUnit.Length);
        LookAtUnit = RandomLookAtUnit[index];

        transform.LookAt(LookAtUnit);
    }

    void Update()
    {
        if (isRotateOverTime && !isRandomLook && LookAtUnit != null)
        {
            var direction = LookAtUnit.position - transform.position;

            if (!OnAllAxis)
            {
                // Zeroing y limits the turn to rotation about the vertical axis.
                direction.y = 0;
            }

            var rotation = Quaternion.LookRotation(direction);

            // The Slerp factor is Speed × deltaTime. At Speed 2 and 60 fps it covers about 3.3% of
            // the remaining angle per frame, so the turn eases in toward the target.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, (Speed * Time.deltaTime));
        }
        else if (!isRotateOverTime && !isRandomLook)
        {
            transform.LookAt(LookAtUnit);
        }
    }
}
