/*
 * Each frame, eases the door's scale toward a target picked from the open flag, and shows the hole
 * object once the door has shrunk to about unit scale.
 */
using UnityEngine;

public class BarrierDoor : MonoBehaviour
{
    public Transform closedDoor;
    public Transform closedDoorHole;

    public Vector3 _targetScale;

    private GvrAudioSource _audio;

    public bool open = true;

    void Start()
    {
        _audio = GetComponent<GvrAudioSource>();
    }

    void Update()
    {
        if (open)
        {
            _targetScale.x = 5;
            _targetScale.y = 5;
            _targetScale.z = 1;
        }
        else
        {
            _targetScale.x = 1;
            _targetScale.y = 1;
            _targetScale.z = 1;
        }

        // A factor of 10 times deltaTime covers about a sixth of the remaining gap per frame at 60
        // fps.
        closedDoor.localScale = Vector3.Lerp(closedDoor.localScale, _targetScale, 10 * Time.deltaTime);

        // Only x is checked, so an x of 1.005 passes.
        if (closedDoor.localScale.x - 1f < 0.01f && !closedDoorHole.gameObject.activeInHierarchy)
        {
            closedDoorHole.gameObject.SetActive(true);
        }
    }

    public void CloseDoor()
    {
        // The sound plays only on the open-to-closed change, not on repeated calls.
        if (open)
        {
            open = false;
            _audio.Play();
        }
    }

    public void OpenDoor()
    {
        open = true;
    }
}
