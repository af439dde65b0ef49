/*
 * Checks that AutoMove applies movement, turning and growth per second, and only where its flags
 * are on. After one second the mover is at (0,0,2), turned to z 90 and scaled to (1.5,1,1). An
 * object with the same rates but no flags set does not change.
 */
using UnityEngine;
using Xunit;

public class AutoMoveTests : SceneTest
{
    [Fact]
    public void MovesRollsAndGrowsPerSecondOnlyWhereSwitchedOn()
    {
        var m = Obj("Mover").AddComponent<AutoMove>();
        m.isMoving = m.isRotating = m.isScaling = true;
        m.MoveZAxis = 2; m.RotZAxis = 90; m.ScaleXAxis = 0.5f;
        var idle = Obj("Idle").AddComponent<AutoMove>();
        idle.MoveZAxis = 2; idle.RotZAxis = 90; idle.ScaleXAxis = 0.5f;
        Run(1f);
        Assert.Equal(new Vector3(0, 0, 2), m.transform.position);
        Assert.Equal(90f, m.transform.localEulerAngles.z, 2);
        Assert.Equal(new Vector3(1.5f, 1, 1), m.transform.localScale);
        Assert.Equal(Vector3.zero, idle.transform.position);
        Assert.Equal(Vector3.one, idle.transform.localScale);
    }
}
