/*
 * Checks both modes of SpecimenAI. The navmesh specimen keeps its agent's destination on the
 * player, idles at distances 20 and 7, attacks at 3 with animation speed 2, and speaks now and
 * then. The manual mover enables LookAtTargets and walks forward. Specimen adds an AudioSource and
 * one one-second clip so the played count can be checked.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class SpecimenAITests : SceneTest
{
    static SpecimenAI Specimen(GameObject go)
    {
        go.AddComponent<AudioSource>();
        var ai = go.AddComponent<SpecimenAI>();
        ai.SpecimenSounds = new[] { Clip(1f) };
        return ai;
    }

    [Fact]
    public void ChasesIdlesOrAttacksByDistanceAndSpeaksNowAndThen()
    {
        GameObject player = Obj("Player", "Player"), s = Obj("Specimen8");
        player.transform.position = new Vector3(0, 0, 20);
        var agent = s.AddComponent<NavMeshAgent>();
        var anim = s.AddComponent<Animation>();
        Specimen(s).isSpecimen8 = true;
        Run(0.2f);
        // At distance 20 the destination is already the player, so chasing does not wait for
        // closeness; only the animation depends on range.
        Assert.Equal(player.transform.position, agent.destination);
        Assert.Equal("Idle", anim.playing);
        player.transform.position = new Vector3(0, 0, 7);
        Run(0.2f);
        Assert.Equal("Idle", anim.playing);
        player.transform.position = new Vector3(0, 0, 3);
        Run(0.2f);
        Assert.Equal(player.transform.position, agent.destination);
        Assert.Equal("Attack", anim.playing);
        Assert.Equal(2f, anim["Attack"].speed);
        Run(80f);
        // Over 80 seconds between 2 and 9 clips are expected, so the gaps between sounds vary.
        Assert.InRange(s.GetComponent<AudioSource>().played.Count, 2, 9);
    }

    [Fact]
    public void ManualMoverWalksForwardWithLookAtTargetsOn()
    {
        Obj("Player", "Player");
        GameObject s = Obj("Walker");
        var look = s.AddComponent<LookAtTargets>();
        look.enabled = false;
        Specimen(s).IsManualMovement = true;
        Run(1f);
        Assert.True(look.enabled);
        // Two units along z after one second means it walks forward at speed 2.
        Assert.Equal(new Vector3(0, 0, 2), s.transform.position);
    }
}
