/*
 * Tests the power network: a pressure plate, a gate needing several inputs, and gaze-dragged
 * sliders, each powering Powerable outputs that respond with colour, material, motion or sound.
 * Components are built bare with Make and Powered and wired through their public fields. They are
 * then driven by calling Power, Unpower and trigger messages directly rather than through physics
 * contacts. A MultiInputPower both counts its inputs and acts as an output, so one gate can feed
 * another.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class PowerTests : GameTest
{
    /// <summary>
    /// Gives the new component a MeshRenderer and a GvrAudioSource on its own GameObject, the parts
    /// that the powered outputs in these tests change or play.
    /// </summary>
    static T Powered<T>() where T : MonoBehaviour, new()
    {
        T p = Make<T>();
        p.gameObject.AddComponent<MeshRenderer>();
        p.gameObject.AddComponent<GvrAudioSource>();
        return p;
    }

    [Fact]
    public void PressurePlatePowersWhileSomethingStaysAndPushesBoxesToItsCentre()
    {
        PowerColorChange light = Powered<PowerColorChange>();
        light.poweredCol = new Color(1f, 0f, 0f);
        light.unpoweredCol = new Color(0f, 0f, 1f);
        Button plate = Make<Button>();
        plate.gameObject.AddComponent<GvrAudioSource>();
        plate.poweredObjects = new Powerable[] { light };
        ButtonTriggerZone zone = Make<ButtonTriggerZone>();
        zone.button = plate;
        // The box starts at x 3 and y 1, so a pull toward the zone's centre must have negative x
        // and y and zero z.
        GrabableObject box = Box(new Vector3(3f, 1f, 0f));
        Frames(1);

        // OnTriggerStay is sent by hand; the plate stays pressed only while these messages keep
        // arriving.
        zone.gameObject.SendMessage("OnTriggerStay", box.GetComponent<Collider>());
        Frames(1);
        Assert.True(plate.pressed && light.powered);
        Assert.True(plate.GetComponent<GvrAudioSource>().isPlaying);
        Vector3 v = box.GetComponent<Rigidbody>().velocity;
        Assert.True(v.x < 0f && v.y < 0f && v.z == 0f);
        // Forty more stay frames let the plate sink to its pressed depth of -0.2 on local z and
        // the light blend almost fully to red.
        for (int i = 0; i < 40; i++)
        {
            zone.gameObject.SendMessage("OnTriggerStay", box.GetComponent<Collider>());
            Frames(1);
        }
        Assert.Equal(-0.2f, plate.transform.localPosition.z, 2);
        Assert.True(light.GetComponent<MeshRenderer>().material.color.r > 0.9f);
        // One frame without a stay message releases the plate and unpowers the light.
        Frames(1);
        Assert.False(plate.pressed || light.powered);
    }

    [Fact]
    public void GatePowersItsOutputsOnlyWithEnoughInputs()
    {
        ToLevel1();
        PowerMaterialChange swap = Powered<PowerMaterialChange>();
        swap.powerMat = new Material { color = new Color(0f, 1f, 0f) };
        swap.unpoweredMat = new Material();
        RaisingPlatform platform = Powered<RaisingPlatform>();
        platform.heightChange = 2f;
        RaisingPlatformTriggerZone platformZone = Make<RaisingPlatformTriggerZone>();
        platformZone.platform = platform;
        platformZone.triggerHeight = 3f;
        platformZone.nonTriggerHeight = 2f;
        Door door = Powered<Door>();
        door.gameObject.AddComponent<MeshCollider>();
        new GameObject("Frame").transform.parent = door.transform;
        new GameObject("Lock").transform.parent = door.transform;
        door.lineMaterials = new MeshRenderer[0];
        door.slider = Powered<PowerSlider>();
        MultiInputPower next = Make<MultiInputPower>();
        next.gameObject.AddComponent<MeshRenderer>();
        next.powerCount = 1;
        MultiInputPower gate = Make<MultiInputPower>();
        gate.gameObject.AddComponent<MeshRenderer>();
        // With powerCount 2 the gate needs two Power calls before it powers its outputs, so the
        // first call below must leave them all off.
        gate.powerCount = 2;
        gate.poweredObjects = new Powerable[] { swap, platform, door, next };
        Frames(1);

        gate.Power();
        Assert.False(swap.powered || platform.powered || door.powered);
        gate.Power();
        Assert.True(swap.powered && platform.powered && door.powered && door.slider._powered && next.powered);
        // A third Power then one Unpower leaves the count at two, still enough, and next must have
        // been powered just once, so its count is 1.
        gate.Power();
        gate.Unpower();
        Assert.Equal(1, next.curPowerCount);
        Assert.Equal(1f, swap.GetComponent<MeshRenderer>().material.color.g);

        // A collider named raisingplatform entering the zone sends the platform up to
        // triggerHeight 3; the sound plays while it moves and stops once it arrives within 50
        // frames.
        platformZone.gameObject.SendMessage("OnTriggerEnter", Make<Collider>("raisingplatform"));
        Frames(10);
        Assert.True(platform.GetComponent<GvrAudioSource>().isPlaying && platform.GetComponent<GvrAudioSource>().time > 0.1f);
        Frames(40);
        Assert.Equal(3f, platform.transform.localPosition.z, 3);
        Assert.False(platform.GetComponent<GvrAudioSource>().isPlaying);
        // After the collider leaves, the platform settles at nonTriggerHeight 2 but still reports
        // itself as raised.
        platformZone.gameObject.SendMessage("OnTriggerExit", Make<Collider>("raisingplatform"));
        Frames(20);
        Assert.True(platform.IsPlatformRaised());
        Assert.Equal(2f, platform.transform.localPosition.z, 3);

        // Opening takes between 10 and 40 frames; afterward the door's collider is off, its first
        // child is hidden and its x scale has grown past 4.
        door.OpenDoor();
        Frames(10);
        Assert.False(door.open);
        Frames(30);
        Assert.True(door.open && !door.doorCollider.enabled && !door.transform.GetChild(0).gameObject.activeSelf);
        Assert.True(door.transform.localScale.x > 4f);

        // This Unpower drops the gate's count from two to one, below powerCount, so every output,
        // the door's slider and next all turn off.
        gate.Unpower();
        Assert.False(swap.powered || platform.powered || door.powered || door.slider._powered || next.powered);
        // A further Unpower must not push next below zero, and the unpowered platform falls back
        // to height 0.
        gate.Unpower();
        Assert.Equal(0, next.curPowerCount);
        Frames(30);
        Assert.Equal(0f, platform.transform.localPosition.z, 3);
    }

    /// <summary>
    /// Loads level 1 and builds a slider feeding one light, with a Pane object to drag across;
    /// _powered is set directly rather than through a power source.
    /// </summary>
    static PowerSlider Slider(out PowerColorChange light)
    {
        ToLevel1();
        light = Powered<PowerColorChange>();
        PowerSlider slider = Powered<PowerSlider>();
        slider.sliderPane = new GameObject("Pane");
        slider.poweredObjects = new Powerable[] { light };
        slider._powered = true;
        Frames(1);
        return slider;
    }

    /// <summary>
    /// Queues two gaze hits, the slider and its pane at world x, then holds mouse 0 for two frames
    /// and releases for two, making one drag to that x.
    /// </summary>
    static void Drag(PowerSlider slider, float x)
    {
        EventSystem.current.gazeHits.Add(new RaycastResult { gameObject = slider.gameObject });
        EventSystem.current.gazeHits.Add(new RaycastResult { gameObject = slider.sliderPane, worldPosition = new Vector3(x, 0f, 0f) });
        Frames(2, "mouse 0");
        Frames(2);
    }

    [Fact]
    public void SliderDraggedByGazeCountsDownItsPower()
    {
        PowerColorChange light;
        PowerSlider slider = Slider(out light);
        Drag(slider, -1f);
        Assert.True(light.powered);
        Assert.True(slider.GetComponent<GvrAudioSource>().isPlaying);
        // A drag to x -1 leaves the slider there; the light then stays on for between 140 and 160
        // frames, after which the slider is back at x 0.
        Assert.Equal(-1f, slider.transform.localPosition.x, 1);
        Frames(140);
        Assert.True(light.powered);
        Frames(20);
        Assert.False(light.powered);
        Assert.Equal(0f, slider.transform.localPosition.x);
    }

    [Fact]
    public void SliderDraggedPastItsEndGivesTheFullTime()
    {
        PowerColorChange light;
        PowerSlider slider = Slider(out light);
        // A drag to -5 stops at the end, -2, and the light then stays on for between 290 and 310
        // frames, about twice as long as after a drag to -1.
        Drag(slider, -5f);
        Assert.Equal(-2f, slider.transform.localPosition.x, 1);
        Frames(290);
        Assert.True(light.powered);
        Frames(20);
        Assert.False(light.powered);
    }
}
