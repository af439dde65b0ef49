/*
 * Checks CameraShake. While shakeDuration is 0 the camera stays at rest. A duration of 1 keeps the
 * camera within shakeAmount 0.5 of rest. With decreaseFactor 2 the duration runs out after 1 / 2 =
 * 0.5 s, inside the 0.7 s run, and the camera returns exactly to rest.
 */
using UnityEngine;
using Xunit;

public class CameraShakeTests : SceneTest
{
    [Fact]
    public void ShakesAroundTheRestPositionThenSettles()
    {
        GameObject cam = Obj("Cam");
        var rest = new Vector3(0, 1, 0);
        cam.transform.localPosition = rest;
        var s = cam.AddComponent<CameraShake>();
        s.shakeAmount = 0.5f; s.decreaseFactor = 2;
        Run(0.3f);
        Assert.Equal(rest, cam.transform.localPosition);
        s.shakeDuration = 1;
        EngineHost.Frame(0.1f);
        Assert.NotEqual(rest, cam.transform.localPosition);
        Assert.InRange(Vector3.Distance(rest, cam.transform.localPosition), 0f, 0.5f);
        Run(0.6f);
        Assert.Equal(0f, s.shakeDuration);
        Assert.Equal(rest, cam.transform.localPosition);
    }
}
