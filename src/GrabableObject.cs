/*
 * A throwable physics object whose highlight colour shows its grab state. Pointer enter and leave
 * events register it with TractorBeam as the looked-at object. The beam can then pull it, freeze
 * it, or throw it, and Throw turns physics back on first.
 */
using UnityEngine;

public class GrabableObject : MonoBehaviour
{
	public Color[] stateColors;
	private Material mat;
	public AudioClip collideClip;
	public AudioClip throwClip;
	private GvrAudioSource _audio;
	public bool isWindup;
	public bool isPointing;

	private GrabState _state;

	public LayerMask raycastLayers;

	public GrabState state {
		get { 
			return _state;
		}
		set {
			// A Windup request while the pointer is on the object becomes Looking instead;
			// stateColors needs an entry for each state index.
			if (value == GrabState.Windup && isPointing) {
				_state = GrabState.Looking;
			} else {
				_state = value;
			}
			mat.color = stateColors [(int)_state];
		}
	}
	// Use this for initialization

	void Start ()
	{
		mat = GetComponent<MeshRenderer> ().materials [1];
		_rigidbody = GetComponent<Rigidbody> ();
		_audio = GetComponent<GvrAudioSource> ();
	}

	private Rigidbody _rigidbody;

	// Update is called once per frame
	void Update ()
	{
	}

	void FixedUpdate ()
	{
	}

	public void OnPointerEnter ()
	{
		isPointing = true;
		TractorBeam.SetLookObject (this);
	}

	public void OnPointerLeave ()
	{
		isPointing = false;
		TractorBeam.UnSetLookObject (this);
	}

	public void PullTowardsPoint (Vector3 point, float pullForce)
	{
		Vector3 direction = (point - transform.position).normalized;
		direction *= pullForce;
		// Adding minus gravity times mass cancels the body's weight, leaving only the pull.
		direction += -Physics.gravity * _rigidbody.mass;
		//fake reduced gravity while being pulled

		_rigidbody.AddForce (direction);
	}

	public void DeactivatePhysics ()
	{
		_rigidbody.velocity = Vector3.zero;
		_rigidbody.detectCollisions = false;
		_rigidbody.isKinematic = true;
	}

	public void ReactivatePhysics ()
	{
		_rigidbody.detectCollisions = true;
		_rigidbody.isKinematic = false;
	}

	public void Throw (float force)
	{
		ReactivatePhysics ();
		_rigidbody.AddForce (force * transform.forward);
		_audio.PlayOneShot (throwClip);
	}

	void OnCollisionEnter (Collision col)
	{
		_audio.PlayOneShot (collideClip);
	}
}
