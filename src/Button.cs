/*
 * Slides a button between a rest and a pressed position and powers or unpowers a list of Powerable
 * targets when its pressed state changes. Press and Unpress act on the targets and play the sound
 * only on a real change, so callers may repeat them every step.
 */
using UnityEngine;

public class Button : MonoBehaviour {
    public bool pressed;
    public Powerable[] poweredObjects;
    public GrabableObject currentCube;
    private Vector3 _origPos;
    private Vector3 _pressedPos;
    private Vector3 _targetPos;
    private GvrAudioSource _audio;

	// Use this for initialization
	void Start () {
        _origPos = transform.localPosition;
        _pressedPos = _origPos;
        // The pressed position is the rest position moved 0.2 units back along local z.
        _pressedPos.z -= 0.2f;
        _targetPos = _origPos;
        _audio = GetComponent<GvrAudioSource>();
	}

    // Update is called once per frame
    void Update() {
        // Closes a fixed share of the remaining gap each frame, e.g. 10 × 0.016 ≈ 16% at 60 fps,
        // so the motion slows as it nears the target.
        transform.localPosition = Vector3.Lerp(transform.localPosition, _targetPos, 10f * Time.deltaTime);
    }

    public void Press() {
        if (!pressed) {
            _audio.Play();
            PowerAll();
        }
        pressed = true;
        _targetPos = _pressedPos;
    }

    public void Unpress() {
        if(pressed) {
            _audio.Play();
            UnpowerAll();
        }
        pressed = false;
        _targetPos = _origPos;
    }

    private void PowerAll() {
        if (poweredObjects != null) {
            foreach (Powerable p in poweredObjects) {
                p.Power();
            }
        }
    }

    private void UnpowerAll() {
        if (poweredObjects != null) {
            foreach (Powerable p in poweredObjects) {
                p.Unpower();
            }
        }
    }
}
