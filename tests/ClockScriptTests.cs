/*
 * Checks that ClockScript shows the game time as hours:minutes, with an unpadded hour that wraps
 * at 24.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ClockScriptTests : SceneTest
{
    static Text Clock(float start)
    {
        Text text = Text<Text>("Clock");
        var clock = text.gameObject.AddComponent<ClockScript>();
        clock.gameTimerText = text;
        clock.speedForClock = 600;
        clock.gameTimer = start;
        return text;
    }

    [Fact]
    public void ShowsHoursAndMinutesAndWrapsAt24()
    {
        // At speedForClock 600, 6.5 s add 3900 s, which is 1 h 5 min: 12:00 becomes 13:05 and
        // 23:00 wraps to 0:05.
        Text night = Clock(12 * 3600), late = Clock(23 * 3600);
        Run(6.5f);
        Assert.Equal("13:05", night.text);
        Assert.Equal("0:05", late.text);
    }
}
