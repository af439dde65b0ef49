/*
 * Builds a keypad safe from three digit keys, an enter key, a shared Text display, a door and a
 * handle, all pressed with EngineHost.Click. Digits append to the display and enter compares it
 * with CodeForSafe. The right code unlocks the safe and animates the handle and door; a wrong one
 * clears the display.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SafeFunctionTests : SceneTest
{
    /// <summary>
    /// Every key's CodeWindow is this one Text, so all keys read and write one entered string.
    /// </summary>
    Text display;
    GameObject door, handle, enter;
    readonly GameObject[] digits = new GameObject[3];

    GameObject Key(string name, float x)
    {
        GameObject go = Solid(name);
        // Keys sit 0.5 ahead along z; moving one to z 1.5 later puts it out of click reach.
        go.transform.position = new Vector3(x, 0, 0.5f);
        go.AddComponent<AudioSource>();
        go.AddComponent<SafeFunction>().CodeWindow = display;
        return go;
    }

    void Scene()
    {
        Obj("Player", "Player");
        display = Text<Text>("CodeWindow");
        door = Solid("SafeDoor");
        door.AddComponent<AudioSource>();
        handle = Obj("Handle");
        for (int n = 0; n < 3; n++)
        {
            digits[n] = Key("Digit" + n, n * 0.2f);
            var digit = digits[n].GetComponent<SafeFunction>();
            digit.isButton = true; digit.ButtonNumber = n;
        }
        enter = Key("Enter", -0.2f);
        var safe = enter.GetComponent<SafeFunction>();
        // The code "21" needs digits[2] then digits[1]. Order matters, since the second test's
        // "12" is rejected.
        safe.isEnterButton = true; safe.Door = door; safe.Handle = handle; safe.CodeForSafe = "21";
        EngineHost.Frame();
    }

    static void Press(params GameObject[] keys)
    {
        foreach (GameObject key in keys) EngineHost.Click(key);
    }

    [Fact]
    public void RightCodeTurnsHandleThenSwingsDoorTo95()
    {
        Scene();
        Assert.Equal("Locked", display.text);
        Press(digits[2], digits[1]);
        Assert.Equal("21", display.text);
        Press(enter);
        // Unlocking disables the door collider while the door moves. The handle reaches 210
        // degrees about z by 0.5 s, and by 2 s the door stands at 95 degrees about y with its
        // sound playing and its collider back on.
        Assert.Equal("Unlocked", display.text);
        Assert.False(door.GetComponent<Collider>().enabled);
        Run(0.5f);
        Assert.Equal(210f, handle.transform.localEulerAngles.z, 1);
        Run(1.5f);
        Assert.Equal(new Vector3(0, 95, 0), door.transform.localEulerAngles);
        Assert.True(door.GetComponent<AudioSource>().isPlaying);
        Assert.True(door.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void WrongCodeClearsDisplayAndDigitsStartAgain()
    {
        Scene();
        Press(digits[1], digits[2], enter);
        // A rejected code leaves an empty display rather than "Locked", and the next digit starts
        // a new code.
        Assert.Equal("", display.text);
        Press(digits[2]);
        Assert.Equal("2", display.text);
        digits[0].transform.position = new Vector3(0, 0, 1.5f);
        // The out-of-reach press is ignored, so the display still reads "2", and no door sound
        // plays in the following second.
        Press(digits[0]);
        Assert.Equal("2", display.text);
        Run(1f);
        Assert.Empty(door.GetComponent<AudioSource>().played);
    }
}
