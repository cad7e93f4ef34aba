/*
 * Changes a linked platform's raised height while an object tagged raisingplatform is inside this
 * trigger. On entry it sets triggerHeight, but only if the platform is not already at its raised
 * point. On exit it always restores nonTriggerHeight.
 */
using UnityEngine;

public class RaisingPlatformTriggerZone : MonoBehaviour {

    public float nonTriggerHeight;
    public float triggerHeight;
    public RaisingPlatform platform;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "raisingplatform")
        {
            if (platform.IsPlatformRaised() == false)
            {
                
                platform.SetNewHeight(triggerHeight);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "raisingplatform")
        {
            platform.SetNewHeight(nonTriggerHeight);
        }
    }
}
