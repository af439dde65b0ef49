/*
 * Loads the spooky mansion level, gives the player session credits, then touches the player with
 * drones one at a time to check the health cost of each contact and the restart that follows. The
 * restart reloads the same scene and takes away credits earned during the session.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayerHealthTests : SceneTest
{
    [Fact]
    public void DronesTouchingThePlayerCostTwentyEachUntilTheSceneStartsOverWithoutTheSessionCredits()
    {
        SceneManager.LoadScene("Level3SpookyMansion");
        EngineHost.Frame();
        Rig rig = PlayerRig();
        var health = rig.Player.GetComponent<PlayerHealth>();
        PlayerPrefs.SetInt("TotalCredits", 500);
        Solid("Credit", "Credit").transform.position = new Vector3(0, 1, 1.5f);
        EngineHost.Frame();
        Input.PressMouseButton(0);
        EngineHost.Frame();
        Assert.True(PlayerPrefs.GetInt("TotalCredits") > 500);

        for (int i = 0; i < 6; i++)
        {
            GameObject drone = Solid("Drone");
            drone.GetComponent<Collider>().isTrigger = true;
            var enemy = drone.AddComponent<EnemyHealthRegular>();
            // Only the first drone is not a Sparky v1; it is left standing and costs nothing. Each
            // Sparky v1 is destroyed on contact and costs 20: health goes 100, 80, 60, 40, 20, and
            // at the fifth one it reaches 0 and the level reloads, so ScenesLoaded grows from 1 to
            // 2.
            enemy.isSparkyv1 = i > 0;
            enemy.DeathEffect = Obj("Spark");
            EngineHost.Frame();
            EngineHost.Touch(drone, rig.Player);
            EngineHost.Frame();
            Assert.Equal(i == 0, drone != null);
            Assert.Equal(i < 5 ? 1 : 2, EngineHost.ScenesLoaded.Count);
            Assert.Equal(100 - 20 * (i == 0 ? 0 : i), health.PlayerHealthLevel);
        }
        Assert.Equal("Level3SpookyMansion", EngineHost.ScenesLoaded[1]);
        // Back to 500 means the credit gained from the earlier click was removed on reload.
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCredits"));
    }
}
