/*
 * Returns this object to its starting position and rotation once its world y falls to yLimit or
 * below. It also zeroes the velocity and spin of any Rigidbody, so the object does not keep
 * falling from the reset point.
 */
using UnityEngine;

public class ResetOnFall : MonoBehaviour
{

    Vector3 _initialPos;
    Quaternion _initialQuat;

    public float yLimit = -10;

    // Use this for initialization
    void Start()
    {
        _initialPos = transform.position;
        _initialQuat = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        if (transform.position.y <= yLimit)
        {
            transform.position = _initialPos;
            transform.rotation = _initialQuat;
            
            Rigidbody rigidbody = GetComponent<Rigidbody>();

            if(rigidbody != null)
            {
                rigidbody.angularVelocity = Vector3.zero;
                rigidbody.velocity = Vector3.zero;
            }
        }
    }
}
