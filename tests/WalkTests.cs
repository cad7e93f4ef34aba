/*
 * Checks walking in place and position following. Accelerometer peaks become steps that move the
 * rig along the head's yaw with a step sound, and joystick input moves it backwards only when the
 * backwards option is on. ChildOnlyPosition copies its parent's movement but not its rotation.
 * Input is faked by setting Input.acceleration and Input.axes between batches of frames.
 */
using UnityEngine;
using VRStep;
using Xunit;

public class WalkTests : GameTest
{
    [Fact]
    public void StepsAboveThresholdWalkAlongGazeAndJoystickBackNeedsBackwards()
    {
        ToLevel1();
        Rigidbody rig = Find<Rigidbody>("playerRigidBody");
        // The head child is pitched 20 degrees and yawed 90, so steps should go along +x with no
        // change in z, showing the pitch does not tilt the walk.
        rig.transform.GetChild(0).localRotation = Quaternion.Euler(20f, 90f, 0f);
        Vector3 start = rig.position;
        // A peak of 1.25 g stays below the step threshold, so there is no movement and no sound.
        Input.acceleration = new Vector3(0f, -1.25f, 0f);
        Frames(3);
        Input.acceleration = Vector3.down;
        Frames(3);
        Assert.True(rig.position == start);
        Assert.False(rig.GetComponent<AudioSource>().isPlaying);

        // A peak of 1.4 g counts as a step and moves the rig more than 0.2 along +x within 11
        // frames.
        Input.acceleration = new Vector3(0f, -1.4f, 0f);
        Frames(1);
        Input.acceleration = Vector3.down;
        Frames(10);
        Assert.True(rig.position.x > start.x + 0.2f);
        Assert.Equal(start.z, rig.position.z, 3);
        Assert.True(rig.GetComponent<AudioSource>().isPlaying);

        Options options = Find<Options>("menu");
        options.SetBackwards(false);
        // Sixty frames let the walk stop first; with backwards off, Vertical -1 moves nothing, and
        // with it on the rig moves back along -x.
        Frames(60);
        Vector3 stopped = rig.position;
        Input.axes["Vertical"] = -1f;
        Frames(10);
        Assert.True(rig.position == stopped);
        options.SetBackwards(true);
        Frames(10);
        Assert.True(rig.position.x < stopped.x - 0.2f);
    }

    [Fact]
    public void ChildFollowsOnlyItsParentsPosition()
    {
        ChildOnlyPosition child = Make<ChildOnlyPosition>();
        child.locParent = new GameObject("Parent").transform;
        child.transform.position = new Vector3(1f, 0f, 0f);
        Frames(1);
        child.locParent.position = new Vector3(0f, 0f, 5f);
        child.locParent.rotation = Quaternion.Euler(0f, 90f, 0f);
        Frames(1);
        // Only the parent's change of position applies, so the offset of 1 stays on world x after
        // the 90 degree turn, giving (1, 0, 5) rather than the rotated (0, 0, 4).
        Assert.True(child.transform.position == new Vector3(1f, 0f, 5f));
    }
}
