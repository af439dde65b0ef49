/*
 * Checks in the NightWatch scene that each click on the right door toggles it and moves the power
 * meter along with it. Opening sets TimeDrain to 6 and the bar scale to 0.2, and closing sets them
 * back to 5 and 0.3.
 */
using UnityEngine;
using Xunit;

public class FnaFDoorDrainTests : NightWatch
{
    [Fact]
    public void EachClickKeepsThePowerMeterInStepWithTheDoor()
    {
        EngineHost.Frame(0.1f);
        EngineHost.Click(Right.gameObject);
        Assert.True(Right.isOpen);
        Assert.Equal(6, Power.TimeDrain);
        Assert.Equal(0.2f, Power.UsageLevel.transform.localScale.x, 4);
        EngineHost.Click(Right.gameObject);
        Assert.False(Right.isOpen);
        Assert.Equal(5, Power.TimeDrain);
        Assert.Equal(0.3f, Power.UsageLevel.transform.localScale.x, 4);
    }
}
