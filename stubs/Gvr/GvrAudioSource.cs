// Stands in for the Google VR SDK: spatial audio, which remembers whether and what it plays.
using UnityEngine;

public class GvrAudioSource : MonoBehaviour
{
    public AudioClip clip;
    public AudioClip lastPlayed;
    public bool isPlaying;

    public void Play()
    {
        isPlaying = true;
        lastPlayed = clip;
    }

    public void Stop()
    {
        isPlaying = false;
    }

    public void PlayOneShot(AudioClip oneShot)
    {
        lastPlayed = oneShot;
    }
}
