/*
 * Sets up a Puppet controller with the shared frames, the kill object, the light and door buttons,
 * a one-second first delay, and equal minimum and maximum stage times. It then passes that setup
 * to each shared NightWatch scenario.
 */
using Xunit;

public class FnaFFunctionsPuppetTests : NightWatch
{
    void Puppet()
    {
        var c = Obj("Puppet").AddComponent<FnaFFunctionsPuppet>();
        c.Puppets = Frames; c.PuppetKill = Kill;
        c.MainLightButton = Switch.gameObject; c.DoorButtonRight = Right.gameObject; c.DoorButtonLeft = Left.gameObject;
        c.FirstDeplay = 1; c.TimeMin = c.TimeMax = Stage;
    }

    [Fact]
    public void KillsThroughTheOpenDoor() => Kills(Puppet);

    [Fact]
    public void StartsOverAtAShutDoor() => Restarts(Puppet);

    [Fact]
    public void TheLightScaresItBack() => Scared(Puppet);

    [Fact]
    public void LitAtBothStageTwoChecksItGoesBack() => LitTwice(Puppet);
}
