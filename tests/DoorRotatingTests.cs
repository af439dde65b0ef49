/*
 * Checks a rotating door that swings open when clicked. The Scene helper places the door at a
 * chosen distance from the player. The opening test samples the door mid-swing and again at rest,
 * and checks which clips play and that the collider is off only while the door moves.
 */
using UnityEngine;
using Xunit;

public class DoorRotatingTests : SceneTest
{
    DoorRotating door;

    /// <summary>
    /// Builds the player and a solid door at distance z, with an AudioSource and one-second open
    /// and close clips. Both tests reuse the door field it sets.
    /// </summary>
    void Scene(float z)
    {
        Obj("Player", "Player");
        GameObject go = Solid("Door");
        go.transform.position = new Vector3(0, 0, z);
        go.AddComponent<AudioSource>();
        door = go.AddComponent<DoorRotating>();
        door.RotateY = 180; door.OpenedY = 90;
        door.DoorOpen = Clip(1); door.DoorClose = Clip(1);
        EngineHost.Frame();
    }

    [Fact]
    public void ClickSwingsHalfASecondToOpenAnglesAndNextClickClosesToZero()
    {
        Scene(0.8f);
        var audio = door.GetComponent<AudioSource>();
        EngineHost.Click(door.gameObject);
        // At 0.3 s the swing is partway, between 1 and 89 degrees, and the collider is off. By 0.7
        // s the door rests at 90.
        Run(0.3f);
        Assert.InRange(door.transform.localEulerAngles.y, 1f, 89f);
        Assert.False(door.GetComponent<Collider>().enabled);
        Run(0.4f);
        Assert.Equal(new Vector3(0, 90, 0), door.transform.localEulerAngles);
        Assert.Equal(new[] { door.DoorOpen }, audio.played);
        EngineHost.Click(door.gameObject);
        Run(0.7f);
        Assert.Equal(Vector3.zero, door.transform.localEulerAngles);
        Assert.Equal(new[] { door.DoorOpen, door.DoorClose }, audio.played);
        Assert.True(door.GetComponent<Collider>().enabled);
    }

    [Fact]
    public void ClickFromBeyondOneUnitIsIgnored()
    {
        // At 1.5 units the door is past the one-unit reach, so the click leaves isOpen false.
        Scene(1.5f);
        EngineHost.Click(door.gameObject);
        Run(1f);
        Assert.False(door.isOpen);
        Assert.Equal(Vector3.zero, door.transform.localEulerAngles);
    }
}
