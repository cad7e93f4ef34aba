// Stands in for the Google VR SDK: spatial audio, which remembers whether and what it plays, and for how long.
using UnityEngine;

public class GvrAudioSource : MonoBehaviour
{
    public AudioClip clip;
    public AudioClip lastPlayed;
    public bool isPlaying;
    // Seconds since the clip was last started.
    public float time;

    public void Play()
    {
        isPlaying = true;
        lastPlayed = clip;
        time = 0f;
    }

    void Update()
    {
        if (isPlaying)
        {
            time += Time.deltaTime;
        }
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
