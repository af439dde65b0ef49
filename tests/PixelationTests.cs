/*
 * Checks the Pixelation camera effect. With a shader it blits through a material whose block
 * vectors come from the camera aspect; without one it disables itself and blits nothing.
 */
using Assets.Pixelation.Scripts;
using UnityEngine;
using Xunit;

public class PixelationTests : SceneTest
{
    static Camera Cam(string tag, Shader shader)
    {
        var cam = Obj("Camera", tag).AddComponent<Camera>();
        // With aspect 2 the expected BlockCount is 128 by 64, and BlockSize is the reciprocal of
        // each, 1/128 by 1/64.
        cam.aspect = 2f;
        cam.gameObject.AddComponent<Pixelation>().shader = shader;
        return cam;
    }

    [Fact]
    public void SetsBlockCountAndSizeFromTheAspectOrSwitchesOffWithoutShader()
    {
        Camera main = Cam("MainCamera", new Shader()), bare = Cam("Untagged", null);
        EngineHost.Frame();
        Assert.False(bare.GetComponent<Pixelation>().enabled);
        // The disabled component must not blit, so lastBlitMaterial stays null until the main
        // camera renders.
        EngineHost.RenderImage(bare, new RenderTexture(), new RenderTexture());
        Assert.Null(Graphics.lastBlitMaterial);
        EngineHost.RenderImage(main, new RenderTexture(), new RenderTexture());
        Material m = Graphics.lastBlitMaterial;
        Assert.Same(main.GetComponent<Pixelation>().shader, m.shader);
        Assert.Equal(new Vector4(128, 64, 0, 0), m.GetVector("BlockCount"));
        Assert.Equal(new Vector4(1 / 128f, 1 / 64f, 0, 0), m.GetVector("BlockSize"));
    }
}
