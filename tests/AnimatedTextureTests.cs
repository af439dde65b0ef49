using UnityEngine;
using Xunit;

public class AnimatedTextureTests : SceneTest
{
    static (Renderer, AnimatedTexture) Screen()
    {
        var r = Obj("Screen").AddComponent<Renderer>();
        r.material = new Material();
        var t = r.gameObject.AddComponent<AnimatedTexture>();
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
        Assert.Equal(0f, r2.material.GetTextureOffset("_MainTex").x);
    }

    [Fact]
    public void RandomModeFlipsDirectionsAndPositionFourHolds()
    {
        var (r, t) = Screen();
        t.isRandomPositions = true; t.CounterPosition = 4;
        Run(0.9f);
        Assert.Equal(0f, r.material.GetTextureOffset("_MainTex").x);
        Run(3f);
        Vector2 o = r.material.GetTextureOffset("_MainTex");
        Assert.InRange(t.CounterPosition, 0, 3);
        Assert.Equal(Time.time, System.Math.Abs(o.x), 1);
        Assert.Equal(Time.time / 2, System.Math.Abs(o.y), 1);
    }
}
