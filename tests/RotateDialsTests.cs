/*
 * Builds four dials, each flagged as a different number, and calls RotationTime directly. Each
 * turn adds 45 degrees about y and increments only that dial's own count. Eight turns wrap both
 * count and angle to zero: three turns give count 3 and 135 degrees, and five more give 0, not 8.
 */
using UnityEngine;
using Xunit;

public class RotateDialsTests : SceneTest
{
    [Fact]
    public void EachTurnIs45DegreesAndOnlyItsOwnCountWrapsAt8()
    {
        var dials = new RotateDials[4];
        for (int n = 0; n < 4; n++)
        {
            GameObject go = Obj("Dial" + n, "Dial");
            go.AddComponent<AudioSource>();
            dials[n] = go.AddComponent<RotateDials>();
        }
        dials[0].isDial1 = dials[1].isDial2 = dials[2].isDial3 = dials[3].isDial4 = true;
        EngineHost.Frame();
        int[] Counts() => new[] { dials[0].Dial1Count, dials[1].Dial2Count, dials[2].Dial3Count, dials[3].Dial4Count };
        foreach (RotateDials d in dials) for (int i = 0; i < 3; i++) d.RotationTime();
        Assert.Equal(new[] { 3, 3, 3, 3 }, Counts());
        // dials[1] is flagged isDial2, so its Dial1Count stays 0 however often it turns.
        Assert.Equal(0, dials[1].Dial1Count);
        Assert.Equal(135f, dials[1].transform.localEulerAngles.y, 1);
        foreach (RotateDials d in dials) for (int i = 0; i < 5; i++) d.RotationTime();
        Assert.Equal(new int[4], Counts());
        Assert.Equal(Vector3.zero, dials[1].transform.localEulerAngles);
    }
}
