/*
 * Drives a Powerable door: powering recolours the door and its line renderers and tells the linked
 * PowerSlider, and while powered, Update opens the door once OpenDoor has been called. OpenDoor
 * resets a timer and plays a sound; after doorDelay has passed, UpdatePowered hides the first two
 * children, disables the collider and marks the door open. The scale is eased toward openScale in
 * x and y when open and toward 1 otherwise. Power and Unpower use _meshRenderer and slider, so
 * Start fetches the renderer before calling one of them to match the initial powered flag.
 */
using UnityEngine;

public class Door : Powerable {
    private MeshRenderer _meshRenderer;
    public MeshRenderer[] lineMaterials;
    public Material lineUnpowered;
    public Material linePowered;
    public bool activated;
    public bool open;
    public Color doorPowered;
    public Color doorUnpowered;
    private Vector3 _targetScale; 
    public float _doorTimer;
    public float doorDelay = 0.3f;
    public float openScale = 5.1f;
    public Collider doorCollider;
    private GvrAudioSource _audio;
    public PowerSlider slider;

    // Use this for initialization
    void Start () {
        _meshRenderer = GetComponent<MeshRenderer>();
        if (powered) {
            Power();
        } else {
            Unpower();
        }
        _audio = GetComponent<GvrAudioSource>();
        // Replaces any collider set in the Inspector with this object's MeshCollider.
        doorCollider = GetComponent<MeshCollider>();
	}
	
	// Update is called once per frame
	void Update () {
        if (powered) {
            UpdatePowered();
        } else {
        }
    }

    public void UpdatePowered() {
        if (_doorTimer < doorDelay) {
            _doorTimer += Time.deltaTime;
        } else if (activated) {
            transform.GetChild(0).gameObject.SetActive(false);
            transform.GetChild(1).gameObject.SetActive(false);
            open = true;
            doorCollider.enabled = false;
        }
        if (open) {
            _targetScale.x = openScale;
            _targetScale.y = openScale;
            _targetScale.z = 1f;
        } else {
            _targetScale.x = 1f;
            _targetScale.y = 1f;
            _targetScale.z = 1f;
        }
        transform.localScale = Vector3.Lerp(transform.localScale, _targetScale, 10f * Time.deltaTime);
    }

    public void OpenDoor() {
        _doorTimer = 0f;
        activated = true;
        _audio.Play();
    }

    public override void Power() {
        powered = true;
        _meshRenderer.material.color = doorPowered;
        slider._powered = true;
        foreach (MeshRenderer m in lineMaterials) {
            m.material = linePowered;
        }
    }

    public override void Unpower() {
        powered = false;
        _meshRenderer.material.color = doorUnpowered;
        slider._powered = false;
        foreach (MeshRenderer m in lineMaterials) {
            m.material = lineUnpowered;
        }
    }
}
