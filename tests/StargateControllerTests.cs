/*
 * Sets up three StargateController units that share buttons, locks and water: a keypad unit, a
 * gate with address "147" and a shield. Clicking buttons builds CodeEntered on the keypad unit,
 * and clicking the gate dials only when that code matches the address. Dialing lights the locks
 * blue and turns the water on, and the gate closes by itself later. Clicking the shield scales its
 * four panels closed and back open.
 */
using UnityEngine;
using Xunit;

public class StargateControllerTests : SceneTest
{
    StargateController unit, gate, shield;
    GameObject water, ambient;
    Level4Pyramid level;
    readonly GameObject[] buttons = new GameObject[3], locks = new GameObject[7];

    /// <summary>
    /// Gives each of the n objects its own renderer, so lock and brace materials can be compared by
    /// reference.
    /// </summary>
    static GameObject[] Lit(int n)
    {
        var parts = new GameObject[n];
        for (int i = 0; i < n; i++) (parts[i] = Obj("Part" + i)).AddComponent<Renderer>();
        return parts;
    }

    /// <summary>
    /// All units get the same water, ambient, button and lock objects, so a change made through one
    /// unit shows in state checked through another.
    /// </summary>
    StargateController Unit(string tag)
    {
        var s = Solid(tag, tag).AddComponent<StargateController>();
        s.StargateWaterEffect = water; s.Stargate = ambient;
        s.StargateButtons = buttons; s.Locks = locks; s.Braces = Lit(7);
        s.LockGlowOrange = new Material(); s.LockGlowLightBlue = new Material();
        return s;
    }

    void Scene()
    {
        Rig rig = PlayerRig();
        rig.Control.InLevel4 = true;
        Obj("ScreenShow", "ScreenShow");
        Obj("SymbolGrid", "SymbolGrid").AddComponent<AutoMove>();
        water = Obj("Water");
        ambient = Obj("Ambient");
        ambient.AddComponent<AudioSource>();
        // Only CrushingScene is used here; the level's own Start needs the whole pyramid scene.
        level = Obj("GameMechanic", "GameMechanic").AddComponent<Level4Pyramid>();
        level.enabled = false;
        level.Ambient = ambient; level.AutoCue = Clip(100, "AutoCue");
        for (int i = 0; i < 3; i++)
        {
            buttons[i] = Solid("Button" + i, "StargateButton");
            // Buttons sit 0.3 apart along z and are scaled small. Their numbers 1, 4 and 7 give
            // "147" when pressed in order.
            buttons[i].transform.position = new Vector3(0, 1, 0.3f * (i + 1));
            buttons[i].transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);
            buttons[i].AddComponent<Renderer>();
            var b = buttons[i].AddComponent<StargateButton>();
            b.ButtonNumber = 3 * i + 1; b.StargateControllerNormal = new Material(); b.StargateBlueController = new Material();
        }
        Lit(7).CopyTo(locks, 0);
        unit = Unit("StargateController");
        gate = Unit("StargateWarp");
        gate.GateAddress = "147";
        gate.StargateOpen = Clip(1); gate.StargateClosing = Clip(2); gate.StargateEffectPrefab = Obj("Burst");
        shield = Unit("StargateShield");
        shield.isShield = true;
        shield.ShieldBottom = Obj("B"); shield.ShieldTop = Obj("T"); shield.ShieldLeft = Obj("L"); shield.ShieldRight = Obj("R");
        shield.ShieldClosing = Clip(1);
        EngineHost.Frame();
    }

    static void LeftClick()
    {
        Input.PressMouseButton(0);
        EngineHost.Frame();
    }

    [Fact]
    public void RightAddressDialsSevenChevronsOpensGateStartsCrushingAndClickCloses()
    {
        Scene();
        // Three clicks press buttons 0, 1 and 2 in turn, since each pressed button's collider
        // turns off and the next click reaches the one behind it.
        for (int i = 0; i < 3; i++) LeftClick();
        Assert.Equal("147", unit.CodeEntered);
        Inspector.Click(gate.gameObject);
        Assert.True(gate.GateDialing);
        // Dialing ends within 20 seconds. By then all seven locks are light blue, the water is on,
        // and both the open sound and the level's AutoCue have played on the shared ambient
        // source.
        Run(20f);
        Assert.False(gate.GateDialing);
        Assert.True(water.activeSelf);
        Assert.All(locks, l => Assert.Same(gate.LockGlowLightBlue, l.GetComponent<Renderer>().material));
        var sound = ambient.GetComponent<AudioSource>().played;
        Assert.Contains(gate.StargateOpen, sound);
        Assert.Contains(level.AutoCue, sound);
        // Clicking the active gate closes it: the water is off within 2 seconds and the last lock
        // is back to orange.
        Inspector.Click(gate.gameObject);
        Assert.False(gate.GateActive);
        Run(2f);
        Assert.False(water.activeSelf);
        Assert.Same(gate.LockGlowOrange, locks[6].GetComponent<Renderer>().material);
    }

    [Fact]
    public void OpenGateClosesByItself55SecondsAfterOpening()
    {
        Scene();
        unit.CodeEntered = "147";
        Inspector.Click(gate.gameObject);
        Run(20f);
        Assert.True(water.activeSelf);
        // The water is still on 65 seconds after the click and off by 75, which fits an auto close
        // 55 seconds after opening. Dialing "147" again then reopens the gate, so closing resets
        // it fully.
        Run(45f);
        Assert.True(water.activeSelf);
        Run(10f);
        Assert.False(water.activeSelf);
        Assert.Contains(gate.StargateClosing, ambient.GetComponent<AudioSource>().played);
        Assert.All(locks, l => Assert.Same(gate.LockGlowOrange, l.GetComponent<Renderer>().material));
        unit.CodeEntered = "147";
        Inspector.Click(gate.gameObject);
        Run(20f);
        Assert.True(water.activeSelf);
    }

    [Fact]
    public void WrongCodeResetsButtonsAndDoesNotDial()
    {
        Scene();
        LeftClick();
        Assert.False(buttons[0].GetComponent<Collider>().enabled);
        // With only "1" entered, the gate refuses to dial, CodeEntered is reset to null, and
        // button 0 is enabled again with its normal material.
        Inspector.Click(gate.gameObject);
        Assert.False(gate.GateActive);
        Assert.Null(unit.CodeEntered);
        Assert.True(buttons[0].GetComponent<Collider>().enabled);
        Assert.Same(buttons[0].GetComponent<StargateButton>().StargateControllerNormal, buttons[0].GetComponent<Renderer>().material);
        Run(20f);
        Assert.False(water.activeSelf);
    }

    [Fact]
    public void ShieldClosesOverTheGateAndOpensAgain()
    {
        Scene();
        // Open shield panels rest at scale 0.03. Closing takes them to 1 within 10 seconds,
        // disables the collider while they move and sets DisableEffect; a second click reverses
        // all of it.
        Vector3 open = new Vector3(0.03f, 0.03f, 0.03f);
        Assert.Equal(open, shield.ShieldTop.transform.localScale);
        Inspector.Click(shield.gameObject);
        Assert.False(shield.GetComponent<Collider>().enabled);
        Assert.Contains(shield.ShieldClosing, ambient.GetComponent<AudioSource>().played);
        Run(10f);
        Assert.Equal(Vector3.one, shield.ShieldLeft.transform.localScale);
        Assert.True(shield.DisableEffect);
        Assert.True(shield.GetComponent<Collider>().enabled);
        Inspector.Click(shield.gameObject);
        Run(10f);
        Assert.Equal(open, shield.ShieldBottom.transform.localScale);
        Assert.False(shield.DisableEffect);
    }
}
