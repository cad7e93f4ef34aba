/*
 * Runs a one-time prompt that asks the player to choose magnet or screen input, stores the choice
 * in PlayerPrefs, then fades out and hands over to the continue menu. Start skips the prompt when
 * a choice was already saved and applies it to ExtraInput. Update does nothing until activated is
 * set; it then fades the canvas in and waits for a press while the pointer is on it. After that it
 * fades the canvas out, activates continueMenu and deactivates this object's parent.
 */
using UnityEngine;

public class ButtonTypeCheck : MonoBehaviour
{
    public bool _lookat;
    public bool _inputCaptured;
    public bool _shouldShow = true;
    public bool activated;
    public NewLoadGameMenu continueMenu;
    public CanvasGroup canvasGroup;

    // Use this for initialization
    void Start()
    {
        if (PlayerPrefs.HasKey("useMagnet"))
        {
            // With a saved choice the prompt is never shown, and Update captures input at once and
            // goes straight to the fade-out.
            _shouldShow = false;
            if (PlayerPrefs.GetInt("useMagnet") == 1)
            {
                ExtraInput.useMagnet = true;
            }
            else
            {
                ExtraInput.useMagnet = false;
            }
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (activated && !_inputCaptured) {
            if (_shouldShow) {
                if (canvasGroup.alpha < 1f) {
                    canvasGroup.alpha += Time.deltaTime;
                }
                if (_lookat) {
                    // A magnet pull also counts as a screen press, so the screen check only
                    // counts when the magnet check did not fire in this frame.
                    if (ExtraInput.MagnetPressed()) {
                        PlayerPrefs.SetInt("useMagnet", 1);
                        ExtraInput.useMagnet = true;
                        _inputCaptured = true;
                    }
                    else if (ExtraInput.ScreenPressed()) {
                        PlayerPrefs.SetInt("useMagnet", 0);
                        ExtraInput.useMagnet = false;
                        _inputCaptured = true;
                    }
                }
            } else {
                _inputCaptured = true;
            }
        } else if(activated && _inputCaptured) {
            // The fade-out starts from whatever alpha the fade-in reached, which may be below 1.
            canvasGroup.alpha -= Time.deltaTime;
            if(canvasGroup.alpha <= 0) {
                canvasGroup.alpha = 0;
                activated = false;
                continueMenu.gameObject.SetActive(true);
                continueMenu.activated = true;
                transform.parent.gameObject.SetActive(false); 
                
            }
        }
    }

    public void OnPointerEnter()
    {
        _lookat = true;
    }

    public void OnPointerExit()
    {
        _lookat = false;
    }
}
