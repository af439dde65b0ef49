/*
 * Drives a vertical door through the engine host and checks both how it moves and how it changes a
 * power meter. Each test creates a tagged player object and adds the door component. It then lets
 * one frame pass so the components start up, clicks the door, runs simulated time and asserts the
 * results.
 */
using UnityEngine;
using Xunit;

public class DoorOpeningVerticalTests : SceneTest
{
    [Fact]
    public void ClickRaisesDoorAndPowerMeterFollowsOpenAndClose()
    {
        Obj("Player", "Player");
        Obj("GameMechanic", "GameMechanic");
        var power = Obj("Power", "PowerUsage").AddComponent<PowerUsage>();
        power.TimeDrain = 5; power.UsageDrain = 0.5f; power.UsageLevel = Obj("Bar");
        GameObject go = Solid("Door");
        go.transform.position = new Vector3(0, 0, 1);
        go.AddComponent<AudioSource>();
        var d = go.AddComponent<DoorOpeningVertical>();
        d.MoveY = 1; d.AfterMoveY = 1; d.AfterMoveZ = 1;
        // One frame runs before the click so that the door's start-up code has run and the click
        // reaches a component that has been set up.
        EngineHost.Frame();
        EngineHost.Click(go);
        Run(1.5f);
        Assert.Equal(new Vector3(0, 1, 1), go.transform.position);
        // Opening raises TimeDrain from 5 to 6 and sets the bar scale to 0.4. Closing returns
        // TimeDrain to 5, and UsageDrain is still 0.5 afterwards.
        Assert.Equal(6, power.TimeDrain);
        Assert.Equal(0.4f, power.UsageLevel.transform.localScale.x, 4);
        EngineHost.Click(go);
        Run(1.5f);
        Assert.Equal(new Vector3(0, 0, 1), go.transform.position);
        Assert.Equal(5, power.TimeDrain);
        Assert.Equal(0.5f, power.UsageDrain, 4);
    }

    [Fact]
    public void ClickFromTooFarIsIgnored()
    {
        Obj("Player", "Player");
        GameObject go = Solid("Door");
        // The player is at the default origin and the door is 2.5 units away, so the click must be
        // rejected: CanMove stays false and the door's y stays 0.
        go.transform.position = new Vector3(0, 0, 2.5f);
        var d = go.AddComponent<DoorOpeningVertical>();
        d.MoveY = 1; d.AfterMoveY = 1;
        EngineHost.Frame();
        EngineHost.Click(go);
        Run(1.5f);
        Assert.False(d.CanMove);
        Assert.Equal(0f, go.transform.position.y);
    }
}
