/*
 * Checks DoorOpening. Door places a solid door on the z axis with MoveX and AfterMoveX of 1, so a
 * click slides it one unit along x and the next click slides it back. Button doors and doors 3
 * units away ignore clicks.
 */
using UnityEngine;
using Xunit;

public class DoorOpeningTests : SceneTest
{
    static DoorOpening Door(float z)
    {
        GameObject go = Solid("Door");
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<AudioSource>();
        var d = go.AddComponent<DoorOpening>();
        d.MoveX = 1; d.AfterMoveX = 1; d.AfterMoveZ = z;
        return d;
    }

    [Fact]
    public void ClickSlidesToAfterPositionAndNextClickBack()
    {
        Obj("Player", "Player");
        DoorOpening d = Door(1.5f);
        d.isBigMetalDoor = true;
        // The big metal door plays its loop clip while it slides. The clip is still playing at 0.5
        // s and has stopped once the door rests at 1.5 s.
        d.DoorMetalBigLoop = Clip(3);
        var audio = d.GetComponent<AudioSource>();
        EngineHost.Frame();
        EngineHost.Click(d.gameObject);
        Run(0.5f);
        Assert.True(audio.isPlaying);
        Run(1f);
        Assert.Equal(new Vector3(1, 0, 1.5f), d.transform.position);
        Assert.Contains(d.DoorMetalBigLoop, audio.played);
        Assert.False(audio.isPlaying);
        EngineHost.Click(d.gameObject);
        Run(1.5f);
        Assert.Equal(new Vector3(0, 0, 1.5f), d.transform.position);
    }

    [Fact]
    public void ButtonDoorAndFarDoorIgnoreClicks()
    {
        Obj("Player", "Player");
        // The near door is 1 unit away but is a button door, and the far door is 3 units away.
        // Neither moves in 1.5 s.
        DoorOpening near = Door(1), far = Door(3);
        near.isButtonDoor = true;
        EngineHost.Frame();
        EngineHost.Click(near.gameObject);
        EngineHost.Click(far.gameObject);
        Run(1.5f);
        Assert.Equal(new Vector3(0, 0, 1), near.transform.position);
        Assert.Equal(new Vector3(0, 0, 3), far.transform.position);
    }
}
