/*
 * Checks DoorButtonFunction driving a vertical DoorSlideFunction between y 0 and y 1. Button
 * builds the player, a door at x 3 and a button at z 1, each with an audio source. It runs one
 * frame before returning the button.
 */
using UnityEngine;
using Xunit;

public class DoorButtonFunctionTests : SceneTest
{
    static DoorButtonFunction Button(bool locked)
    {
        Obj("Player", "Player");
        GameObject door = Solid("Door");
        door.transform.position = new Vector3(3, 0, 0);
        door.AddComponent<AudioSource>();
        var slide = door.AddComponent<DoorSlideFunction>();
        slide.isVertical = true; slide.OpenedPositionY = 1; slide.MoveSpeed = 1; slide.isButtonOperated = true;
        GameObject go = Solid("Button");
        go.transform.position = new Vector3(0, 0, 1);
        go.AddComponent<AudioSource>();
        var b = go.AddComponent<DoorButtonFunction>();
        b.RelatedDoor = door; b.isLocked = locked; b.Locked = Clip(1); b.Unlocked = Clip(1);
        EngineHost.Frame();
        return b;
    }

    [Fact]
    public void PressTogglesDoorWithOneSecondBeforeNextPress()
    {
        DoorButtonFunction b = Button(false);
        // Only one of these three clicks counts: a second click in the same frame and a click 0.9
        // s later both pass without effect. So at 1.2 s the door is at y 1, and the unlocked sound
        // has played once.
        EngineHost.Click(b.gameObject);
        EngineHost.Click(b.gameObject);
        Run(0.9f);
        EngineHost.Click(b.gameObject);
        Run(0.3f);
        Assert.Equal(1f, b.RelatedDoor.transform.position.y);
        Assert.Equal(new[] { b.Unlocked }, b.GetComponent<AudioSource>().played);
        EngineHost.Click(b.gameObject);
        Run(1.5f);
        Assert.Equal(0f, b.RelatedDoor.transform.position.y);
    }

    [Fact]
    public void LockedOrFarButtonLeavesDoorShut()
    {
        DoorButtonFunction b = Button(true);
        // A locked click plays only the locked sound. Once unlocked but moved 2.5 units off, the
        // button plays nothing, and the door stays at y 0.
        EngineHost.Click(b.gameObject);
        b.isLocked = false;
        b.transform.position = new Vector3(0, 0, 2.5f);
        EngineHost.Click(b.gameObject);
        Run(1.5f);
        Assert.Equal(new[] { b.Locked }, b.GetComponent<AudioSource>().played);
        Assert.Equal(0f, b.RelatedDoor.transform.position.y);
    }
}
