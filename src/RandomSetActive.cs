using UnityEngine;

/// <summary>
/// Shows one random object of its group at a time, changing every RepeatTime seconds, until
/// "RandomShowingItem" is cancelled.
/// </summary>
public class RandomSetActive : MonoBehaviour
{
    public GameObject[] ItemGroup;
    public float RepeatTime = 1f;

    void Start()
    {
        InvokeRepeating("RandomShowingItem", 0, RepeatTime);
    }

    void RandomShowingItem()
    {
        int Chosen = Random.Range(0, ItemGroup.Length);
        for (int i = 0; i < ItemGroup.Length; ++i)
        {
            ItemGroup[i].SetActive(i == Chosen);
        }
    }
}
