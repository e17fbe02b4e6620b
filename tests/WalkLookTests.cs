/*
 * Tests player movement. Forward walking follows the camera yaw, running covers about twice the
 * walking distance, pitch is clamped, and a frozen player does not move.
 */
using UnityEngine;
using Xunit;

public class WalkLookTests : GameTest
{
    [Fact]
    public void KeysMoveThePlayerAlongTheCameraYawRunIsFasterAndFrozenStaysPut()
    {
        Start("LakeOphelia");
        Transform player = Host.FindActive("Player").transform;
        CameraController rig = Object.FindObjectOfType<CameraController>();
        Do("hold W 1");
        // One second of W from the origin is expected to cover about 3 units along z.
        Assert.InRange(player.position.z, 2.8f, 3.2f);
        Assert.InRange(player.position.x, -0.01f, 0.01f);

        Do("look 45 0");
        float yaw = rig.transform.eulerAngles.y;
        Assert.InRange(yaw, 10, 170);
        Vector3 start = player.position;
        Do("hold W 1");
        Vector3 step = player.position - start;
        // The step must be within 1 degree of the camera's yaw-rotated forward vector.
        Assert.InRange(Vector3.Angle(step, Quaternion.Euler(0, yaw, 0) * Vector3.forward), 0, 1);

        start = player.position;
        // Full forward on the gamepad stick while LeftShift is held must cover 1.8 to 2.2 times
        // the walking step.
        Do("pad LeftStickY 1", "hold LeftShift 1", "pad LeftStickY 0");
        Assert.InRange(Vector3.Distance(start, player.position), 1.8f * step.magnitude, 2.2f * step.magnitude);

        Do("look 0 1000");
        // A huge upward look must stop at clampAngles.y, stored as the pitch in rotationAngles.x.
        Assert.Equal(rig.clampAngles.y, rig.rotationAngles.x, 3);

        start = player.position;
        // Tab opens the inventory, which freezes the player, so W does nothing.
        Do("press Tab", "hold W 1");
        Assert.Equal(start, player.position);
    }
}
