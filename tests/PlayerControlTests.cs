/*
 * Exercises the player's click handling. Left click collects credits and log items and works key
 * card readers and level-5 lights; right click picks up, carries and throws a Pickupable. Saved
 * items are also removed at start and session credits taken back on quit. At places a solid tagged
 * object in front of the rig at a given distance, so the reach of each click is tested by position
 * alone.
 */
using UnityEngine;
using Xunit;

public class PlayerControlTests : SceneTest
{
    /// <summary>
    /// Each click is followed by a 0.1 second frame, so the press is read and its effects applied
    /// before the next assertion.
    /// </summary>
    static void LeftClick() { Input.PressMouseButton(0); EngineHost.Frame(0.1f); }
    static void RightClick() { Input.PressMouseButton(1); EngineHost.Frame(0.1f); }

    static GameObject At(string tag, float z, float x = 0)
    {
        GameObject go = Solid(tag, tag);
        go.transform.position = new Vector3(x, 1, z);
        return go;
    }

    [Fact]
    public void LeftClickCollectsCreditsLogItemsAndServesLevelObjects()
    {
        Rig rig = PlayerRig();
        PlayerPrefs.SetInt("TotalCredits", 500);
        // The credit at 1.5 is within reach, but the rock at 2.6 is not. Moving the rock to 2.4
        // later puts the reach limit between those two distances.
        GameObject credit = At("Credit", 1.5f), far = At("RockBlue", 2.6f);
        EngineHost.Frame();
        LeftClick();
        Assert.True(credit == null);
        // A credit pickup adds a random amount. The range 530 to 619 means a gain of 30 to 119,
        // and the notification shows only the gained amount, not the new total.
        Assert.InRange(PlayerPrefs.GetInt("TotalCredits"), 530, 619);
        Assert.Equal("CREDITS -  " + (PlayerPrefs.GetInt("TotalCredits") - 500), rig.Notification.text);

        LeftClick();
        Assert.False(far == null);
        Assert.Equal(0, PlayerPrefs.GetInt("RockBlue"));
        far.transform.position = new Vector3(0, 1, 2.4f);
        var clip = Clip(1);
        rig.Control.PickupSound = clip;
        LeftClick();
        Assert.True(far == null);
        Assert.Equal(1, PlayerPrefs.GetInt("RockBlue"));
        Assert.Contains(clip, rig.Camera.GetComponent<AudioSource>().played);
        Assert.StartsWith("Item Added:  Blue Rock", rig.Notification.text);
        Assert.Equal("1/20", rig.Log.TotalNumber.text);
        // The item notice is still up at 4.8 seconds and gone by 5.1.
        Run(4.8f);
        Assert.True(rig.TextBackground.activeSelf);
        Run(0.3f);
        Assert.False(rig.TextBackground.activeSelf);

        GameObject reader = At("KeyCardReader", 1.5f, 5), card = Obj("Card"), door = Obj("Door");
        reader.AddComponent<AudioSource>();
        var access = reader.AddComponent<KeyCardReader>();
        access.KeyCard = card; access.KeyCardAnimated = Obj("Anim"); access.KeyCardMachine = Obj("Machine");
        access.KeyCardMachine.AddComponent<Animation>();
        access.RelatedDoor = door;
        GameObject light = At("FnaFLight", 1.5f, 10);
        var link = light.AddComponent<ActiveOnTrigger>();
        link.ItemToUse = Obj("Lamp"); link.BlackSpace = Obj("Dark");
        // InLevel5 must be set for a click on the FnaFLight to switch the link on. The reader sits
        // at x 5 and the light at x 10, so moving the player chooses which one the forward click
        // reaches.
        rig.Control.InLevel5 = true;
        EngineHost.Frame();

        rig.Player.transform.position = new Vector3(5, 0, 0);
        card.SetActive(false);
        LeftClick();
        Assert.Equal("KeyCardAccess", access.KeyCardMachine.GetComponent<Animation>().playing);
        rig.Player.transform.position = new Vector3(10, 0, 0);
        LeftClick();
        Assert.True(link.isOn && link.ItemToUse.activeSelf);
    }

    [Fact]
    public void RightClickCarriesAPickupableOntoItemPlacingAndThrowsIt()
    {
        Rig rig = PlayerRig();
        // At 2.3 the box is out of right-click reach. At 2.0 it is parented to ItemPlacing,
        // snapped to its position, made kinematic, and has gravity and its collider turned off.
        GameObject box = At("Pickupable", 2.3f);
        var body = box.AddComponent<Rigidbody>();
        EngineHost.Frame();
        RightClick();
        Assert.Null(box.transform.parent);

        box.transform.position = new Vector3(0, 1, 2f);
        RightClick();
        Assert.Equal(rig.ItemPlacing.transform, box.transform.parent);
        Assert.Equal(rig.ItemPlacing.transform.position, box.transform.position);
        Assert.True(body.isKinematic);
        Assert.False(body.useGravity || box.GetComponent<Collider>().enabled);

        // A World-tagged object at 1.6 blocks the drop, so the box stays carried until the wall is
        // destroyed and a frame has passed.
        GameObject wall = At("World", 1.6f);
        RightClick();
        Assert.Equal(rig.ItemPlacing.transform, box.transform.parent);
        Object.Destroy(wall);
        EngineHost.Frame();

        RightClick();
        Assert.Null(box.transform.parent);
        Assert.True(body.useGravity && box.GetComponent<Collider>().enabled);
        Assert.False(body.isKinematic);
        // A throw velocity of (0, 0, 3) is speed 3 along the camera's forward axis, which here is
        // world z.
        Assert.Equal(new Vector3(0, 0, 3), body.velocity);
    }

    [Fact]
    public void SavedItemsAreRestoredAndSessionCreditsGoBackOnQuit()
    {
        Rig rig = PlayerRig();
        PlayerPrefs.SetInt("TotalCredits", 500);
        PlayerPrefs.SetInt("RockBlue", 1);
        // The rock saved as collected (RockBlue = 1) is removed at start and listed in the log,
        // while the folder with no saved flag stays.
        GameObject rock = At("RockBlue", 5), folder = At("FolderSpooky", 5, 3);
        At("Credit", 1.5f);
        At("Credit", 1.5f);
        EngineHost.Frame();
        Run(0.2f);
        Assert.True(rock == null);
        Assert.False(folder == null);
        Assert.Equal("1/20", rig.Log.TotalNumber.text);
        Assert.Equal(1, rig.Log.ObjectScrolls.transform.childCount);

        LeftClick();
        LeftClick();
        Assert.True(PlayerPrefs.GetInt("TotalCredits") > 500);
        // The credit notice is still up at 2.8 seconds and gone by 3.1, shorter than the item
        // notice.
        Run(2.8f);
        Assert.True(rig.TextBackground.activeSelf);
        Run(0.3f);
        Assert.False(rig.TextBackground.activeSelf);

        // Quitting is expected to take session credits back off, returning the stored total to
        // 500. AddCredits afterwards adds TempAddAmount, 100, to reach 600.
        EngineHost.Quit();
        Assert.Equal(500, PlayerPrefs.GetInt("TotalCredits"));
        rig.Control.TempAddAmount = 100;
        rig.Control.AddCredits();
        Assert.Equal(600, PlayerPrefs.GetInt("TotalCredits"));
    }
}
