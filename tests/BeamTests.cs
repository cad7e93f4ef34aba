/*
 * Runs level 1 frame by frame to drive the tractor beam on a box placed in front of the player's
 * head. PullAndHold gazes at the box and holds the button until the beam holds it, and the first
 * two tests start from there to check a throw and a drop. The last test checks collision sounds on
 * a box and a wall.
 */
using UnityEngine;
using Xunit;

public class BeamTests : GameTest
{
    /// <summary>
    /// Puts the box 8 units ahead of the head, the first child of playerRigidBody, and checks each
    /// step: gazing gives Looking with stateColors[1] on the second material, one frame with mouse
    /// 0 held gives Pulling, and 90 more held frames give Held with a kinematic body.
    /// </summary>
    static GrabableObject PullAndHold(out Transform head)
    {
        ToLevel1();
        head = Find<Transform>("playerRigidBody").GetChild(0);
        GrabableObject box = Box(head.position + new Vector3(0f, 0f, 8f));
        Frames(1);
        box.OnPointerEnter();
        Assert.Equal(GrabState.Looking, box.state);
        Assert.Equal(box.stateColors[1], box.GetComponent<MeshRenderer>().materials[1].color);
        Frames(1, "mouse 0");
        Assert.Equal(GrabState.Pulling, box.state);
        Frames(90, "mouse 0");
        Assert.Equal(GrabState.Held, box.state);
        Assert.True(box.GetComponent<Rigidbody>().isKinematic);
        return box;
    }

    [Fact]
    public void BeamPullsHoldsWindsUpAndThrowsALookedAtBox()
    {
        Transform head;
        GrabableObject box = PullAndHold(out head);
        TractorBeam beam = head.GetComponent<TractorBeam>();
        Assert.True(Vector3.Distance(box.transform.position, beam.heldPosition.position) < 0.1f);
        Assert.True(beam.heldBoxCollider.enabled);

        // Letting go of the button starts a windup: the state drops to None at once, but the box
        // stays kinematic for some frames before it is thrown.
        Frames(1);
        Assert.Equal(GrabState.None, box.state);
        Assert.True(box.GetComponent<Rigidbody>().isKinematic);
        Frames(20);
        Rigidbody body = box.GetComponent<Rigidbody>();
        Assert.False(body.isKinematic);
        // The expected speed is throwForce divided by 60, the frame rate Frames steps at, checked
        // to 3 decimal places.
        Assert.Equal(beam.throwForce / 60f, body.velocity.magnitude, 3);
        Assert.Same(box.throwClip, box.GetComponent<GvrAudioSource>().lastPlayed);
        Assert.False(beam.heldBoxCollider.enabled);
    }

    [Fact]
    public void ReleasedWithTheHeadDownDropsAndAPointedWindupShowsLooking()
    {
        Transform head;
        GrabableObject box = PullAndHold(out head);
        // Pitching the head 30 degrees about x before releasing turns the release into a drop: the
        // body is free after one frame, moving at dropForce/60, and the beam no longer holds
        // anything.
        head.localRotation = Quaternion.Euler(30f, 0f, 0f);
        Frames(1);
        Assert.False(box.GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(head.GetComponent<TractorBeam>().dropForce / 60f, box.GetComponent<Rigidbody>().velocity.magnitude, 3);
        Assert.Null(TractorBeam.pullObject);

        // Setting Windup while the box is still looked at is turned into Looking; after the
        // pointer leaves, Windup sticks.
        box.state = GrabState.Windup;
        Assert.Equal(GrabState.Looking, box.state);
        box.OnPointerLeave();
        Assert.Equal(GrabState.None, box.state);
        box.state = GrabState.Windup;
        Assert.Equal(GrabState.Windup, box.state);
    }

    [Fact]
    public void CollisionsPlaySounds()
    {
        PlaySoundOnCollision wall = Make<PlaySoundOnCollision>();
        GvrAudioSource sound = wall.gameObject.AddComponent<GvrAudioSource>();
        GrabableObject box = Box(Vector3.zero);
        Frames(1);
        // Collisions are delivered through SendMessage in both directions, so each object hears
        // the other one. The wall then plays its own source, and the box plays collideClip.
        wall.gameObject.SendMessage("OnCollisionEnter", new Collision(box.gameObject));
        box.gameObject.SendMessage("OnCollisionEnter", new Collision(wall.gameObject));
        Assert.True(sound.isPlaying);
        Assert.Same(box.collideClip, box.GetComponent<GvrAudioSource>().lastPlayed);
    }
}
