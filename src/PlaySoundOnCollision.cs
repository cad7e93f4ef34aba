using UnityEngine;

public class PlaySoundOnCollision : MonoBehaviour {

    /// <summary>
    /// Needs a GvrAudioSource on the same object.
    /// </summary>
    GvrAudioSource _audioSource;

	// Use this for initialization
	void Start () {
        _audioSource = GetComponent<GvrAudioSource>();

	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Plays on every contact with no cooldown, so repeated bumps restart the sound.
    /// </summary>
    private void OnCollisionEnter(Collision col)
    {
        _audioSource.Play();
    }
}
