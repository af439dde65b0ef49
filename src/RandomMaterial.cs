using UnityEngine;

/// <summary>
/// Puts a random material of its list on this object's Renderer every ChangeTime seconds.
/// CancelInvoke holds it; calling Start again restarts it.
/// </summary>
public class RandomMaterial : MonoBehaviour
{
    public Material[] Materials;
    public float ChangeTime = 0.5f;

    public void Start()
    {
        InvokeRepeating("ChangeMaterial", 0, ChangeTime);
    }

    void ChangeMaterial()
    {
        GetComponent<Renderer>().material = Materials[Random.Range(0, Materials.Length)];
    }
}
