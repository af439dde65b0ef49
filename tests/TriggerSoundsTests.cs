/*
 * Checks that a trigger plays its clip only for objects tagged HammerHit, and that with
 * disableTrigger set it plays the clip once however many hits follow.
 */
using UnityEngine;
using Xunit;

public class TriggerSoundsTests : SceneTest
{
    [Fact]
    public void HammerHitPlaysTheClipOnceWhenTheTriggerDisables()
    {
        GameObject bell = Solid("Bell"), hammer = Solid("Hammer", "HammerHit");
        bell.GetComponent<Collider>().isTrigger = true;
        var source = bell.AddComponent<AudioSource>();
        var t = bell.AddComponent<TriggerSounds>();
        t.AudioToPlay = Clip(1f);
        t.disableTrigger = true;
        Run(0.1f);
        // An untagged crate must play nothing.
        EngineHost.Touch(Solid("Crate"), bell);
        Assert.Empty(source.played);
        EngineHost.Touch(hammer, bell);
        EngineHost.Touch(hammer, bell);
        Assert.Equal(new[] { t.AudioToPlay }, source.played);
    }
}
