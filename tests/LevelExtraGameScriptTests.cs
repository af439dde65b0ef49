using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Wires a level script as its scene does: the level object tagged GameMechanic with an AudioSource,
/// and each public GameObject (array: one), Transform, Text, Material and AudioClip field its own object or 1 s clip
/// named after the field; the objects carry an AudioSource and an Animation.</summary>
static class LevelWiring
{
    public static T Level<T>() where T : MonoBehaviour, new()
    {
        var go = new GameObject(typeof(T).Name) { tag = "GameMechanic" };
        go.AddComponent<AudioSource>();
        T level = go.AddComponent<T>();
        foreach (FieldInfo f in typeof(T).GetFields())
        {
            if (f.FieldType == typeof(GameObject)) f.SetValue(level, Part(f.Name));
            else if (f.FieldType == typeof(GameObject[])) f.SetValue(level, new[] { Part(f.Name) });
            else if (f.FieldType == typeof(Transform)) f.SetValue(level, Part(f.Name).transform);
            else if (f.FieldType == typeof(Text)) f.SetValue(level, Part(f.Name).AddComponent<Text>());
            else if (f.FieldType == typeof(Material)) f.SetValue(level, new Material { name = f.Name });
            else if (f.FieldType == typeof(AudioClip)) f.SetValue(level, AudioClip.Create(f.Name, 1000, 1, 1000, false));
        }
        return level;
    }

    public static GameObject Part(string name, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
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

public class LevelExtraGameScriptTests : SceneTest
{
    static (SceneTest.Rig, LevelExtraGameScript) Scene(bool isLevelExtra)
    {
        var rig = PlayerRig();
        var level = LevelWiring.Level<LevelExtraGameScript>();
        level.isLevelExtra = isLevelExtra;
        LevelWiring.Fader(level.FaderScreen);
        level.WarpingPrefab.tag = "Warp";
        level.TriggerToExit.AddComponent<Collider>().isTrigger = true;
        level.TriggerToExit.AddComponent<TriggerObjects>().isLevel7Extra = true;
        return (rig, level);
    }

    [Fact]
    public void IntroKeyFuseCoreAndExitTriggerEndInHomeBase()
    {
        var (rig, level) = Scene(true);
        EngineHost.Frame(0.1f);
        Assert.Equal(6, PlayerPrefs.GetInt("LoadLevel"));
        Assert.True(level.Key.activeSelf);
        Assert.False(level.SlenderPowerCore.activeSelf || level.OriginalPowerCore.activeSelf || level.TriggerToExit.activeSelf);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);

        Run(16f);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.False(level.WideScreen.activeSelf || rig.Log.isDisabled);
        Assert.Contains(level.IntroToLevel, level.GetComponent<AudioSource>().played);

        level.GiveFuse();
        Run(1.1f);
        Assert.True(level.SlenderPowerCore.activeSelf);
        level.ActivateTrigger();
        EngineHost.Frame(0.1f);
        EngineHost.Touch(rig.Player, level.TriggerToExit);
        Run(1.5f);
        Assert.Equal(1 + 6, LevelWiring.Count("Warp"));
        Assert.True(rig.Log.isDisabled);
        Run(0.6f);
        Assert.Equal("HomeBase", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void WithoutIsLevelExtraThePlayerStaysFrozen()
    {
        var (rig, level) = Scene(false);
        Run(20f);
        Assert.False(rig.Player.GetComponent<CharacterController>().enabled);
        Assert.True(level.WideScreen.activeSelf && rig.Log.isDisabled);
    }
}
