/*
 * Makes a grid cube flash a random colour and rise along an animation curve when the pointer
 * enters it, then settle back. Activate picks the colour and starts the timer; Update blends the
 * colour toward the target and sets world y from the curve until the curve's last key time, when
 * Deactivate restores the base colour.
 */
using UnityEngine;

public class CubeGridEffect : MonoBehaviour {
    public Color baseColor;
    public Color[] changeColors;
    public AnimationCurve curve;

    private Color targetColor;
    private bool _activated;
    private Material _thisMaterial;
    private float _animTime;

	// Use this for initialization
	void Start () {
        targetColor = baseColor;
        _thisMaterial = GetComponent<MeshRenderer>().material;
	}
	
	// Update is called once per frame
	void Update () {
        // A fixed 5% blend per frame, so the fade speed depends on the frame rate.
        _thisMaterial.color = Color.Lerp(_thisMaterial.color, targetColor, 0.05f);
        if (_activated) {
            _animTime += Time.deltaTime;
            if (_animTime >= curve.keys[curve.length - 1].time) {
                Deactivate();
            } else {
                Vector3 pos = transform.position;
                pos.y = curve.Evaluate(_animTime);
                transform.position = pos;
            }
        }
    }

    public void Deactivate() {
        _activated = false;
        targetColor = baseColor;
        _animTime = 0;
    }

    public void Activate() {
        _activated = true;
        targetColor = changeColors[Random.Range (0,changeColors.Length)];
        _animTime = 0;
    }

    public void OnPointerEnter() {
        if (!_activated) {
            Activate();
        }
    }
}
