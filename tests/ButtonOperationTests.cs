/*
 * Tests ButtonOperation against three door kinds. A sliding DoorOpening is opened by the press. A
 * vertical door's open state flips on each press. On a creature level, the button presses itself
 * when the SCP173B object comes near. Button builds the player and a solid button at z 1 with an
 * audio source and a press sound. Door gives the door its own audio source.
 */
using UnityEngine;
using Xunit;

public class ButtonOperationTests : SceneTest
{
    static ButtonOperation Button(GameObject door)
    {
        Obj("Player", "Player");
        GameObject go = Solid("Button");
        go.transform.position = new Vector3(0, 0, 1);
        go.AddComponent<AudioSource>();
        var b = go.AddComponent<ButtonOperation>();
        b.RelatedDoor = door; b.DoorButtonSoundOn = Clip(1);
        return b;
    }

    static GameObject Door()
    {
        GameObject door = Obj("Door");
        door.AddComponent<AudioSource>();
        return door;
    }

    [Fact]
    public void PressSlidesItsDoorAndBlocksClicksUntilDone()
    {
        GameObject door = Door();
        var slide = door.AddComponent<DoorOpening>();
        slide.isButtonDoor = true; slide.MoveX = 1; slide.AfterMoveX = 1;
        ButtonOperation b = Button(door);
        EngineHost.Frame();
        EngineHost.Click(b.gameObject);
        // The press turns the button's collider off. The collider must still be off when the door
        // has finished at 1.5 s and must be back by 2.2 s.
        Assert.False(b.GetComponent<Collider>().enabled);
        Run(1.5f);
        Assert.True(slide.isOpen);
        // With MoveX and AfterMoveX of 1, the door slides from the origin to x 1.
        Assert.Equal(new Vector3(1, 0, 0), door.transform.position);
        Assert.False(b.GetComponent<Collider>().enabled);
        Run(0.7f);
        Assert.True(b.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void FreddyDoorFlipsStateAndMovesVerticalDoor()
    {
        GameObject door = Door();
        var lift = door.AddComponent<DoorOpeningVertical>();
        lift.MoveY = 1; lift.AfterMoveY = 1;
        ButtonOperation b = Button(door);
        b.isFreddyDoor = true; b.isVerticalDoor = true;
        EngineHost.Frame();
        // A Freddy door starts out opened after the first frame. One click marks it closed, and
        // within 0.3 s the vertical door is moving up.
        Assert.True(b.isOpened);
        EngineHost.Click(b.gameObject);
        Assert.False(b.isOpened);
        Run(0.3f);
        Assert.True(lift.CanMove);
        Assert.True(door.transform.position.y > 0);
    }

    [Fact]
    public void OnCreatureLevelPressesItselfWhenCreatureComesNear()
    {
        GameObject door = Door();
        var slide = door.AddComponent<DoorOpening>();
        GameObject creature = Obj("SCP173B", "SCP173B");
        // The creature starts 3.5 units from the button, which sits at z 2.5. Neither that
        // distance nor the click gives a sound. Once the creature is moved to 1 unit away, the
        // button presses itself and opens the door.
        creature.transform.position = new Vector3(0, 0, 6);
        ButtonOperation b = Button(door);
        b.isSCPLevel = true;
        b.transform.position = new Vector3(0, 0, 2.5f);
        EngineHost.Frame();
        EngineHost.Click(b.gameObject);
        Run(2f);
        Assert.Empty(b.GetComponent<AudioSource>().played);
        creature.transform.position = new Vector3(0, 0, 1.5f);
        Run(1.8f);
        Assert.True(slide.isOpen);
        Assert.Equal(new[] { b.DoorButtonSoundOn }, b.GetComponent<AudioSource>().played); // one press while it stays near
    }
}
