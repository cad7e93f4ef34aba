/*
 * A platform that slides between its starting local position and a raised point, heightChange
 * along its forward axis. It moves toward the raised point while powered and back toward the start
 * while unpowered. Power and Unpower also set the speed and swap the material. SetNewHeight lets a
 * trigger zone move the raised point.
 */
using UnityEngine;

public class RaisingPlatform : Powerable {
	
    public float raiseSpeed = 5;
    public float lowerSpeed = 5;
    public float heightChange;

    public Material poweredMat;
    public Material unpoweredMat;

    float _curSpeed;
	
	Vector3 _origPos;
	Vector3 _raisedPos;
	Vector3 _targetPos;

    MeshRenderer _meshRenderer;

	GvrAudioSource _audio;
	// Use this for initialization
	void Start () {
		_origPos = transform.localPosition;
        _meshRenderer = GetComponent<MeshRenderer>();
		_targetPos = _origPos;
        _curSpeed = raiseSpeed;

        _raisedPos = _origPos;
        _raisedPos += transform.forward * heightChange;
		_audio = GetComponent<GvrAudioSource>();
    } 
	
	/// <summary>
	/// The target is re-chosen every physics step from powered. Setting powered alone therefore
	/// moves the platform, but without changing the speed or the material.
	/// </summary>
	void FixedUpdate () {
		if (powered)
		{
        	_targetPos = _raisedPos;
        }
		else
		{
			_targetPos = _origPos;
		}
		
        // MoveTowards never overshoots the target. With speed 5 and 0.02 second steps, the
        // platform moves at most 0.1 per step.
        transform.localPosition = Vector3.MoveTowards(transform.localPosition, _targetPos, _curSpeed * Time.deltaTime);
        // The moving sound plays until within 0.1 of the target, a looser tolerance than the 0.01
        // used by IsPlatformRaised. It starts once, not again each step.
        if (Vector3.Distance(transform.localPosition, _targetPos) > 0.1f)
		{
            if (!_audio.isPlaying)
            {
                _audio.Play();
            }
        }
		else
		{
			_audio.Stop();
		}
	}

    public bool IsPlatformRaised()
    {
        // Returns true only within 0.01 of the current raised point. A platform still travelling
        // reports false.
        if(Vector3.Distance(transform.localPosition,_raisedPos) < 0.01f)
        {
            return true;
        }
        return false;
    }

    public void SetNewHeight(float newHeight)
    {
        Vector3 newHeightPos = _origPos;
        newHeightPos += transform.forward * newHeight;
        // FixedUpdate re-targets from powered on every step, so a powered platform heads for the
        // new height on its next step either way.
        if (_raisedPos == _targetPos)
        {
            _targetPos = newHeightPos;
        }
        _raisedPos = newHeightPos;
    }

	public override void Power()
	{
		powered = true;
        _targetPos = _raisedPos;
        _curSpeed = raiseSpeed;
        _meshRenderer.material = poweredMat;
	}
	
	public override void Unpower()
	{
	    powered = false;
        _curSpeed = lowerSpeed;
        _targetPos = _origPos;
        _meshRenderer.material = unpoweredMat;
	}
}
