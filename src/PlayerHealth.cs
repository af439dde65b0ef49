using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The player's health, on the Player. Enemies lower PlayerHealthLevel and call CheckHealth; at 0
/// or below the player dies as in the levels' deaths: this session's credits are taken back and
/// the current scene starts over.
/// </summary>
public class PlayerHealth : MonoBehaviour
{
    public float PlayerHealthLevel = 100f;

    public void CheckHealth()
    {
        if (PlayerHealthLevel <= 0)
        {
            GameObject.FindWithTag("MainCamera").GetComponent<PlayerControl>().MinusCredits();
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);
        }
    }
}
