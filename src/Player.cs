/*
 * Carries the player rig across scene loads and acts on the components of the object tagged
 * "playerRigidBody". It turns physics movement on and off and fades the hurt plane's alpha over
 * one second. Through ApplyOptions, which Options calls after each change, it copies the static
 * Options values into the walking, step-sound, step-detection and ExtraInput settings.
 */
using UnityEngine;
using VRStep;

public class Player : MonoBehaviour
{

    VRStep.WIPController _wipController;
    public VRStep.PlaySoundOnStep _soundStep;
    public Rigidbody _playerRigidBody;

    MeshRenderer _effectPlane;

    /// <summary>
    /// currentAlpha holds the last alpha this script wrote, and the next fade starts from it.
    /// </summary>
    private float targetAlpha = 0, currentAlpha, startAlpha, _fadeTimer;
    public bool doneFade = true;
    private float _fadeTime = 1f;
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
        GameObject go = GameObject.FindGameObjectWithTag("playerRigidBody");
        _wipController = go.GetComponent<VRStep.WIPController>();
        _soundStep = go.GetComponent<VRStep.PlaySoundOnStep>();
        _playerRigidBody = go.GetComponent<Rigidbody>();
        _effectPlane = go.GetComponent<PlayerHealth>().hurtPlane;
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.P))
        {
            StartLevel();
        }
        // Lerps by the fraction of time passed: fading from 1 to 0, alpha is 0.75 at 0.25 s. The
        // timer is clamped so that the last frame writes exactly the target.
        if (doneFade == false)
        {
            _fadeTimer += Time.deltaTime;
            if (_fadeTimer > _fadeTime)
            {
                _fadeTimer = _fadeTime;
                doneFade = true;
            }

            currentAlpha = Mathf.Lerp(startAlpha, targetAlpha, _fadeTimer / _fadeTime);
            Color c = _effectPlane.material.color;
            c.a = currentAlpha;
            _effectPlane.material.color = c;

        }
    }

    public void StartLevel()
    {
        EnableMovement();
        OverlayFadeTo(0);
    }

    public void EndLevel()
    {
        DisableMovement();
    }

    /// <summary>
    /// While kinematic with collisions off, the body neither falls nor gets pushed, so the player
    /// stays in place.
    /// </summary>
    public void DisableMovement()
    {
        _playerRigidBody.isKinematic = true;
        _playerRigidBody.detectCollisions = false;
    }

    public void EnableMovement()
    {
        _playerRigidBody.isKinematic = false;
        _playerRigidBody.detectCollisions = true;
    }



    public void SetPlayerPosition(Vector3 pos)
    {
        print("player is now getting set position to " + pos);
        _playerRigidBody.transform.position = pos;
        print("position now is set to " + _playerRigidBody.position);
    }

    public void OverlayFadeTo(float alphaVal)
    {
        // Starts from the alpha this script last wrote, not from the material's current alpha.
        startAlpha = currentAlpha;
        targetAlpha = alphaVal;
        doneFade = false;
        _fadeTimer = 0;
    }


    public void ApplyOptions()
    {
        if(!Options.backwards)
        {
            _wipController.walkType = WalkType.ForwardsOnly;
        }
        else
        {
            _wipController.walkType = WalkType.ForwardsBackwards;
        }

        if (Options.stepSound)
        {
            _soundStep.shouldPlay = true;
        }
        else
        {
            _soundStep.shouldPlay = false;
        }

        // Options.sensitivity is the inverted value from Options.SetSensitivity, so a higher
        // slider setting gives a lower minimum step threshold.
        VRStep.StepDetector.instance.stepMinThreshold = Options.sensitivity;
        ExtraInput.useMagnet = Options.magnetEnabled;
        ExtraInput.useTouchpad = Options.daydreamTouchpad;
        ExtraInput.allowHorizontal = Options.joystickHorizontalMovement;

        // Walking in place is on unless the touchpad is chosen.
        if(!Options.daydreamTouchpad)
        {
            _wipController.wipEnabled = true;
        }
        else
        {
            _wipController.wipEnabled = false;
        }
    }
}
