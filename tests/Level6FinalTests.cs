/*
 * Runs Level6Final from the intro to the boss going down and FinalScene loading. The setup tags
 * the prefabs so their spawns can be counted and gives every gun an EnemyAIWeapons that fires one
 * shared tagged shot. It builds the boss with AutoMove, a head LookAtTargets and EnemyHealth.
 * After the arrival trigger the timeline is cumulative: cutscene, guns, weapon, ripples,
 * projectiles, the head looking at the ship and back at the player, then two rounds of hits.
 */
using UnityEngine;
using Xunit;

public class Level6FinalTests : SceneTest
{
    [Fact]
    public void IntroBossArrivalWavesAndTheBossBroughtDownToFinalScene()
    {
        var rig = PlayerRig();
        var level = Inspector.Wire(Obj("Level6", "GameMechanic").AddComponent<Level6Final>(), 1f);
        level.isLevel6 = true;
        Inspector.Fader(level.FaderScreen);
        Obj("RippleSpot", "SpookyRippleSpawns");
        level.WarpingPrefab.tag = "Warp";
        level.SpookyRipplePrefab.tag = "Ripple";
        level.Sparkyv1ProjectilePrefab.tag = "Sparky";
        level.ExplosionPrefabs.tag = "Boom";
        GameObject shot = Inspector.Part("Shot", "Shot");
        // All seven guns fire the same Shot part, so Count("Shot") measures fire from any of them.
        foreach (GameObject gun in new[] { level.SpookyGun1, level.SpookyGun2, level.SpookyGun3, level.SpookyGun4, level.GunPort1, level.GunPort2, level.GunBeam1 })
            gun.AddComponent<EnemyAIWeapons>().ProjectileBullet = shot;
        GameObject boss = level.SpookyBoss;
        var move = boss.AddComponent<AutoMove>();
        // The boss moves along z at 1 per second, but its mover is only enabled during the arrival
        // cutscene.
        move.isMoving = true; move.MoveZAxis = 1f;
        Obj("Body", "Untagged", boss); Obj("Arm", "Untagged", boss);
        var eyes = Obj("Head", "Untagged", boss).AddComponent<LookAtTargets>();
        var health = boss.AddComponent<EnemyHealth>();
        health.EnemyHealthBar = Obj("HealthBar");
        TriggerObjects arrival = Inspector.Zone("Arrival");
        arrival.isLevel6Final = true;
        CharacterController walker = rig.Player.GetComponent<CharacterController>();

        EngineHost.Frame(0.1f);
        Assert.Equal(5, PlayerPrefs.GetInt("LoadLevel"));
        // At the first frame the player is frozen and the mover, first gun and weapon are all off.
        Assert.False(walker.enabled || move.enabled || level.SpookyGun1.activeSelf || level.Weapon.activeSelf);
        Run(1.1f);
        Assert.Equal(1 + 6, Inspector.Count("Warp"));
        Run(4f);
        Assert.True(walker.enabled && !level.Widescreen.activeSelf);
        Assert.Contains(level.IntroAudio, rig.Player.GetComponent<AudioSource>().played);

        EngineHost.Touch(rig.Player, arrival.gameObject);
        Run(2.1f);
        Assert.True(level.SpookyAppearCamera1.activeSelf && !rig.Camera.activeSelf && !walker.enabled && move.enabled);
        Assert.True(level.AmbientMusic1.activeSelf && !level.CrystalSound.activeSelf);
        Run(29f);
        // 31.1 s after the arrival the cutscene is over. The boss has passed z = 20 and more than
        // three shots exist.
        Assert.True(level.SpookyGun3.activeSelf && rig.Camera.activeSelf && walker.enabled && !move.enabled);
        Assert.True(boss.transform.position.z > 20f && Inspector.Count("Shot") > 3);
        Run(22.5f);
        Assert.True(level.Weapon.activeSelf);
        Run(16.5f);
        // Between four and seven ripples have spawned beside the template.
        Assert.InRange(Inspector.Count("Ripple"), 1 + 4, 1 + 7);
        Run(6f);
        Assert.True(Inspector.Count("Sparky") > 1);
        Run(15f);
        // The head looks at the ship at 84.6 s, the second gun port and music start by 88.1 s, and
        // the head looks back at the player by 97.1 s.
        Assert.Equal(level.Ship, eyes.LookAtUnit);
        Run(3.5f);
        Assert.True(level.GunPort1.activeSelf && level.AmbientMusic2.activeSelf && !level.AmbientMusic1.activeSelf);
        Run(9f);
        Assert.Equal(rig.Player.transform, eyes.LookAtUnit);
        Assert.True(rig.Camera.activeSelf && walker.enabled);

        // One hit short, regeneration keeps the boss up; the rest of the hits bring it down.
        for (int i = 0; i < 1999; i++) health.TakenDamage();
        Run(1f);
        // One Boom is the template alone, so 1999 hits spawned no explosion.
        Assert.Equal(1, Inspector.Count("Boom"));
        for (int i = 0; i < 2000; i++) health.TakenDamage();
        Run(3f);
        // After the second round more than four explosions have spawned and the log is disabled.
        // Six more warps and a fade to black follow by 1.4 s.
        Assert.True(Inspector.Count("Boom") > 1 + 4 && rig.Log.isDisabled);
        Run(1.4f);
        Assert.True(Inspector.Count("Warp") >= 1 + 6 + 6 && level.FaderScreen.GetComponent<FaderScreen>().FadeToBlack);
        Run(1f);
        Assert.Equal("FinalScene", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }
}
