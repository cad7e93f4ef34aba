/*
 * Presses a Button while any collider stays in this trigger and unpresses it otherwise, and pushes
 * boxes that are not being pulled down onto it. OnTriggerStay sets a flag that the next
 * FixedUpdate consumes and clears.
 */
using UnityEngine;

public class ButtonTriggerZone : MonoBehaviour {
    public Button button;
    private bool _onButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
	}

    void FixedUpdate() {
        if (_onButton) {
            button.Press();
            _onButton = false;
        } else {
            button.Unpress();
        }
    }

    void OnTriggerStay(Collider other) {
        _onButton = true;
        if(other.tag == "box") {
            GrabableObject g = other.GetComponent<GrabableObject>();
            if (g.state != GrabState.Pulling) {
                Vector3 down = this.transform.position - other.transform.position;
                // A box farther than 1 unit is pushed toward the zone and downward; a nearer one
                // is pushed straight down with the same force of 20.
                if (down.magnitude > 1.0f) {
                    down.Normalize();
                    down.y = -1.0f;
                    other.attachedRigidbody.AddForce(down * 20f);
                } else {
                    other.attachedRigidbody.AddForce(0f, -20f, 0f);
                }
            }
        }
    }
}
