using UnityEngine;

public class ProgressTrigger : MonoBehaviour {
    public int checkpointNum;
    private BarrierDoor _door;

	// Use this for initialization
	void Start () {
        _door = GetComponent<BarrierDoor>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Saving progress and closing the door behind the player only happen for the player's
    /// rigidbody, not for boxes.
    /// </summary>
    void OnTriggerEnter(Collider other) {
        if(other.tag == "playerRigidBody") {
            LevelManager.SetProgress(Application.loadedLevel, checkpointNum);
            _door.CloseDoor();
        }
    }
}
