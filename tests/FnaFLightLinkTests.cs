/*
 * Checks that a light-link component keeps its children's renderers hidden while the linked light
 * is off, and shows all of them one frame after Aim.
 */
using UnityEngine;
using Xunit;

public class FnaFLightLinkTests : NightWatch
{
    [Fact]
    public void ChildRenderersShowOnlyWhileTheLinkedLightIsOn()
    {
        GameObject unit = Obj("Animatronic");
        Renderer[] parts = { Obj("Head", "Untagged", unit).AddComponent<Renderer>(), Obj("Body", "Untagged", unit).AddComponent<Renderer>() };
        unit.AddComponent<FnaFLightLink>().LightLink = Switch.ItemToUse;
        EngineHost.Frame(0.1f);
        Assert.DoesNotContain(parts, p => p.enabled);
        Aim();
        EngineHost.Frame(0.1f);
        Assert.All(parts, p => Assert.True(p.enabled));
    }
}
