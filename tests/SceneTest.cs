// Test helpers: each test builds its scene in code, wiring objects, tags and fields as the Inspector would,
// then runs the engine stand-in's frame loop.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class SceneTest
{
    protected SceneTest()
    {
        EngineHost.Reset();
    }

    protected static GameObject Obj(string name, string tag = "Untagged", GameObject parent = null)
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>An object with a collider: a unit box at its position.</summary>
    protected static GameObject Solid(string name, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = Obj(name, tag, parent);
        go.AddComponent<Collider>();
        return go;
    }

    protected static T Text<T>(string name, string tag = "Untagged", GameObject parent = null) where T : Component, new() =>
        Obj(name, tag, parent).AddComponent<T>();

    protected static AudioClip Clip(float seconds, string name = "clip") =>
        AudioClip.Create(name, (int)(seconds * 1000), 1, 1000, false);

    protected static void Run(float seconds, float deltaTime = 0.1f) => EngineHost.Run(seconds, deltaTime);

    /// <summary>The talk canvas, window, texts and choice buttons that the conversations look up by tag.</summary>
    protected static void SpeechUi()
    {
        foreach (string t in new[] { "SpeechCanvas", "SpeechWindow" }) Obj(t, t);
        foreach (string t in new[] { "TextUsed", "ChoiceTextTop", "ChoiceTextMiddle", "ChoiceTextBottom" }) Text<Text>(t, t);
        foreach (string t in new[] { "ButtonTop", "ButtonMiddle", "ButtonBottom" }) Text<Button>(t, t).gameObject.AddComponent<Image>();
    }

    /// <summary>A character the player can talk to, z units ahead of the camera, with the head child the camera turns to.</summary>
    protected static GameObject Talker(string name, string tag, float z)
    {
        GameObject character = Solid(name, tag);
        Obj("Head", "Untagged", character);
        character.transform.position = new Vector3(0, 1, z);
        character.AddComponent<Animation>();
        character.AddComponent<LookAtTargets>();
        return character;
    }

    /// <summary>The player as the levels have it: the Player with its controllers, and the main camera
    /// at eye height, looking along +z, with PlayerControl, PlayerConversations and LookAtTargets;
    /// the log canvas with PDADatabase and the tagged objects both look up.</summary>
    protected sealed class Rig
    {
        public GameObject Player, Camera, Pda, TextBackground, PdaScreen, Fader, Crosshair, ItemPlacing;
        public PlayerControl Control;
        public PDADatabase Log;
        public Text Notification;
    }

    protected static Rig PlayerRig()
    {
        var rig = new Rig();
        rig.Player = Obj("Player", "Player");
        rig.Player.AddComponent<CharacterController>();
        rig.Player.AddComponent<FirstPersonController>();
        rig.Player.AddComponent<AudioSource>();
        rig.Player.AddComponent<PlayerHealth>();
        rig.Camera = Obj("MainCamera", "MainCamera", rig.Player);
        rig.Camera.transform.localPosition = new Vector3(0, 1, 0);
        rig.Camera.AddComponent<Camera>();
        rig.Camera.AddComponent<AudioSource>();
        rig.ItemPlacing = Obj("ItemPlacing", "ItemPlacing", rig.Camera);
        rig.ItemPlacing.transform.localPosition = new Vector3(0, 0, 1);

        rig.Pda = Obj("PDACanvas", "PDACanvas");
        rig.Pda.AddComponent<AudioSource>();
        rig.TextBackground = Obj("TextBackground", "TextBackground");
        rig.Notification = Text<Text>("TextNotification", "Untagged", rig.TextBackground);
        rig.PdaScreen = Obj("PDAScreen", "PDAScreen", rig.Pda);
        rig.Fader = Obj("FaderCanvas", "FaderCanvas");
        rig.Crosshair = Obj("Crosshair", "CrosshairDot");
        Text<Slider>("GameVolumeSlider", "GameVolumeSlider", rig.PdaScreen);
        Text<Text>("CreditText", "CreditText", rig.PdaScreen);
        rig.Log = rig.Pda.AddComponent<PDADatabase>();
        rig.Log.TextWindow = Text<Text>("TextWindow", "Untagged", rig.PdaScreen);
        rig.Log.TotalNumber = Text<Text>("TotalNumber", "Untagged", rig.PdaScreen);
        rig.Log.LogImageShown = Text<Image>("LogImage", "Untagged", rig.PdaScreen);
        rig.Log.ObjectScrolls = Obj("ObjectScrolls", "Untagged", rig.PdaScreen);
        rig.Log.LogImages = new Sprite[20];
        for (int i = 0; i < 20; i++) rig.Log.LogImages[i] = new Sprite();
        GameObject entry = Obj("EntryPrefab");
        entry.AddComponent<RectTransform>();
        rig.Log.ButtonPrefab = entry.AddComponent<Button>();
        Text<Text>("Label", "Untagged", entry);

        rig.Control = rig.Camera.AddComponent<PlayerControl>();
        rig.Control.TextNotification = rig.Notification;
        rig.Camera.AddComponent<PlayerConversations>();
        rig.Camera.AddComponent<LookAtTargets>();
        return rig;
    }
}

/// <summary>Fills a level script's unset public fields as its scene does: each GameObject an object named after
/// the field with a Renderer, an AudioSource and an Animation (an array: two), each Transform, Text or Image
/// one too, each Material one (an array: six) and each clip the given length; the script gets an AudioSource.</summary>
static class Inspector
{
    public static T Wire<T>(T script, float clipSeconds = 5f) where T : MonoBehaviour
    {
        if (script.GetComponent<AudioSource>() == null) script.gameObject.AddComponent<AudioSource>();
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            Type t = f.FieldType;
            object v = f.GetValue(script);
            if (v != null && !(v is Array a && a.Length == 0)) continue;
            v = t == typeof(GameObject) ? Part(f.Name)
                : t == typeof(GameObject[]) ? new[] { Part(f.Name), Part(f.Name) }
                : t == typeof(Transform) ? Part(f.Name).transform
                : t == typeof(Text) ? Part(f.Name).AddComponent<Text>()
                : t == typeof(Image) ? Part(f.Name).AddComponent<Image>()
                : t == typeof(Material) ? new Material { name = f.Name }
                : t == typeof(Material[]) ? Enumerable.Range(0, 6).Select(i => new Material { name = f.Name + i }).ToArray()
                : t == typeof(AudioClip) ? AudioClip.Create(f.Name, (int)(clipSeconds * 1000), 1, 1000, false)
                : (object)null;
            if (v != null) f.SetValue(script, v);
        }
        return script;
    }

    public static GameObject Part(string name, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        go.AddComponent<Renderer>();
        go.AddComponent<AudioSource>();
        go.AddComponent<Animation>();
        return go;
    }

    /// <summary>A FaderScreen on the object, fading its own Image.</summary>
    public static void Fader(GameObject go)
    {
        var fader = go.AddComponent<FaderScreen>();
        fader.UsedImage = go.AddComponent<Image>();
        fader.FaderSpeed = 0.05f;
    }

    /// <summary>The player's left click on the object, held just in front of the main camera (nearer than anything else on the ray).</summary>
    public static void Click(GameObject target)
    {
        Vector3 was = target.transform.position;
        target.transform.position = Camera.main.transform.position + new Vector3(0, 0, 0.6f);
        Input.PressMouseButton(0);
        EngineHost.Frame(0.1f);
        if (target) target.transform.position = was;
    }

    /// <summary>A trigger zone with an AudioSource, as the levels place them.</summary>
    public static TriggerObjects Zone(string name)
    {
        GameObject go = Part(name);
        go.AddComponent<Collider>().isTrigger = true;
        return go.AddComponent<TriggerObjects>();
    }

    /// <summary>Active objects with the tag: a prefab tagged in the test and its copies.</summary>
    public static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
}
