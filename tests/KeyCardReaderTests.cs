/*
 * Checks a key-card reader linked to a locked sliding door. AccessSystem checks whether the
 * KeyCard object is still active. If the card has been taken (inactive), the card animation shows,
 * the reader collider turns off, the machine plays KeyCardAccess and the reading sound plays.
 * After about 3.6 s the animation hides and the door unlocks and slides to z -1. If the card is
 * still in place, the refusal sound plays and nothing else changes.
 */
using UnityEngine;
using Xunit;

public class KeyCardReaderTests : SceneTest
{
    KeyCardReader reader;
    DoorSlideFunction door;

    void Scene()
    {
        Obj("Player", "Player");
        GameObject d = Solid("Door");
        d.AddComponent<AudioSource>();
        door = d.AddComponent<DoorSlideFunction>();
        door.isHorizontal = true; door.OpenedPositionZ = -1; door.MoveSpeed = 1; door.isLocked = true;
        GameObject go = Solid("Reader", "KeyCardReader");
        go.AddComponent<AudioSource>();
        reader = go.AddComponent<KeyCardReader>();
        reader.KeyCard = Obj("KeyCard", "KeyCardSCP1");
        reader.KeyCardAnimated = Obj("CardInReader");
        reader.KeyCardMachine = Obj("Machine");
        reader.KeyCardMachine.AddComponent<Animation>();
        reader.RelatedDoor = d; reader.ButtonSCPOff = Clip(1); reader.CardReading = Clip(1);
        EngineHost.Frame();
    }

    [Fact]
    public void TakenCardIsReadThenDoorUnlocksAndOpens()
    {
        Scene();
        // Deactivating the card stands for the player having picked it up.
        reader.KeyCard.SetActive(false);
        reader.AccessSystem();
        Assert.True(reader.KeyCardAnimated.activeSelf);
        Assert.False(reader.GetComponent<Collider>().enabled);
        Assert.True(reader.KeyCardMachine.GetComponent<Animation>().IsPlaying("KeyCardAccess"));
        Run(1.6f);
        Assert.Equal(new[] { reader.CardReading }, reader.GetComponent<AudioSource>().played);
        // At 1.6 s the reading sound has played but the door is still locked; unlocking comes
        // later.
        Assert.True(door.isLocked);
        Run(2f);
        Assert.False(reader.KeyCardAnimated.activeSelf);
        Assert.False(door.isLocked);
        Assert.Equal(-1f, door.transform.position.z);
    }

    [Fact]
    public void CardStillInPlaceOnlyPlaysRefusal()
    {
        Scene();
        reader.AccessSystem();
        Run(3f);
        Assert.Equal(new[] { reader.ButtonSCPOff }, reader.GetComponent<AudioSource>().played);
        Assert.True(door.isLocked);
        // Three seconds after AccessSystem the door is still locked and the card animation never
        // showed.
        Assert.False(reader.KeyCardAnimated.activeSelf);
    }
}
