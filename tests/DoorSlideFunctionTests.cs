/*
 * Checks a sliding door that moves between its starting z of 1.5 and OpenedPositionZ 0.5 at speed
 * 1. Three triggers each toggle it: a click, the remote-access call, and trigger contact from an
 * object tagged SCP173B. Each toggle plays one sound. A locked door ignores both the click and the
 * remote call, and an unlocked door moved to 2.5 ignores the click because it is too far.
 */
using UnityEngine;
using Xunit;

public class DoorSlideFunctionTests : SceneTest
{
    /// <summary>
    /// Returns the component after one frame, so its start-up code has already run. The locked
    /// argument sets isLocked.
    /// </summary>
    static DoorSlideFunction Door(bool locked)
    {
        Obj("Player", "Player");
        GameObject go = Solid("Door");
        go.transform.position = new Vector3(0, 0, 1.5f);
        go.AddComponent<AudioSource>();
        var d = go.AddComponent<DoorSlideFunction>();
        d.isHorizontal = true; d.OpenedPositionZ = 0.5f; d.MoveSpeed = 1; d.isLocked = locked;
        EngineHost.Frame();
        return d;
    }

    [Fact]
    public void ClickRemoteAndCreatureContactEachToggleTheDoor()
    {
        DoorSlideFunction d = Door(false);
        EngineHost.Click(d.gameObject);
        Run(1.5f);
        Assert.Equal(0.5f, d.transform.position.z);
        d.DoorFunctionRemoteAccess();
        Run(1.5f);
        Assert.Equal(1.5f, d.transform.position.z);
        GameObject creature = Solid("SCP173B", "SCP173B");
        creature.GetComponent<Collider>().isTrigger = true;
        // Contact from a trigger collider tagged SCP173B opens the door again, which brings the
        // sound count to three.
        EngineHost.Touch(creature, d.gameObject);
        Run(1.5f);
        Assert.Equal(0.5f, d.transform.position.z);
        Assert.Equal(3, d.GetComponent<AudioSource>().played.Count);
    }

    [Fact]
    public void LockedOrFarDoorDoesNotMove()
    {
        DoorSlideFunction d = Door(true);
        EngineHost.Click(d.gameObject);
        d.DoorFunctionRemoteAccess();
        d.isLocked = false;
        // The door is unlocked and then moved 2.5 units away, so distance is the only thing that
        // can block this click.
        d.transform.position = new Vector3(0, 0, 2.5f);
        EngineHost.Click(d.gameObject);
        Run(1.5f);
        Assert.Equal(2.5f, d.transform.position.z);
        Assert.Empty(d.GetComponent<AudioSource>().played);
    }
}
