/*
 * Tests the Level5FnaF night-watch level. NightWatch's constructor builds the whole office for
 * each test: player rig, game mechanic, power monitor, fader, phone, cameras, clock, kill
 * animations, the light switch and two door buttons. It keeps these pieces in protected fields.
 * Aim, Earn and Reloaded are small steps reused by the tests. Kills, Restarts, Scared and LitTwice
 * each run a wiring action that sets up one creature, then time its moves through Frames. Fields
 * such as Stage must be set before that action runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

/// <summary>The night-watch level (Level5FnaF) wired as its scene has it, shared by the level's script tests.</summary>
public abstract class NightWatch : SceneTest
{
    protected Rig R;
    protected Level5FnaF L;
    protected PowerUsage Power;
    protected ActiveOnTrigger Switch;
    protected FnaFDoorDrain Right, Left;
    protected ClockScript Clock;
    /// <summary>
    /// Robot is the only entry in the switch's LeftRobots. Kill is the frame whose appearance Kills
    /// takes as the kill.
    /// </summary>
    protected GameObject Robot, Kill;
    /// <summary>
    /// Five security cameras, three random SPC objects and four creature frames, with frame 0 the
    /// start and frames 2 and 3 the two doors.
    /// </summary>
    protected GameObject[] Cams, Spcs, Frames;
    /// <summary>
    /// Stage length in seconds. LitTwice sets it to 4 before calling its wiring action, so that
    /// action sees the longer stage.
    /// </summary>
    protected int Stage = 2;

    /// <summary>
    /// ConvertAll over an array of n empty slots calls Obj once per slot, giving n separate objects
    /// with the same name.
    /// </summary>
    protected static GameObject[] Objs(string name, int n) => Array.ConvertAll(new GameObject[n], _ => Obj(name));
    protected static GameObject Off(string name) { GameObject go = Obj(name); go.SetActive(false); return go; }
    /// <summary>
    /// Returns the same object after adding T, so calls can nest as in
    /// With&lt;AudioSource&gt;(With&lt;Renderer&gt;(...)).
    /// </summary>
    protected static GameObject With<T>(GameObject go) where T : Component, new() { go.AddComponent<T>(); return go; }

    protected NightWatch()
    {
        R = PlayerRig();
        Robot = Obj("Robot"); Kill = Obj("Kill");
        Cams = Objs("Cam", 5); Spcs = Objs("Spc", 3); Frames = Objs("Frame", 4);
        // 500 credits is the baseline: Earn expects more after a pickup, and Reloaded expects
        // exactly 500 again.
        PlayerPrefs.SetInt("TotalCredits", 500);
        R.Control.InLevel5 = true;
        GameObject gm = With<AudioSource>(Obj("GameMechanic", "GameMechanic"));
        L = gm.AddComponent<Level5FnaF>();
        L.isLevel5 = true;
        L.PowerMonitor = Obj("PowerMonitor", "PowerUsage");
        Power = L.PowerMonitor.AddComponent<PowerUsage>();
        // Drain 5 and usage 0.3 are the idle values. The camera test expects 4 and a 0.4 bar while
        // viewing, then these values back.
        Power.TimeDrain = 5; Power.UsageDrain = 0.3f; Power.UsageLevel = Obj("UsageBar");
        var fader = R.Fader.AddComponent<FaderScreen>();
        fader.UsedImage = R.Fader.AddComponent<Image>();
        fader.FaderSpeed = 0.1f;
        L.FaderScreen = R.Fader;
        L.Loading = Obj("Loading"); L.WideScreen = Obj("WideScreen");
        L.TextBackground = R.TextBackground; L.TextNotification = R.Notification;
        L.Ambient = With<AudioSource>(Obj("Ambient")); L.AmbientMusic = With<AudioSource>(Obj("Music"));
        L.DeskPhone = With<AudioSource>(Solid("DeskPhone", "DeskPhone")); L.Fan = With<AutoMove>(Obj("Fan"));
        L.DeskPhone.GetComponent<AudioSource>().Play(); // it rings from the start
        L.SecurityCameraGroup = Cams; L.HeadSet = Objs("Head", 2);
        L.RandomSPCGroup = Obj("SPCGroup");
        var spc = L.RandomSPCGroup.AddComponent<RandomSetActive>();
        spc.ItemGroup = Spcs; spc.enabled = false;
        L.RandomSounds = new[] { Clip(1) };
        L.ClockTime = Text<Text>("Clock");
        Clock = L.ClockTime.gameObject.AddComponent<ClockScript>();
        Clock.gameTimerText = L.ClockTime;
        L.FreddyKill = With<Animation>(Off("FreddyKill")); L.FoxyKill = With<Animation>(Off("FoxyKill"));
        With<Animation>(Kill);
        L.Blackscreen = Obj("Black"); L.DeathScreen = Off("Death"); L.LoadingScreen = Off("LoadingScreen");
        L.BloodSplatter = Clip(1); L.PowerFaliure = Clip(2);
        L.WarpSpawnPoint = new[] { Obj("Spawn") }; L.WarpingPrefab = Obj("Warp");

        // The switch sits straight ahead at (0,1,1.5), where Aim's click reaches it in Scared and
        // LitTwice.
        GameObject light = With<AudioSource>(With<Renderer>(Solid("LightSwitch", "FnaFLight")));
        light.transform.position = new Vector3(0, 1, 1.5f);
        Switch = light.AddComponent<ActiveOnTrigger>();
        Switch.isLevelFnaF = Switch.isLeftButton = true;
        Switch.LeftRobots = new[] { Robot };
        Switch.ItemToUse = Obj("Light"); Switch.BlackSpace = Obj("BlackSpace");
        Switch.GlowOff = new Material(); Switch.GlowOn = new Material(); Switch.AudioChoice = Clip(1);
        L.LightGroup = new[] { light };
        // The door buttons sit at x = 5 and x = -5, one on each side of the player.
        Right = Door(5); Left = Door(-5);
    }

    FnaFDoorDrain Door(float x)
    {
        GameObject door = Solid("DoorButton");
        door.transform.position = new Vector3(x, 0, 0);
        return door.AddComponent<FnaFDoorDrain>();
    }

    /// <summary>A left click where the player looks, handled by PlayerControl.</summary>
    protected static void Aim()
    {
        // The press is followed by a frame so that PlayerControl's update sees it.
        Input.PressMouseButton(0);
        EngineHost.Frame(0.1f);
    }

    /// <summary>Picks up a credit this session.</summary>
    protected void Earn()
    {
        // The credit at (0,1,1.2) sits in the same line of sight but nearer than the light switch.
        Solid("Credit", "Credit").transform.position = new Vector3(0, 1, 1.2f);
        Aim();
        Assert.True(PlayerPrefs.GetInt("TotalCredits") > 500);
    }

    protected static void Reloaded()
    {
        // A single load of Level5FnaF and credits back at 500 mean the death threw away this
        // session's pickup.
        Assert.Equal(new[] { "Level5FnaF" }, EngineHost.ScenesLoaded);
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCredits"));
    }

    /// <summary>The creature wired by <paramref name="wire"/> (frames, kill frame, light, doors; stages of 2 s) reaches
    /// the office and, through the open doors, kills: the level reloads and the session's credits go.</summary>
    protected void Kills(Action wire)
    {
        wire();
        Earn();
        // Both door buttons get one click each before the creature sets off.
        EngineHost.Click(Right.gameObject); EngineHost.Click(Left.gameObject);
        // Times add up from the wiring: frame 1 at 3.2 s, a door frame at 5.2 s, the kill at 7.3 s
        // with no reload yet, and the reload by 8.8 s.
        Run(3.2f);
        Assert.True(Frames[1].activeSelf);
        Assert.False(Frames[0].activeSelf);
        Run(2);
        Assert.True(Frames[2].activeSelf || Frames[3].activeSelf);
        Run(2.1f);
        Assert.True(Kill.activeSelf);
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(1.5f);
        Reloaded();
    }

    /// <summary>With its side's door shut the creature goes back to frame 0 and comes again after 5 s.</summary>
    protected void Restarts(Action wire)
    {
        wire();
        Run(5.5f);
        // Frame 2 shown means Left is clicked, otherwise Right. The creature is back on frame 0 by
        // 7.5 s and on frame 1 again by 14.8 s.
        EngineHost.Click((Frames[2].activeSelf ? Left : Right).gameObject); // the other side's door open
        Run(2);
        Assert.True(Frames[0].activeSelf);
        Assert.False(Kill.activeSelf);
        Run(7.3f);
        Assert.True(Frames[1].activeSelf);
        Assert.Empty(EngineHost.ScenesLoaded);
    }

    /// <summary>The light on during its first check sends it back before it leaves frame 0.</summary>
    protected void Scared(Action wire)
    {
        wire();
        // The light goes on at 1.5 s, before the first check at the 2 s stage.
        Run(1.4f);
        Aim();
        Run(2);
        Assert.True(Frames[0].activeSelf);
        Assert.False(Frames[1].activeSelf);
    }

    /// <summary>With a stage two of 4 s (two light checks) and the light kept on through both, it goes back to
    /// frame 0 and shows at no door.</summary>
    protected void LitTwice(Action wire)
    {
        Stage = 4;
        wire();
        Run(5.1f);
        Assert.True(Frames[1].activeSelf);
        // Each round takes Aim's 0.1 s, 0.8 s and 0.001 s. Five rounds keep the light on across
        // about 4.5 s, so it covers both checks of the 4 s stage.
        for (int on = 0; on < 5; on++)
        {
            Aim(); // on: a one-second scare window
            Run(0.8f);
            Input.PressMouseButton(0); // off, and on again next frame
            EngineHost.Frame(0.001f);
        }
        Assert.True(Frames[0].activeSelf);
        Assert.False(Frames[2].activeSelf || Frames[3].activeSelf);
    }
}

public class Level5FnaFTests : NightWatch
{
    [Fact]
    public void IntroHoldsThePlayerThenGivesControlAndThePhone()
    {
        // The intro saves LoadLevel 4 and freezes the player. By 3.1 s it shows the lab name, and
        // by 8.2 s the player has control. The phone's collider stays off until 17.2 s, and one
        // click then stops the ringing.
        EngineHost.Frame(0.1f);
        Assert.Equal(4, PlayerPrefs.GetInt("LoadLevel"));
        Assert.False(R.Player.GetComponent<CharacterController>().enabled);
        Run(3);
        Assert.Equal("Fazbear's Testing Labs", R.Notification.text);
        Run(5.1f);
        Assert.True(R.Player.GetComponent<CharacterController>().enabled);
        Assert.False(L.DeskPhone.GetComponent<Collider>().enabled);
        Run(9);
        Assert.True(L.DeskPhone.GetComponent<Collider>().enabled);
        Inspector.Click(L.DeskPhone); Assert.False(L.DeskPhone.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void SecurityCamerasWrapAndUsePower()
    {
        GameObject left = Solid("Left", "SecurityCameraLeft"), right = Solid("Right", "SecurityCameraRight"), view = Solid("Switch", "SecurityCameraSwitch");
        // Right before the view is open shows no camera. The view then opens on camera 0. Left
        // from 0 wraps to 4, and two rights go 4 to 0 to 1.
        Inspector.Click(right);
        Assert.DoesNotContain(Cams, c => c.activeSelf);
        Inspector.Click(view);
        Assert.True(Cams[0].activeSelf);
        // While viewing, drain drops from 5 to 4 and the usage bar grows from 0.3 to 0.4. Closing
        // the view restores both.
        Assert.Equal(4, Power.TimeDrain);
        Assert.Equal(0.4f, Power.UsageLevel.transform.localScale.x, 4);
        Inspector.Click(left);
        Assert.True(Cams[4].activeSelf);
        Inspector.Click(right);
        Inspector.Click(right);
        Assert.Equal(new[] { false, true, false, false, false }, Array.ConvertAll(Cams, c => c.activeSelf));
        Inspector.Click(view);
        Assert.False(Cams[1].activeSelf);
        Assert.Equal(5, Power.TimeDrain);
        Assert.Equal(0.3f, Power.UsageDrain, 4);
    }

    [Fact]
    public void HallDeathTakesBackCreditsAndReloads()
    {
        GameObject hall = With<TriggerObjects>(Solid("Hall"));
        hall.GetComponent<Collider>().isTrigger = true;
        hall.GetComponent<TriggerObjects>().isLevel5FnaF = true;
        Earn();
        // 8.2 s gets past the intro hold before the player walks into the hall trigger.
        Run(8.2f);
        EngineHost.Touch(R.Player, hall);
        Run(0.5f);
        // Either kill animation may play, and the first-person controller is off. The death screen
        // follows 1.2 s later, then the reload.
        Assert.True(L.FreddyKill.activeSelf || L.FoxyKill.activeSelf);
        Assert.False(R.Player.GetComponent<FirstPersonController>().enabled);
        Run(1.2f);
        Assert.True(L.DeathScreen.activeSelf);
        Reloaded();
    }

    [Fact]
    public void SixOClockFadesOutAndLoadsTheFinalLevelOnce()
    {
        // The timer starts 60 game seconds before 6:00, and at speed 60 each real second adds a
        // game minute. At 0.5 s the clock still reads 5:59 with nothing loaded.
        Clock.gameTimer = 6 * 3600 - 60;
        Clock.speedForClock = 60;
        Run(0.5f);
        Assert.Equal("5:59", L.ClockTime.text);
        Assert.Empty(EngineHost.ScenesLoaded);
        Run(1);
        // By 1.5 s the fade to black has begun. By 4.5 s the loading screen shows and LevelFinal
        // has loaded once.
        Assert.True(R.Fader.GetComponent<FaderScreen>().FadeToBlack);
        Run(3);
        Assert.True(L.LoadingScreen.activeSelf);
        Assert.Equal(new[] { "LevelFinal" }, EngineHost.ScenesLoaded);
    }
}
