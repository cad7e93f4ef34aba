using UnityEngine;

public class GrabPosition : MonoBehaviour
{
	// Use this for initialization

	private Vector3 initialCamDiff;
	private Vector3 initialLocPos;
	void Start ()
	{
		initialLocPos = transform.localPosition;
		initialCamDiff = transform.localPosition;
	}

	public float curDot;
	// Update is called once per frame
	void Update ()
	{
		//lerp closer

		curDot = Vector3.Dot (Vector3.up, transform.parent.forward);
		// This only applies when the parent looks below the horizon. The dot is clamped to -0.5 so
		// lerpVal stays 0..1: -0.25 gives lerpVal 0.5 and dist 1.55.
		if (curDot < 0f) {

			if (curDot < -.5f) {
				curDot = -.5f;

			}
			float lerpVal = curDot * -2;
			float dist = Mathf.Lerp (2f, 1.1f, lerpVal);

			Vector3 temp = transform.position;
		
			//reset  y pos
			Vector3 forwards = transform.parent.forward; //ignore losing height
			forwards.y = 0f;
			forwards.Normalize ();
		
			temp = transform.parent.parent.position + forwards * dist;
			// Height is fixed to the grandparent plus the start offset, so looking down doesn't
			// lower it.
			temp.y = transform.parent.parent.position.y + initialCamDiff.y;


			transform.position = temp;
		} else {
			transform.localPosition = initialLocPos;   

		}
	}
}
