/*
 * Checks that AnimatedTexture scrolls the _MainTex offset with time. It moves the first material
 * by default, or the indexed one when isSecondTexture is set. In random mode, CounterPosition
 * picks the signs of the two directions.
 */
using UnityEngine;
using Xunit;

public class AnimatedTextureTests : SceneTest
{
    static (Renderer, AnimatedTexture) Screen()
    {
        var r = Obj("Screen").AddComponent<Renderer>();
        r.material = new Material();
        var t = r.gameObject.AddComponent<AnimatedTexture>();
        // With these speeds, 2 s of Run give an offset of (2, 1): x grows at 1 per second and y at
        // 0.5.
        t.YSpeed = 0.5f; t.ZSpeed = 1f;
        return (r, t);
    }

    [Fact]
    public void OffsetFollowsTimeOnTheChosenMaterial()
    {
        var (r, _) = Screen();
        var (r2, t2) = Screen();
        r2.materials = new[] { new Material(), new Material() };
        t2.isSecondTexture = true; t2.NumberMaterialToAdust = 1;
        Run(2f);
        Vector2 o = r.material.GetTextureOffset("_MainTex");
        Assert.Equal(2f, o.x, 3); Assert.Equal(1f, o.y, 3);
        Assert.Equal(2f, r2.materials[1].GetTextureOffset("_MainTex").x, 3);
        // The second screen's first material stays at zero, so only material index 1 scrolls.
        Assert.Equal(0f, r2.material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void RandomModeFlipsDirectionsAndPositionFourHolds()
    {
        var (r, t) = Screen();
        // CounterPosition 4 must leave the offset at zero. Values 0 to 3 give the sign pairs
        // checked below: 0 is (+,+), 1 is (+,-), 2 is (-,+) and 3 is (-,-).
        t.isRandomPositions = true; t.CounterPosition = 4;
        Run(0.9f);
        Assert.Equal(0f, r.material.GetTextureOffset("_MainTex").x);
        for (int c = 0; c < 4; c++)
        {
            t.CounterPosition = c;
            EngineHost.Frame();
            Vector2 o = r.material.GetTextureOffset("_MainTex");
            Assert.Equal(c < 2 ? Time.time : -Time.time, o.x, 3);
            Assert.Equal(c % 2 == 0 ? Time.time / 2 : -Time.time / 2, o.y, 3);
        }
        Run(3f);
        Assert.InRange(t.CounterPosition, 0, 3);
    }
}
