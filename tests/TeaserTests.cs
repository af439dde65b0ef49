/*
 * Drives the teaser's scripted timeline through simulated time and checks the caption text, which
 * camera is active, the SCP animation and where the sixth camera's backward drift halts.
 */
using UnityEngine;
using Xunit;

public class TeaserTests : SceneTest
{
    /// <summary>
    /// Builds a wired teaser in which the main camera drifts +1 and the sixth camera -2 along Z,
    /// with the sixth camera starting at the given Z.
    /// </summary>
    static Teaser Scene(float camera6Z)
    {
        var teaser = Inspector.Wire(Obj("Teaser").AddComponent<Teaser>());
        teaser.MainCamera.AddComponent<AutoMove>().MoveZAxis = 1;
        teaser.Camera6.AddComponent<AutoMove>().MoveZAxis = -2;
        teaser.Camera6.transform.position = new Vector3(0, 0, camera6Z);
        return teaser;
    }

    [Fact]
    public void TimelineCutsCamerasShowsCaptionsAndCamera6StopsAtMinus8()
    {
        Teaser teaser = Scene(0);
        // The runs add up: first caption by 9.2 s, cut to Camera2 by 18.7 s, SCP caption and
        // animation by 88.7 s, Camera6 by 101.7 s, blank caption by 120.2 s.
        Run(9.2f);
        Assert.Equal("Nightowl Studio Presents", teaser.ShownText.text);
        Assert.True(teaser.MainCamera.transform.position.z > 7);
        Run(9.5f);
        Assert.True(teaser.Camera2.activeSelf);
        Assert.False(teaser.MainCamera.activeSelf);
        Run(70f);
        Assert.Equal("- SCP - 173 - B", teaser.ShownText.text);
        Assert.Equal("SCPPlay", teaser.SCP.GetComponent<Animation>().playing);
        Run(13f);
        Assert.True(teaser.Camera6.activeSelf);
        Assert.False(teaser.Camera5.activeSelf);
        Run(18.5f);
        Assert.Equal("", teaser.ShownText.text);
        // Starting from 0 and moving toward negative Z, Camera6 must halt near -8, with a little
        // overshoot allowed.
        Assert.InRange(teaser.Camera6.transform.position.z, -8.3f, -8f);
    }

    [Fact]
    public void Camera6PlacedPastTheStopNeverMoves()
    {
        // Starting at -10, already past the stop, Camera6 stays put through the whole timeline.
        Teaser teaser = Scene(-10);
        Run(110f);
        Assert.True(teaser.Camera6.activeSelf);
        Assert.Equal(-10f, teaser.Camera6.transform.position.z);
    }
}
