/*
 * Gathers input from a Daydream controller, a Cardboard magnet, the mouse or screen and a joystick
 * behind static queries that other scripts call without needing a reference. Awake picks Daydream
 * or gaze mode from the VR device model name, turns on the matching pointer object and stores the
 * singleton. Update then runs each frame: it forwards joystick presses to the GVR pointer module
 * and refreshes the magnet edge flags that ButtonDown and ButtonUp read. The magnet branches read
 * instance, so they need Awake to have run first.
 */
using UnityEngine;
using UnityEngine.VR;

public class ExtraInput : MonoBehaviour
{
	public static string CARDBOARD_DEVICE_NAME = "cardboard";
	public static string DAYDREAM_DEVICE_NAME = "daydream";
	public GvrPointerInputModule pointerInput;
	public static bool useMagnet = true;

	//deadzones for joystick input
	public static float joystickDeadZone = 0.3f;

	public static float daydreamDeadZone = 0.5f;

	//cheap check if the magnet was JUST pressed
	private bool _magnetJustDown;
	private bool _magnetJustUp;

	public static string joystickButton = "joystick 1 button 1";

	public ParsedMagnetData magnetData;

	public GameObject gvrControllerPointerObject;
	public GameObject reticlePointerObject;
	public static ExtraInput instance;

	public static bool isDaydream;
	public static bool useTouchpad;

	public static bool allowHorizontal;

	void Awake ()
	{
		if (GvrController.State == GvrConnectionState.Connected) {
			isDaydream = true;
		} else {
			isDaydream = false;
		}

		if (VRDevice.model.ToUpper ().Contains ("DAYDREAM")) {
			isDaydream = true;
		} else {
			isDaydream = false;
		}
		// Only one pointer object is active at a time: the reticle in gaze mode and the controller
		// pointer in Daydream mode; both fields must be assigned in the Inspector.
		reticlePointerObject.SetActive (!isDaydream);
		gvrControllerPointerObject.SetActive (isDaydream);

		magnetData = new ParsedMagnetData ();
		instance = this;
	}

	void Update()
	{
		//allow either controller
		if (!isDaydream && GvrController.ClickButton) {
			// Once a Daydream click is seen the mode switches for good, since nothing here sets
			// isDaydream back to false.
			isDaydream = true;
		}

		if (JoystickButtonPressed()) {
			// A joystick button press is passed to the pointer module as a trigger press, so a
			// gamepad can select what the reticle points at.
			pointerInput.Impl.HandleTriggerDown ();
		}

		if (useMagnet) {
			// The old state is read before magnetData.Update so the check catches the one frame
			// where the magnet goes from up to down.
			bool wasDown = magnetData.IsDown ();
			magnetData.Update ();
			if (magnetData.IsDown () && !wasDown) {
				_magnetJustDown = true;
			} else {
				_magnetJustDown = false;
			}
			if (magnetData.IsUp () && !_magnetJustUp) {
				_magnetJustUp = true;
			} else {
				_magnetJustUp = false;
			}
		}

		//back button quits for android
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}

	public static bool MagnetPressed ()
	{
		return instance.magnetData.IsDown ();
	}

	public static bool ScreenPressed ()
	{
		return ButtonDown ();
	}

	public static bool JoystickButtonPressed ()
	{
		return Input.GetKeyDown (joystickButton);
	}

	static public float GetHorizontalJoystickAxis ()
	{
		return Input.GetAxisRaw ("Horizontal");
	}

	static public Vector2 lastAxisRead;
	static public float GetVerticalJoystickAxis ()
	{
		float axis = Input.GetAxisRaw ("Vertical");

		if (isDaydream && useTouchpad) {

			if (GvrController.IsTouching) {
				// Maps touch y from 0..1 to -1..1 with the top of the pad positive: y = 0.1 gives
				// (0.5 - 0.1) * 2 = 0.8, which clears the 0.3 dead zone.
				axis = (0.5f - GvrController.TouchPos.y) * 2f;

			} else {
				axis = 0f;
			}
			print (axis);
		}

		// This method checks the dead zone on the single axis and uses joystickDeadZone even in
		// touchpad mode.
		if (Mathf.Abs (axis) > joystickDeadZone)
			return axis;

		return 0f;
	}

	static public Vector2 GetJoystickAxis ()
	{
		// Writes into the shared static lastAxisRead, so the last result can still be read there
		// after the call.
		lastAxisRead.x = Input.GetAxisRaw ("Horizontal");
		lastAxisRead.y = Input.GetAxisRaw ("Vertical");

		float deadzone = joystickDeadZone;
		if (isDaydream && useTouchpad) {

			if (GvrController.IsTouching) {
				lastAxisRead.y = (0.5f - GvrController.TouchPos.y) * 2f;
				lastAxisRead.x = (GvrController.TouchPos.x - .5f) * 2f;
			} else {
				lastAxisRead.x = 0f;
				lastAxisRead.y = 0f;
			}
			deadzone = daydreamDeadZone;
		}

		if (allowHorizontal == false)
			lastAxisRead.x = 0f;
		// The dead zone tests the vector's length: (0.3, 0.3) has a magnitude of about 0.42, so it
		// is zeroed under the 0.5 touchpad dead zone but kept under the 0.3 joystick one.
		if (lastAxisRead.magnitude < deadzone) {
			lastAxisRead.x = 0f;
			lastAxisRead.y = 0f;
		}

		return lastAxisRead;
	}

	static public bool Button ()
	{
		if (isDaydream) {
			return GvrController.ClickButton;
		} else if (useMagnet) {
			return Input.GetMouseButton (0) || Input.GetKey (joystickButton) || GvrController.ClickButton || instance.magnetData.IsDown ();
		} else {
			return Input.GetMouseButton (0) || Input.GetKey (joystickButton) || GvrController.ClickButton;
		}
	}

	/// <summary>
	/// Picks its sources like Button, but for the press frame; the magnet term is the flag set in
	/// Update.
	/// </summary>
	static public bool ButtonDown ()
	{
		if (isDaydream) {
			return GvrController.ClickButtonDown;
		} else if (useMagnet) {
			return Input.GetMouseButtonDown (0) || Input.GetKeyDown (joystickButton) || GvrController.ClickButtonDown || instance._magnetJustDown;
		} else {
			return Input.GetMouseButtonDown (0) || Input.GetKeyDown (joystickButton) || GvrController.ClickButtonDown;
		}
	}

	static public bool ButtonUp ()
	{
		if (isDaydream) {
			return GvrController.ClickButtonUp;
		} else if (useMagnet) {
			return Input.GetMouseButtonUp (0) || Input.GetKeyUp (joystickButton) || GvrController.ClickButtonUp || instance._magnetJustUp;
		} else {
			return Input.GetMouseButtonUp (0) || Input.GetKeyUp (joystickButton) || GvrController.ClickButtonUp;
		}
	}


}
