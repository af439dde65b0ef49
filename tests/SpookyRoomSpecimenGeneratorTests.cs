/*
 * Checks that the generator removes the existing Specimen8 at once and later spawns a new one from
 * Specimens, unless the level's RoomNumber is past the last rooms. The level component is disabled
 * so only its RoomNumber is read.
 */
using UnityEngine;
using Xunit;

public class SpookyRoomSpecimenGeneratorTests : SceneTest
{
    /// <summary>
    /// Room 10 expects a spawn (two tagged objects, counting the prefab); room 2079 expects none.
    /// </summary>
    [Theory]
    [InlineData(10, 2)]
    [InlineData(2079, 1)]
    public void ReplacesTheOldCreatureWithANewOneBeforeTheLastRooms(int room, int count)
    {
        GameObject old = Obj("OldSpecimen", "Specimen8"), prefab = Obj("Specimen8", "Specimen8");
        prefab.AddComponent<Animation>();
        var level = Obj("GameMechanic", "GameMechanic").AddComponent<Level3Spooky>();
        level.enabled = false;
        level.RoomNumber = room;
        GameObject spawner = Obj("Spawner");
        spawner.transform.position = new Vector3(4, 4, 4);
        spawner.AddComponent<SpookyRoomSpecimenGenerator>().Specimens = new[] { prefab };
        Run(0.2f);
        Assert.False(old);
        Run(1.8f);
        // Between 0.2 and 2.0 seconds only the prefab exists. By 2.2 s the copy appears at (0,
        // 0.1, 0), not at the spawner's (4, 4, 4), turned 180 degrees about y and playing Idle.
        Assert.Single(GameObject.FindGameObjectsWithTag("Specimen8"));
        Run(0.2f);
        GameObject[] found = GameObject.FindGameObjectsWithTag("Specimen8");
        Assert.Equal(count, found.Length);
        if (count == 1) return;
        Assert.Equal(new Vector3(0, 0.1f, 0), found[1].transform.position);
        Assert.Equal(180f, found[1].transform.localEulerAngles.y, 2);
        Assert.Equal("Idle", found[1].GetComponent<Animation>().playing);
    }
}
