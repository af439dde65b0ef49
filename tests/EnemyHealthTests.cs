/*
 * Checks a boss health component that scales a bar, swaps its material texture by health band,
 * regenerates over time, and at zero starts a final sequence on a Level6Final component. The
 * Level6Final is disabled and given a PDA log, guns and explosion prefabs, so the death path has
 * objects to act on.
 */
using UnityEngine;
using Xunit;

public class EnemyHealthTests : SceneTest
{
    [Fact]
    public void HitsRegenerationBarTexturesAndDeathToBossAtZero()
    {
        GameObject pda = Obj("PDACanvas"), gun = Obj("SpookyGun"), bar = Obj("Bar");
        pda.SetActive(false);
        var log = pda.AddComponent<PDADatabase>();
        gun.AddComponent<EnemyAIWeapons>();
        var level = Obj("GameMechanic", "GameMechanic").AddComponent<Level6Final>();
        level.enabled = false;
        level.PDACanvas = pda;
        level.SpookyGun1 = level.SpookyGun2 = level.SpookyGun3 = gun;
        level.SpookyExplosionPoints = new[] { Obj("Point") };
        level.ExplosionPrefabs = Obj("Explosion");
        level.ExplosionPrefabs.AddComponent<AudioSource>();
        var boss = Obj("Boss").AddComponent<EnemyHealth>();
        boss.EnemyHealthBar = bar;
        boss.isMultipleTextureUse = true;
        boss.MaterialToChange = new Material();
        boss.OtherTextures = new[] { new Texture(), new Texture(), new Texture(), new Texture(), new Texture() };
        Run(0.1f);
        // At full health the first texture is shown.
        Assert.Same(boss.OtherTextures[0], boss.MaterialToChange.mainTexture);
        for (int i = 0; i < 500; i++) boss.TakenDamage();
        // 500 hits leave the bar at 0.75. One second later health reads 1501, which shows it
        // regenerates while alive, and the second texture is shown.
        Assert.Equal(0.75f, bar.transform.localScale.x);
        Run(1f);
        Assert.Equal(1501f, boss.cur_Health);
        Assert.Same(boss.OtherTextures[1], boss.MaterialToChange.mainTexture);
        for (int i = 0; i < 1600; i++) boss.TakenDamage();
        // 1600 more hits would take health past zero, yet it reads 0, so it stops at zero instead
        // of going negative.
        Assert.Equal(0f, boss.cur_Health);
        Assert.False(log.isDisabled);
        Run(0.5f);
        // The log is disabled only after half a second, so the final sequence starts after a
        // delay. The last texture then shows, and health stays 0 with no regeneration.
        Assert.True(log.isDisabled);
        Assert.Same(boss.OtherTextures[4], boss.MaterialToChange.mainTexture);
        Assert.Equal(0f, boss.cur_Health);
    }
}
