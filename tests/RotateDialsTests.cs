using UnityEngine;
using Xunit;

public class RotateDialsTests : SceneTest
{
    [Fact]
    public void EachTurnIs45DegreesAndOnlyItsOwnCountWrapsAt8()
    {
        GameObject go = Obj("Dial2", "Dial");
        go.AddComponent<AudioSource>();
        var dial = go.AddComponent<RotateDials>();
        dial.isDial2 = true;
        EngineHost.Frame();
        for (int i = 0; i < 3; i++) dial.RotationTime();
        Assert.Equal(3, dial.Dial2Count);
        Assert.Equal(135f, go.transform.localEulerAngles.y, 1);
        for (int i = 0; i < 5; i++) dial.RotationTime();
        Assert.Equal(0, dial.Dial2Count);
        Assert.Equal(0, dial.Dial1Count);
        Assert.Equal(Vector3.zero, go.transform.localEulerAngles);
    }
}
