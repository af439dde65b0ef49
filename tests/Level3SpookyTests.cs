/*
 * Plays the Level3Spooky level through one long timed run: the code puzzle, the specimen called
 * into its zone, eighty door clicks through spawned rooms, the four power dials, the hunting unit
 * and the exit to the next scene. Inspector.Wire fills the level's fields with fresh objects. The
 * lines after it add the components, tags and positions each phase reads, so they must all come
 * before the first EngineHost.Frame. Each phase moves forward by Run for fixed seconds and is
 * checked through objects counted by the tags set here. Dial gives each dial object its collider,
 * tag and RotateDials flag.
 */
using UnityEngine;
using UnityEngine.AI;
using Xunit;

public class Level3SpookyTests : SceneTest
{
    [Fact]
    public void CodeRoomsDialsShowHuntAndExit()
    {
        var rig = PlayerRig();
        rig.Control.InLevel3 = true;
        var level = Inspector.Wire(Obj("Level3", "GameMechanic").AddComponent<Level3Spooky>(), 1f);
        Inspector.Fader(level.FaderScreen);
        level.RoomUsed = null;
        // The final teleporter starts hidden, so the check after the rooms shows that the level
        // turned it on.
        level.SpookyRoomFinalTele.SetActive(false);
        // Inspector.Count counts the template as well as its clones. A count of 2 therefore means
        // one spawned copy besides the original.
        level.SpookyCobbleRooms[0].tag = "Cobble";
        level.SpookyCastleRooms[0].tag = "Castle";
        level.WarpingPrefab.tag = "Warp";
        level.SpookyUnit.AddComponent<NavMeshAgent>();
        level.CameraSpookyShock.AddComponent<Camera>();
        foreach (GameObject l in level.LightGroup) l.AddComponent<Light>();
        var dials = new[] { level.Dial1, level.Dial2, level.Dial3, level.Dial4 };
        for (int i = 0; i < 4; i++) Dial(dials[i], i);
        level.Specimen2.AddComponent<NavMeshAgent>().enabled = false;
        level.Specimen2.AddComponent<SpecimenAI>().SpecimenSounds = new[] { Clip(1f) };
        level.Location1.transform.position = new Vector3(5, 0, 9);
        GameObject door = Solid("Door", "SpookyDoor");
        door.AddComponent<AudioSource>();
        TriggerObjects zone = Inspector.Zone("SpecimenZone");
        zone.isLevel3Spooky = zone.isSpecimen2 = zone.isLocation1 = true;
        EngineHost.Frame(0.1f);
        // The indicator joins the three codes with two spaces each, and the first code is expected
        // to fall in 3 to 23.
        Assert.Equal($"{level.Code1}  {level.Code2}  {level.Code3}", level.IndicatorPuzzle.text);
        Assert.InRange(level.Code1, 3, 23);
        Assert.Equal(3, PlayerPrefs.GetInt("LoadLevel"));
        Run(23f);
        Assert.True(rig.Player.GetComponent<CharacterController>().enabled && rig.Crosshair.activeSelf);
        // Entering the zone calls the specimen to Location1 at (5,0,9). Its agent is switched on,
        // manual movement is turned off and it plays ArmRaised.
        EngineHost.Touch(rig.Player, zone.gameObject);
        GameObject specimen = level.SpecimenCalled;
        Assert.Equal(new Vector3(5, 0, 9), specimen.transform.position);
        Assert.True(specimen.GetComponent<NavMeshAgent>().enabled && !specimen.GetComponent<SpecimenAI>().IsManualMovement);
        Assert.Equal("ArmRaised", specimen.GetComponent<Animation>().playing);

        // Room numbers count up from 2000 with each click: room 50 gives 2050 and the last gives
        // 2080. Cobble rooms run through room 50, the final room object is destroyed after it, and
        // castle rooms follow.
        for (int room = 1; room <= 80; room++)
        {
            Inspector.Click(Object.Instantiate(door)); // each room has its own door
            // 1.3 s per door gives each room change time to finish before the next click.
            Run(1.3f);
            if (room == 1) Assert.Equal(2, Inspector.Count("Cobble"));
            if (room == 50) Assert.True(level.RoomNumber == 2050 && level.SpookyFinalRoom.activeSelf && Inspector.Count("Cobble") == 1);
            if (room == 51) Assert.True(Inspector.Count("Castle") == 2 && level.SpookyFinalRoom == null);
        }
        Assert.Equal("ROOM  2080", level.RoomNumberText.text);
        Assert.True(level.SpookyRoomFinalTele.activeSelf && Inspector.Count("Castle") == 1);
        Assert.Equal(level.SpookyAmbient1, level.AmbientSoundUnit.GetComponent<AudioSource>().clip);
        // After the last room the player is expected back at (0,1,0).
        Assert.Equal(new Vector3(0, 1, 0), rig.Player.transform.position);

        // Clicks turn the dials to 2, 5, 3, 7; every count before the last leaves the power on.
        int[] turns = { 2, 5, 3, 7 };
        for (int i = 0; i < 4; i++)
            for (int t = 0; t < turns[i]; t++)
            {
                // The lines stay green before every click, so only the final click of the 2, 5, 3,
                // 7 sequence cuts the power.
                Assert.Equal(level.GlowGreenTexture, level.PowerLines.GetComponent<Renderer>().material);
                Inspector.Click(dials[i]);
            }
        // The solved dials leave the lines red, the beams hidden and Dial4's collider off, so it
        // can't be turned further.
        Assert.Equal(level.GlowRedTexture, level.PowerLines.GetComponent<Renderer>().material);
        Assert.False(level.PowerBeams.activeSelf || level.Dial4.GetComponent<Collider>().enabled);
        // Times from here add up: the rotating camera at 0.6 s, the unit and red lights by 6.6 s,
        // and the player camera, weapons, open cell and chase at 2.8 speed by 38.6 s.
        Run(0.6f);
        Assert.True(level.CameraSpookyRotate.activeSelf && !rig.Camera.activeSelf);
        Run(6f);
        Assert.True(level.SpookyUnit.activeSelf);
        Assert.Equal(Color.red, level.LightGroup[0].GetComponent<Light>().color);
        Run(32f);
        Assert.True(rig.Camera.activeSelf && level.SpookyAxe.activeSelf && level.SpookyStaff.activeSelf && level.Steam3.activeSelf);
        Assert.Equal("CellOpen", level.ContainmentCell.GetComponent<Animation>().playing);
        Assert.False(level.FollowCamera);
        Assert.Equal(2.8f, level.SpookyUnit.GetComponent<NavMeshAgent>().speed);
        Assert.Equal(rig.Player.transform.position, level.SpookyUnit.GetComponent<NavMeshAgent>().destination);

        // The exit is called directly. Its camera shows at 4 s, nine warps exist by 7 s, and
        // Level6Prison is active by 8 s.
        level.ExitGameWithSpookyScene();
        Run(4f);
        Assert.True(level.CameraExit.activeSelf && level.SpookyDoorOpen.activeSelf);
        Run(3f);
        Assert.Equal(1 + 2 + 6, Inspector.Count("Warp")); // the prefab, the hunt's two, the exit's six
        Run(1f);
        Assert.Equal("Level6Prison", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Exactly one isDial flag is set, the one matching the index in the dials array, so each dial
    /// answers to its own click count.
    /// </summary>
    static void Dial(GameObject dial, int i)
    {
        dial.AddComponent<Collider>();
        dial.tag = "Dial";
        var r = dial.AddComponent<RotateDials>();
        r.isDial1 = i == 0; r.isDial2 = i == 1; r.isDial3 = i == 2; r.isDial4 = i == 3;
    }
}
