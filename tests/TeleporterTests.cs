/*
 * Checks that a teleporter disables its button's collider by the first frame, so the button cannot
 * be clicked yet.
 */
using UnityEngine;
using Xunit;

public class TeleporterTests : SceneTest
{
    [Fact]
    public void ButtonCannotBeClickedFromTheStart()
    {
        GameObject button = Solid("TeleporterButton");
        Obj("Teleporter").AddComponent<Teleporter>().TeleporterButton = button;
        EngineHost.Frame();
        Assert.False(button.GetComponent<Collider>().enabled);
    }
}
