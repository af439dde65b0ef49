/*
 * Checks a drawer that slides along z between its start and OpenPositionZ, in either direction.
 * The theory runs one target behind the start and one in front of it, to show the drawer moves at
 * one unit per second both ways and plays a sound on each toggle.
 */
using UnityEngine;
using Xunit;

public class DrawOpenFunctionTests : SceneTest
{
    static DrawOpenFunction Drawer(float z, float open)
    {
        Obj("Player", "Player");
        GameObject go = Solid("Drawer");
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<AudioSource>();
        var d = go.AddComponent<DrawOpenFunction>();
        // MoveInNegative comes from the target: with z 1, a target of 0.5 gives true and a target
        // of 1.5 gives false.
        d.OpenPositionZ = open; d.MoveInNegative = open < z;
        EngineHost.Frame();
        return d;
    }

    [Theory]
    [InlineData(0.5f)]
    [InlineData(1.5f)]
    public void OpensAndClosesAtOneUnitASecond(float open)
    {
        DrawOpenFunction d = Drawer(1, open);
        EngineHost.Click(d.gameObject);
        Run(0.3f);
        // After 0.3 s at one unit per second the drawer has covered 0.3 of the 0.5 gap, a fraction
        // of 0.6. That puts it at 0.7 for a target of 0.5 and at 1.3 for a target of 1.5.
        Assert.Equal(1 + (open - 1) * 0.6f, d.transform.position.z, 3);
        Assert.False(d.GetComponent<Collider>().enabled);
        Run(0.7f);
        Assert.True(d.isOpened);
        Assert.Equal(open, d.transform.position.z);
        EngineHost.Click(d.gameObject);
        Run(1f);
        Assert.False(d.isOpened);
        Assert.Equal(1f, d.transform.position.z);
        Assert.Equal(2, d.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void ClickFromTooFarIsIgnored()
    {
        // With the player at the origin, a drawer at z 3 is out of reach, so CanOpen stays false.
        DrawOpenFunction d = Drawer(3, 3.5f);
        EngineHost.Click(d.gameObject);
        Run(1f);
        Assert.False(d.CanOpen);
        Assert.Equal(3f, d.transform.position.z);
    }
}
