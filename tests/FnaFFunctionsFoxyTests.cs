/*
 * Sets up a Foxy controller with the shared frames, the kill object, the light and door buttons, a
 * one-second first delay, and equal minimum and maximum stage times. It then hands that setup to
 * each shared NightWatch scenario.
 */
using Xunit;

public class FnaFFunctionsFoxyTests : NightWatch
{
    void Foxy()
    {
        var c = Obj("Foxy").AddComponent<FnaFFunctionsFoxy>();
        c.Foxys = Frames; c.FoxyKill = Kill;
        c.MainLightButton = Switch.gameObject; c.DoorButtonRight = Right.gameObject; c.DoorButtonLeft = Left.gameObject;
        c.FirstDeplay = 1; c.TimeMin = c.TimeMax = Stage;
    }

    [Fact]
    public void KillsThroughTheOpenDoor() => Kills(Foxy);

    [Fact]
    public void StartsOverAtAShutDoor() => Restarts(Foxy);

    [Fact]
    public void TheLightScaresItBack() => Scared(Foxy);

    [Fact]
    public void LitAtBothStageTwoChecksItGoesBack() => LitTwice(Foxy);
}
