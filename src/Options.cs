/*
 * Keeps the game's settings in static fields that Player.ApplyOptions reads, loading them from
 * PlayerPrefs at Start, showing them on the toggles and slider, and saving them after each setter
 * runs. If the stored version number differs from releaseVer, the stored settings are set back to
 * defaults before they are read. Update also handles joystick button rebinding, polling for a
 * press after SetJoystickButton is called.
 */
using UnityEngine;
using UnityEngine.UI;
using VRStep;
using UnityEngine.EventSystems;

public class Options : MonoBehaviour
{
    private int verNum = -1;
    public static int releaseVer = 13;

    public static float sensitivity;
    public static float visibleSensitivity;

    public static bool backwards;
    public static bool stepSound;
    public static bool magnetEnabled;

    public static bool daydreamTouchpad;

    public static bool joystickHorizontalMovement;

    public static Player _player;

    public Text sliderText;
    public Slider sliderSensitivity;

    public Toggle togBackwards;
    public Toggle togSound;
    public Toggle togMagnet;
    public Toggle togDaydreamTouchpad;
    public Toggle togJoystickHorizontal;

    bool waitingForInput;

    float waitTimer = 0;

    string oldButton = "";


    public Text buttonText;
	/// <summary>
	/// _player must be found before LoadOptions runs, since LoadOptions ends by calling its
	/// ApplyOptions.
	/// </summary>
	void Start ()
    {
        _player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        LoadOptions();
	}
	
	void Update ()
    {
		if(waitingForInput)
        {
            waitTimer += Time.deltaTime;
            // After 10 seconds with no press, waiting stops and the label goes back to the current
            // binding, which stays unchanged.
            if(waitTimer > 10f)
            {
                waitingForInput = false;
                buttonText.text = ExtraInput.joystickButton;
            }
            else
            {
                buttonText.text = "press a button";
                // Scans joysticks 1 to 3 and buttons 0 to 18 by Unity key name, such as "joystick
                // 2 button 5". The loops don't break, so if several buttons are held in the same
                // frame, the last one scanned becomes the binding.
                for (int j = 1; j < 4; j++)
                {
                    for (int i = 0; i < 19; i++)
                    {
                        string buttonName = "joystick " + j + " button " + i;
                        if (Input.GetKey(buttonName))
                        {
                            waitingForInput = false;
                            buttonText.text = buttonName;
                            // The button is stored here directly because SaveOptions does not
                            // write the "button" key.
                            PlayerPrefs.SetString("button", buttonName);
                            ExtraInput.joystickButton = buttonName;
                        }
                    }
                }
            }
        }
	}

    public void LoadOptions()
    {
        verNum = PlayerPrefs.GetInt("version", -1);
        // The version is written before ResetSettings, so the LoadOptions call inside
        // ResetSettings finds it matching and does not reset again.
        if (verNum != releaseVer)
        {
            PlayerPrefs.SetInt("version", Options.releaseVer);
            ResetSettings();
        }

        visibleSensitivity = PlayerPrefs.GetFloat("sensitivity", 0.65f);
        // Booleans are stored as ints: 1 reads as true and any other value reads as false.
        backwards = PlayerPrefs.GetInt("backwardsEnabled", 1) == 1 ? true : false;
        stepSound = PlayerPrefs.GetInt("playStepSounds", 1) == 1 ? true : false;
        magnetEnabled = PlayerPrefs.GetInt("useMagnet", 1) == 1 ? true : false;
        daydreamTouchpad = PlayerPrefs.GetInt("daydreamTouchpad", 0) == 1 ? true : false;
        joystickHorizontalMovement = PlayerPrefs.GetInt("joystickHorizontalMovement", 0) == 1 ? true : false;
        ExtraInput.joystickButton = PlayerPrefs.GetString("button", "joystick 1 button 1");
        

        togBackwards.isOn = backwards;
        togMagnet.isOn = magnetEnabled;
        togSound.isOn = stepSound;

        togDaydreamTouchpad.isOn = daydreamTouchpad;

        togJoystickHorizontal.isOn = joystickHorizontalMovement;

        // SetSensitivity works out the threshold, updates the slider, and also saves and applies
        // the options.
        SetSensitivity(visibleSensitivity);
        buttonText.text = ExtraInput.joystickButton;
        _player.ApplyOptions();
    }

    public void SaveOptions()
    {
        PlayerPrefs.SetFloat("sensitivity", visibleSensitivity);
        PlayerPrefs.SetInt("backwardsEnabled", backwards ? 1 : 0);
        PlayerPrefs.SetInt("playStepSounds", stepSound ? 1 : 0);
        PlayerPrefs.SetInt("useMagnet", magnetEnabled ? 1 : 0);
        PlayerPrefs.SetInt("daydreamTouchpad", daydreamTouchpad ? 1 : 0);
        PlayerPrefs.SetInt("joystickHorizontalMovement", joystickHorizontalMovement ? 1 : 0);
    }
    
    public void SetMagnet(bool val)
    {
        magnetEnabled = val;
        _player.ApplyOptions();
        SaveOptions();
    }

    public void SetBackwards(bool val)
    {
        backwards = val;
        _player.ApplyOptions();
        SaveOptions();
    }

    public void SetStepSound(bool val)
    {
        stepSound = val;
        _player.ApplyOptions();
        SaveOptions();
    }

    /// <summary>
    /// Maps the visible value inversely onto a threshold between 0.1 and 0.7. For example, val 0.65
    /// gives 0.1 + 0.35 * 0.6 = 0.31, val 0 gives 0.7 and val 1 gives 0.1. Only visibleSensitivity
    /// is saved, and sensitivity is worked out again from it on each load.
    /// </summary>
    public void SetSensitivity(float val)
    {
        visibleSensitivity = val;

        float low = 0.1f;
        float high = 0.7f;

        float dif = high - low;

        float reverseVal = 1 - val;

        float final = low + (reverseVal * dif);
        Debug.Log(final);

        sensitivity = final ;
        sliderText.text = val.ToString("0.00");
        sliderSensitivity.value = val;
        _player.ApplyOptions();
        SaveOptions();
    }

    /// <summary>
    /// Writes the defaults and then reloads them, so the statics, the UI and the player all pick
    /// them up.
    /// </summary>
    public void ResetSettings()
    {
        PlayerPrefs.SetFloat("sensitivity", 0.65f);
        PlayerPrefs.SetInt("backwardsEnabled", 1);
        PlayerPrefs.SetInt("playStepSounds", 1);
        PlayerPrefs.SetInt("useMagnet", 1);
        PlayerPrefs.SetInt("daydreamTouchpad", 0);
        PlayerPrefs.SetInt("joystickHorizontalMovement", 0);
        PlayerPrefs.SetString("button", "joystick 1 button 1");
        LoadOptions();
        _player.ApplyOptions();
    }

    /// <summary>
    /// Only starts the wait; Update does the polling.
    /// </summary>
    public void SetJoystickButton()
    {
        waitingForInput = true;
        waitTimer = 0;
        oldButton = ExtraInput.joystickButton;
    }

    public void SetInputType(bool val)
    {
        _player.ApplyOptions();
        SaveOptions();
    }

    public void SetDaydreamTouchpad(bool val)
    {
        daydreamTouchpad = val;
        _player.ApplyOptions();
        SaveOptions();
    }

    public void SetJoystickHorizontal(bool val)
    {
        joystickHorizontalMovement = val;
        _player.ApplyOptions();
        SaveOptions();
    }
}
