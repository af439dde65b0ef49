/*
 * Checks that AnimationTalking holds a jaw at its original z angle of 10 until CanTalk is set,
 * then swings it between 10 and the opened angle of 20.
 */
using UnityEngine;
using Xunit;

public class AnimationTalkingTests : SceneTest
{
    [Fact]
    public void JawSwingsOpenAndShutWhileTalking()
    {
        var jaw = Obj("Jaw").AddComponent<AnimationTalking>();
        jaw.OriginalPosition = new Vector3(0, 0, 10);
        jaw.OpenedPosition = new Vector3(0, 0, 20);
        Run(0.5f, 0.02f);
        Assert.Equal(10f, jaw.transform.localEulerAngles.z, 2);
        jaw.CanTalk = true;
        int opened = 0; bool open = false;
        for (int i = 0; i < 150; i++)
        {
            EngineHost.Frame();
            float z = jaw.transform.localEulerAngles.z;
            // Each end may be overshot by 1.5 degrees. A swing counts once z reaches 20 and rearms
            // only after z falls back to 10, so 150 frames must hold 2 to 10 full swings.
            Assert.InRange(z, 8.5f, 21.5f);
            if (!open && z >= 20) { open = true; opened++; }
            if (z <= 10) open = false;
        }
        Assert.InRange(opened, 2, 10);
    }
}
