// The host's part for the main menu: builds the scene as the Inspector wires it, runs frames on the
// engine stand-in, presses the menu's buttons as the UI does, and prints what the game did.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// BuildMenu reassigns these on every call, so after the menu is rebuilt they refer to the new
    /// objects and the old ones are no longer reachable from here.
    /// </summary>
    static MainMenuGameScript menu;
    static Button why, load, start;

    static void BuildMenu()
    {
        var canvas = new GameObject("MainMenu");
        canvas.AddComponent<AudioSource>();
        menu = canvas.AddComponent<MainMenuGameScript>();
        menu.LoadingScene = new GameObject("LoadingScene");
        menu.WhyReason = new GameObject("WhyReason");
        menu.AreYouSure = new GameObject("AreYouSure");
        // With AudioClip.Create's arguments this is 4410 samples, 1 channel, 44100 Hz, so the clip
        // is 4410 / 44100 = 0.1 seconds long.
        menu.ButtonClick = AudioClip.Create("ButtonClick", 4410, 1, 44100, false);
        why = MakeButton("Why", menu.ButtonWhy);
        load = MakeButton("Load", menu.ButtonLoad);
        start = MakeButton("Start", menu.ButtonStart);
        // This frame runs the deferred Awake and then Start of MainMenuGameScript, so the menu is
        // running before any button is pressed.
        EngineHost.Frame();
    }

    static Button MakeButton(string name, UnityEngine.Events.UnityAction onClick)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.onClick.AddListener(onClick);
        return button;
    }

    /// <summary>
    /// LoadingScene tests false once its object is destroyed, for example when a scene load removes
    /// the menu's root objects, and the loading column then prints "-".
    /// </summary>
    static void Show(string what) =>
        Console.WriteLine($"{what,-28} why panel: {menu.WhyReason.activeSelf,-5}  loading panel: {(menu.LoadingScene ? menu.LoadingScene.activeSelf.ToString() : "-"),-5}  scene: {SceneManager.GetActiveScene().name}");

    static void Main()
    {
        EngineHost.Reset();
        // The scene switch finishes at the end of the next Frame, which is the one inside
        // BuildMenu. LoadScene has already captured its list of root objects to unload, and that
        // list is still empty here, so the menu built afterwards survives the switch.
        SceneManager.LoadScene("MainMenu");
        BuildMenu();
        Show("Main menu started");
        EngineHost.Click(why);
        Show("Why pressed");
        EngineHost.Click(why);
        Show("Why pressed again");

        PlayerPrefs.SetInt("LoadLevel", 4);
        EngineHost.Click(load);
        Show("Load pressed (LoadLevel 4)");
        // This frame applies the scene load that ButtonLoad asked for and destroys every root
        // object that existed when the load was requested, including the menu.
        EngineHost.Frame();
        Console.WriteLine($"Loaded scene: {SceneManager.GetActiveScene().name}");

        SceneManager.LoadScene("MainMenu");
        // This frame completes the switch back and removes whatever the previous scene left at the
        // root, before a new menu is built.
        EngineHost.Frame();
        BuildMenu();
        EngineHost.Click(start);
        Show("Start pressed");
        Console.WriteLine($"Button clicks heard: {menu.GetComponent<AudioSource>().played.Count}");
        EngineHost.Frame();
        Console.WriteLine($"Loaded scene: {SceneManager.GetActiveScene().name}");
    }
}
