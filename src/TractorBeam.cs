/*
 * Gaze-driven grabbing, carrying and throwing. Grabbable objects register through the static
 * SetLookObject and UnSetLookObject. Pressing the button while looking at one starts a pull, which
 * FixedUpdate applies until the object is within holdDist; it is then held with its physics
 * deactivated. Releasing the button during a pull cancels it. Releasing while holding either drops
 * the object with dropForce when the head points down, or winds it up in front of the head and
 * throws it with throwForce.
 */
using UnityEngine;


public enum GrabState
{
    None,
    Looking,
    Pulling,
    Held,
    Disabled,
    Windup,
}

public class TractorBeam : MonoBehaviour
{

    public static GrabableObject lookObject;
    public static GrabableObject pullObject;
    public float holdDist = 3;
    public float throwForce = 300;
    public float dropForce = 200;

    private bool isHolding;
    private bool isPulling;

    private bool isWindup;

    public Transform heldPosition;
    public Transform cardboardHead;
    public Collider heldBoxCollider;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (ExtraInput.ButtonDown() && lookObject != null)
        {
            pullObject = lookObject;
            pullObject.state = GrabState.Pulling;
            isPulling = true;
        }

        if (ExtraInput.Button() == false && pullObject != null)
        {
            
            if (isPulling)
            {
                pullObject.state = GrabState.None;
                pullObject = null;
                isPulling = false;
            }
            else if (isHolding)
            {
                pullObject.state = GrabState.None;
                // A dot product above 0.1 means the head is looking more than about 6 degrees
                // below horizontal.
                if(Vector3.Dot(cardboardHead.transform.forward,Vector3.down) > 0.1)
                {
                    pullObject.Throw(dropForce);
                    pullObject = null;
                    isHolding = false;
                }
                else
                {
                    // The throw is deferred. The windup block below moves the object first and
                    // throws once it is close enough.
                    isWindup = true;
                }
            }
        }

        if(isWindup == true && pullObject != null)
        {
            // Each frame closes 20% of the gap to a point 1.5 in front of the head. With a still
            // head, an object 2 away is within 0.2 after about 11 frames, since 2×0.8^11 ≈ 0.17.
            Vector3 targetLoc = cardboardHead.position + cardboardHead.forward*1.5f;
            pullObject.transform.position = Vector3.Lerp(pullObject.transform.position,targetLoc,0.2f);
            pullObject.transform.rotation = Quaternion.Slerp(pullObject.transform.rotation, heldPosition.rotation,0.2f);
            if(Vector3.Distance(pullObject.transform.position,targetLoc) <= 0.2f)
            {
                pullObject.Throw(throwForce);
                isHolding = false;
                isWindup = false;
                pullObject = null;
            }
        }
        else if (isHolding && pullObject != null)
        {
            pullObject.transform.position = Vector3.Lerp(pullObject.transform.position, heldPosition.position, 0.1f);
            pullObject.transform.rotation = Quaternion.Slerp(pullObject.transform.rotation, heldPosition.rotation, 0.1f);
            // The held collider is enabled only while an object is being carried, not during a
            // pull or a windup.
            heldBoxCollider.enabled = true;
        }
        else
        {
            heldBoxCollider.enabled = false;

        }
    }

    void FixedUpdate()
    {
        if (isPulling)
        {
            pullObject.PullTowardsPoint(heldPosition.position, 20);
            // Distance is measured to this object's position, while the pull aims at heldPosition.
            if (Vector3.Distance(pullObject.transform.position, transform.position) < holdDist)
            {
                HoldObject();
            }
        }
        
    }

    void HoldObject()
    {
        isHolding = true;
        isPulling = false;
        pullObject.state = GrabState.Held;
        pullObject.DeactivatePhysics();
    }

    /// <summary>
    /// An object is marked Looking only when nothing is being pulled or held, so an active grab
    /// keeps its state.
    /// </summary>
    public static void SetLookObject(GrabableObject obj)
    {
        lookObject = obj;
        if (pullObject == null)
        {
            lookObject.state = GrabState.Looking;
        }
    }

    public static void UnSetLookObject(GrabableObject obj)
    {
        // Only the current look target is cleared, so calling this for an object already replaced
        // does nothing. Pulling and Held states are kept.
        if (lookObject == obj)
        {
            if (lookObject.state != GrabState.Pulling && lookObject.state != GrabState.Held)
            {
                lookObject.state = GrabState.None;
            }
            lookObject = null;
        }
    }
}
