/*
 * Checks DoorCodeSphere with three disks. Each click turns its disk and raises its counter. When
 * the counters match Code1 to Code3, the big door plays its open animation and sound and the
 * indicator turns from red to green. After that the disks stop counting.
 */
using UnityEngine;
using Xunit;

public class DoorCodeSphereTests : SceneTest
{
    [Fact]
    public void DisksTurnPerClickAndMatchingCodeOpensBigDoorAndLocksDisks()
    {
        Obj("Player", "Player");
        // Level3Spooky draws Code1..Code3 in its Start; the level itself is not under test here,
        // so it stays disabled and holds the codes as its Start would leave them.
        var level = Obj("GameMechanic", "GameMechanic").AddComponent<Level3Spooky>();
        level.enabled = false;
        level.Code1 = 1; level.Code2 = 2; level.Code3 = 3;
        GameObject big = Obj("DoorBig", "DoorBigSteel");
        big.AddComponent<Animation>();
        big.AddComponent<AudioSource>();
        GameObject indicator = Obj("Indicator");
        var lamp = indicator.AddComponent<Renderer>();
        var disks = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            disks[i] = Solid("Disk" + i);
            disks[i].AddComponent<AudioSource>();
            disks[i].AddComponent<DoorCodeSphere>();
        }
        var red = new Material();
        var green = new Material();
        foreach (GameObject disk in disks)
        {
            var s = disk.GetComponent<DoorCodeSphere>();
            s.DiskLarge = disks[0]; s.DiskMedium = disks[1]; s.DiskSmall = disks[2];
            s.isButtonLarge = disk == disks[0]; s.isButtonMedium = disk == disks[1]; s.isButtonSmall = disk == disks[2];
            s.Indicator = indicator; s.GlowRedTexture = red; s.GlowGreenTexture = green;
        }
        EngineHost.Frame();
        // The medium disk's 2 clicks give z 20, which is 10 degrees a click. The large disk's 37
        // clicks must then match Code1 of 1: one full 36-click turn plus one. The small disk is
        // still one click short of Code3, so the door stays shut and the lamp stays red.
        int[] clicks = { 37, 2, 2 };
        for (int i = 0; i < 3; i++)
            for (int c = 0; c < clicks[i]; c++) EngineHost.Click(disks[i]);
        Assert.Equal(new Vector3(0, 0, 20), disks[1].transform.localEulerAngles);
        Assert.Null(big.GetComponent<Animation>().playing);
        Assert.Same(red, lamp.material);
        // The third click on the small disk reaches 3, which matches all three codes. The door
        // plays DoorSteelBigOpen and the lamp turns green.
        EngineHost.Click(disks[2]);
        Assert.Equal("DoorSteelBigOpen", big.GetComponent<Animation>().playing);
        Assert.True(big.GetComponent<AudioSource>().isPlaying);
        Assert.Same(green, lamp.material);
        // Once the door is open, further clicks leave the small counter at 3.
        EngineHost.Click(disks[2]);
        Assert.Equal(3, disks[2].GetComponent<DoorCodeSphere>().Counter);
    }
}
