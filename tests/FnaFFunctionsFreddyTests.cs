/*
 * Sets up a Freddy controller with the shared frames, the kill object, the light and door buttons,
 * a one-second first delay, and equal minimum and maximum stage times. It then passes that setup
 * to each shared NightWatch scenario.
 */
using Xunit;

public class FnaFFunctionsFreddyTests : NightWatch
{
    void Freddy()
    {
        var c = Obj("Freddy").AddComponent<FnaFFunctionsFreddy>();
        c.Freddys = Frames; c.FreddyKill = Kill;
        c.MainLightButton = Switch.gameObject; c.DoorButtonRight = Right.gameObject; c.DoorButtonLeft = Left.gameObject;
        c.FirstDeplay = 1; c.TimeMin = c.TimeMax = Stage;
    }

    [Fact]
    public void KillsThroughTheOpenDoor() => Kills(Freddy);

    [Fact]
    public void StartsOverAtAShutDoor() => Restarts(Freddy);

    [Fact]
    public void TheLightScaresItBack() => Scared(Freddy);

    [Fact]
    public void LitAtBothStageTwoChecksItGoesBack() => LitTwice(Freddy);
}
