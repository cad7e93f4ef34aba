/*
 * Exercises the in-game menu of level 1 through simulated frames and input. It covers opening and
 * closing the pause canvas by key, by the app button and by a look-down tilt, and gaze hover
 * tracking on menu buttons. It also covers the Options setters that change player components,
 * static input flags and saved PlayerPrefs, and the version check that resets saved settings when
 * a scene is built. Each test drives state through the GameTest helpers and reads results back
 * from components, statics and PlayerPrefs.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using VRStep;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void PauseMenuOpensInFrontOfThePlayerAndCloses()
    {
        ToLevel1();
        Canvas menu = Find<Canvas>("menu");
        Transform rig = Find<Transform>("playerRigidBody");
        // Yawing the rig 90 degrees points its forward along +x, so the menu's expected spot below
        // is offset on x only.
        rig.rotation = Quaternion.Euler(0f, 90f, 0f);
        Frames(3, "m");
        Assert.True(menu.enabled);
        // The menu should sit along the rig's forward at the length of (0, 1.6, 2), which is
        // sqrt(2.56 + 4) ≈ 2.56, so about 2.56 units along +x from the rig; Vector3 == allows tiny
        // float error.
        Assert.True(menu.transform.position == rig.position + new Vector3(1f, 0f, 0f) * Vector3.Distance(Vector3.zero, new Vector3(0f, 1.6f, 2f)));
        // A frame without the key comes first so the next press of m is a fresh key-down that
        // closes the menu.
        Frames(1);
        Frames(1, "m");
        Assert.False(menu.enabled);

        Frames(1);
        // The app button is held for one frame and then dropped, acting as a single press that
        // reopens the menu.
        GvrController.AppButtonDown = true;
        Frames(1);
        GvrController.AppButtonDown = false;
        Frames(1);
        Assert.True(menu.enabled);
        Find<TiltForMenu>("menu").TriggerMenuLookDown();
        Frames(1);
        Assert.False(menu.enabled);

        // MenuButtonInput's private currentHover is read by reflection to check that entering a
        // button records it and exiting clears it to null.
        MenuButtonInput hover = menu.gameObject.AddComponent<MenuButtonInput>();
        PointerEventData data = new PointerEventData(EventSystem.current);
        data.pointerCurrentRaycast.gameObject = menu.transform.GetChild(0).gameObject;
        hover.OnPointerEnter(data);
        FieldInfo current = typeof(MenuButtonInput).GetField("currentHover", BindingFlags.NonPublic | BindingFlags.Instance);
        Assert.Equal(data.pointerCurrentRaycast.gameObject, current.GetValue(hover));
        hover.OnPointerExit(data);
        Assert.Null(current.GetValue(hover));
    }

    [Fact]
    public void OptionsAreSavedAndAppliedToThePlayer()
    {
        ToLevel1();
        Options options = Find<Options>("menu");
        options.SetSensitivity(1f);
        // Sensitivity 1 must give a step threshold of 0.1 and sensitivity 0 one of 0.7, so higher
        // sensitivity means a lower threshold; both checks use four decimal places.
        Assert.Equal(0.1f, StepDetector.instance.stepMinThreshold, 4);
        options.SetSensitivity(0f);
        Assert.Equal(0.7f, StepDetector.instance.stepMinThreshold, 4);
        Assert.Equal("0.00", options.sliderText.text);
        // The default of 1 in GetFloat makes this check fail if the 0 was never saved.
        Assert.Equal(0f, PlayerPrefs.GetFloat("sensitivity", 1f));

        options.SetBackwards(false);
        options.SetStepSound(false);
        options.SetMagnet(false);
        options.SetDaydreamTouchpad(true);
        options.SetJoystickHorizontal(true);
        Assert.Equal(WalkType.ForwardsOnly, Find<WIPController>("playerRigidBody").walkType);
        Assert.False(Find<PlaySoundOnStep>("playerRigidBody").shouldPlay);
        Assert.False(ExtraInput.useMagnet);
        Assert.True(ExtraInput.useTouchpad && ExtraInput.allowHorizontal);
        // Each option turned off above is stored as 0 under its key.
        foreach (string key in new[] { "backwardsEnabled", "playStepSounds", "useMagnet" })
        {
            Assert.Equal(0, PlayerPrefs.GetInt(key));
        }
        // A bitwise AND of two 0-or-1 flags equals 1 only when both are saved as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("daydreamTouchpad") & PlayerPrefs.GetInt("joystickHorizontalMovement"));

        options.SetJoystickButton();
        // Holding joystick 2 button 5 for two frames while listening makes it the chosen button,
        // both in ExtraInput and in PlayerPrefs under button.
        Frames(2, "joystick 2 button 5");
        Assert.Equal("joystick 2 button 5", ExtraInput.joystickButton);
        Assert.Equal("joystick 2 button 5", PlayerPrefs.GetString("button"));
        options.SetJoystickButton();
        Frames(1);
        Assert.Equal("press a button", options.buttonText.text);
        // After 611 idle frames the listening window has ended, so the later button 3 press is
        // ignored and the label returns to the saved button.
        Frames(610);
        Frames(1, "joystick 1 button 3");
        Assert.Equal("joystick 2 button 5", ExtraInput.joystickButton);
        Assert.Equal("joystick 2 button 5", options.buttonText.text);
    }

    [Theory]
    [InlineData(12, true)]
    [InlineData(13, false)]
    public void SettingsAreResetOnlyOnANewVersion(int version, bool backwards)
    {
        PlayerPrefs.SetInt("version", version);
        PlayerPrefs.SetInt("backwardsEnabled", 0);
        PlayerPrefs.SetFloat("sensitivity", 1f);
        Scenes.Build(0);
        Frames(1);
        Assert.Equal(backwards, Options.backwards);
        Assert.Equal(backwards, Find<Options>("menu").togBackwards.isOn);
        Assert.Equal(backwards ? 0.31f : 0.1f, Options.sensitivity, 4);
        Assert.Equal(13, PlayerPrefs.GetInt("version"));
    }
}
