/*
 * Tests LookAtTargets, with lookers placed at the origin. It covers facing the player or the
 * player's camera at once, turning over time at a given speed, holding still with no target, and
 * random looking between set transforms.
 */
using UnityEngine;
using Xunit;

public class LookAtTargetsTests : SceneTest
{
    static LookAtTargets Looker(bool player, bool camera)
    {
        var l = Obj("Looker").AddComponent<LookAtTargets>();
        l.TargetPlayer = player; l.TargetPlayerCamera = camera;
        return l;
    }

    [Fact]
    public void FacesPlayerOrCameraAtOnceOrTurnsOverTime()
    {
        GameObject player = Obj("Player", "Player");
        player.transform.position = new Vector3(10, 0, 0);
        // The camera child sits 5 above the player at (10,0,0), so its world position is (10,5,0).
        Obj("Cam", "MainCamera", player).transform.localPosition = new Vector3(0, 5, 0);
        LookAtTargets atPlayer = Looker(true, false), atCamera = Looker(true, true), turner = Looker(false, true);
        turner.isRotateOverTime = true; turner.Speed = 2;
        LookAtTargets lost = Looker(false, false);
        lost.isRotateOverTime = true;
        EngineHost.Frame(0.1f);
        Assert.Equal(new Vector3(1, 0, 0), atPlayer.transform.forward);
        Assert.Equal(new Vector3(10, 5, 0).normalized, atCamera.transform.forward);
        Vector3 f = turner.transform.forward;
        // After 0.1 s at speed 2 the turner is only partway toward +x and stays level. By 8 s it
        // faces +x exactly, while the looker with no target keeps its forward.
        Assert.InRange(f.x, 0.1f, 0.9f);
        Assert.Equal(0f, f.y, 4);
        Run(8f);
        Assert.Equal(new Vector3(1, 0, 0), turner.transform.forward);
        Assert.Equal(Vector3.forward, lost.transform.forward);
    }

    [Fact]
    public void RandomLookPicksAmongItsTargets()
    {
        GameObject a = Obj("A"), b = Obj("B");
        a.transform.position = new Vector3(0, 0, 5);
        b.transform.position = new Vector3(5, 0, 0);
        LookAtTargets l = Looker(false, false);
        l.isRandomLook = true;
        l.RandomLookAtUnit = new[] { a.transform, b.transform };
        var seen = new System.Collections.Generic.HashSet<Transform>();
        // Every 0.4 s the looker faces its current pick from the origin, and over twenty picks
        // both targets turn up.
        for (int i = 0; i < 20; i++)
        {
            Run(0.4f);
            seen.Add(l.LookAtUnit);
            Assert.Equal((l.LookAtUnit.position).normalized, l.transform.forward);
        }
        Assert.Equal(2, seen.Count);
    }
}
