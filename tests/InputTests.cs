/*
 * Checks ExtraInput, which merges the mouse, joystick, Daydream controller and touchpad into one
 * button and one movement axis. The first test steps frames and watches the button edges, Daydream
 * mode and escape. The second test sets axis values and touch positions directly and reads them
 * through the dead zones.
 */
using UnityEngine;
using Xunit;

public class InputTests : GameTest
{
    [Fact]
    public void ButtonsFollowMouseJoystickAndDaydreamAndEscapeQuits()
    {
        ToLevel1();
        // Holding mouse 0 over two frames gives ButtonDown on the first frame only, and the next
        // frame without keys gives ButtonUp.
        Frames(1, "mouse 0");
        Assert.True(ExtraInput.ButtonDown() && ExtraInput.Button());
        Frames(1, "mouse 0");
        Assert.False(ExtraInput.ButtonDown());
        Frames(1);
        Assert.True(ExtraInput.ButtonUp() && !ExtraInput.Button());

        GvrPointerInputModule pointer = GameObject.Find("EventSystem").GetComponent<GvrPointerInputModule>();
        Frames(1, "joystick 1 button 1");
        Assert.True(ExtraInput.ButtonDown());
        Assert.Equal(1, pointer.Impl.triggerDownCount);

        // After one Daydream click, ExtraInput stays in Daydream mode. The mouse then no longer
        // counts, and the controller flags are read at once, without stepping a frame.
        Assert.False(ExtraInput.isDaydream);
        GvrController.ClickButton = true;
        Frames(1);
        Assert.True(ExtraInput.isDaydream);
        GvrController.ClickButton = false;
        Frames(1, "mouse 0");
        Assert.False(ExtraInput.Button() || ExtraInput.ButtonDown());
        GvrController.ClickButton = GvrController.ClickButtonDown = true;
        Assert.True(ExtraInput.Button() && ExtraInput.ButtonDown());

        Frames(1, "escape");
        Assert.True(Application.quitRequested);
    }

    static Vector2 Axis(float x, float y)
    {
        Input.axes["Horizontal"] = x;
        Input.axes["Vertical"] = y;
        return ExtraInput.GetJoystickAxis();
    }

    [Fact]
    public void AxesHaveDeadZonesAndSidewaysOnlyWhenAllowed()
    {
        ExtraInput.isDaydream = ExtraInput.useTouchpad = ExtraInput.allowHorizontal = false;
        // With allowHorizontal off, 0.25 forward falls in the dead zone and gives 0, while 0.4
        // passes unchanged. (0.9, 0.2) gives zero, because the sideways part is dropped and 0.2 is
        // under the dead zone.
        Assert.Equal(0f, Axis(0f, 0.25f).y);
        Assert.Equal(0.4f, Axis(0f, 0.4f).y);
        Assert.Equal(0f, ExtraInput.GetVerticalJoystickAxis() - 0.4f);
        Assert.Equal(0f, Axis(0.9f, 0.2f).magnitude);
        ExtraInput.allowHorizontal = true;
        Assert.Equal(0.9f, Axis(0.9f, 0.2f).x);

        ExtraInput.isDaydream = ExtraInput.useTouchpad = true;
        GvrController.IsTouching = true;
        GvrController.TouchPos = new Vector2(0.65f, 0.35f);
        // On the touchpad the stick axes are ignored. A touch at (0.65, 0.35) falls in the dead
        // zone, and a touch at y 0.9 gives -0.8 on y, which equals (0.5 - 0.9) × 2.
        Assert.Equal(0f, Axis(0f, 1f).magnitude);
        GvrController.TouchPos = new Vector2(0.5f, 0.9f);
        Assert.Equal(-0.8f, Axis(0f, 1f).y, 4);
        Assert.Equal(-0.8f, ExtraInput.GetVerticalJoystickAxis(), 4);
        GvrController.IsTouching = false;
        // With no touch, the axis is zero even at full stick.
        Assert.Equal(0f, Axis(1f, 1f).magnitude);
    }
}
