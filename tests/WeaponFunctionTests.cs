/*
 * Checks a plasma gun held under the player camera: the barrel idles at a Z rotation of 50, a left
 * click spawns a projectile at the muzzle and spins the barrel at 400 for about a second, and the
 * L key toggles a log that blocks firing.
 */
using UnityEngine;
using Xunit;

public class WeaponFunctionTests : SceneTest
{
    [Fact]
    public void LeftClickFiresFromTheSpawnPointAndSpinsTheBarrelUnlessTheLogIsOpen()
    {
        Rig rig = PlayerRig();
        var weapon = Obj("PlasmaGun", "Untagged", rig.Camera).AddComponent<WeaponFunction>();
        weapon.isPlasmaGun = true;
        weapon.ProjectileSpawnPoint = Obj("Muzzle", "Untagged", weapon.gameObject);
        weapon.ProjectileSpawnPoint.transform.position = new Vector3(0.3f, 0.8f, 1);
        weapon.Projectile = Obj("Shot", "Projectile");
        var barrel = Obj("Barrel").AddComponent<AutoMove>();
        weapon.AnimatedPart = barrel.gameObject;
        EngineHost.Frame();
        Assert.Equal(50, barrel.RotZAxis);

        // The first L press opens the log, so the click fires nothing, and the one Projectile
        // found is the Shot template itself.
        Input.PressKey("l");
        EngineHost.Frame();
        Input.PressMouseButton(0);
        EngineHost.Frame();
        Assert.Single(GameObject.FindGameObjectsWithTag("Projectile"));

        // A second L press closes the log, so this click fires.
        Input.PressKey("l");
        EngineHost.Frame();
        Input.PressMouseButton(0);
        EngineHost.Frame(0.1f);
        Assert.Contains(GameObject.FindGameObjectsWithTag("Projectile"), s => s.transform.position == new Vector3(0.3f, 0.8f, 1));
        Assert.Equal(400, barrel.RotZAxis);
        // The spin stays at 400 at 0.9 s and is back to 50 by 1.2 s.
        Run(0.8f);
        Assert.Equal(400, barrel.RotZAxis);
        Run(0.3f);
        Assert.Equal(50, barrel.RotZAxis);
    }
}
