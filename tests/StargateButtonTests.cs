/*
 * Checks a stargate keypad button under a player rig. A forward click in level 4 turns it blue,
 * disables its collider, appends its ButtonNumber to the controller's CodeEntered and places a
 * copy at ScreenShow. Scene already clicks once after setup, so the extra click in the first test
 * shows a second press adds nothing.
 */
using UnityEngine;
using Xunit;

public class StargateButtonTests : SceneTest
{
    GameObject button;
    StargateController unit;

    void Scene(bool level4)
    {
        Rig rig = PlayerRig();
        rig.Control.InLevel4 = level4;
        Obj("ScreenShow", "ScreenShow").transform.position = new Vector3(5, 0, 0);
        Obj("SymbolGrid", "SymbolGrid").AddComponent<AutoMove>();
        unit = Obj("Controller", "StargateController").AddComponent<StargateController>();
        unit.StargateWaterEffect = Obj("Water");
        unit.StargateButtonClick = Clip(1);
        button = Solid("Button", "StargateButton");
        button.transform.position = new Vector3(0, 1, 1.5f);
        button.AddComponent<Renderer>();
        var b = button.AddComponent<StargateButton>();
        b.ButtonNumber = 5; b.StargateControllerNormal = new Material(); b.StargateBlueController = new Material();
        // The first frame runs Start so components can find each other by tag before the click.
        EngineHost.Frame();
        Input.PressMouseButton(0);
        EngineHost.Frame();
    }

    [Fact]
    public void PressTurnsBlueAddsDigitOnceAndShowsACopy()
    {
        Scene(true);
        Input.PressMouseButton(0);
        EngineHost.Frame();
        Assert.Equal("5", unit.CodeEntered);
        var b = button.GetComponent<StargateButton>();
        Assert.Same(b.StargateBlueController, button.GetComponent<Renderer>().material);
        Assert.False(button.GetComponent<Collider>().enabled);
        // Exactly one StargateButton-tagged object stands at ScreenShow's (5, 0, 0): the shown
        // copy.
        Assert.Single(GameObject.FindGameObjectsWithTag("StargateButton"), c => c.transform.position == new Vector3(5, 0, 0));
    }

    [Fact]
    public void OutsideLevel4PressDoesNothing()
    {
        Scene(false);
        // Outside level 4 the click made in Scene leaves CodeEntered null, the collider on and the
        // normal material.
        Assert.Null(unit.CodeEntered);
        Assert.True(button.GetComponent<Collider>().enabled);
        Assert.Same(button.GetComponent<StargateButton>().StargateControllerNormal, button.GetComponent<Renderer>().material);
    }
}
