/*
 * Checks a screen fader that waits DelaySeconds, enables its image, then fades the alpha at
 * FaderSpeed. It can be restarted in the other direction with StartingDelay.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FaderScreenTests : SceneTest
{
    [Fact]
    public void FadesToClearAfterTheDelayThenToBlackWhenRestarted()
    {
        var img = Text<Image>("Fader");
        img.enabled = false;
        img.color = new Color(0, 0, 0, 1);
        var f = img.gameObject.AddComponent<FaderScreen>();
        f.UsedImage = img; f.FadeToClear = true; f.FaderSpeed = 0.1f; f.DelaySeconds = 1;
        // Exactly at the one-second delay the image is on but still opaque. Two more seconds bring
        // the alpha near 0 and clear isUsed.
        Run(1f);
        Assert.True(img.enabled);
        Assert.Equal(1f, img.color.a);
        Run(2f);
        Assert.InRange(img.color.a, -0.01f, 0.02f);
        Assert.False(f.isUsed);
        f.FadeToClear = false; f.FadeToBlack = true;
        f.StartingDelay();
        // After the restart, the delay keeps the screen clear for 0.9 s before it fades to black.
        Run(0.9f);
        Assert.InRange(img.color.a, -0.01f, 0.02f);
        Run(2f);
        Assert.InRange(img.color.a, 0.98f, 1.01f);
    }
}
