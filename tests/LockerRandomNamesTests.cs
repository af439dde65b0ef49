/*
 * Tests LockerRandomNames. After half a second it fills its text with one of NameToUse, with
 * FellowPlayer when isFellowPlayer is set, or with the user name marked as you when isComputerName
 * is also set.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LockerRandomNamesTests : SceneTest
{
    static (Text, LockerRandomNames) Locker()
    {
        var t = Text<Text>("NameTag");
        var l = t.gameObject.AddComponent<LockerRandomNames>();
        l.NameText = t;
        l.NameToUse = new[] { "Ann", "Bob" };
        return (t, l);
    }

    [Fact]
    public void NameTagIsFilledAfterHalfASecond()
    {
        var (listed, _) = Locker();
        var (fellow, f) = Locker();
        f.isFellowPlayer = true;
        var (you, y) = Locker();
        y.isFellowPlayer = y.isComputerName = true;
        // The text is still empty at 0.4 s and filled by 0.6 s.
        Run(0.4f);
        Assert.Equal("", listed.text);
        Run(0.2f);
        Assert.Contains(listed.text, new[] { "Ann", "Bob" });
        Assert.Equal("FellowPlayer", fellow.text);
        Assert.Equal(System.Environment.UserName + " - (YOU)", you.text);
    }
}
