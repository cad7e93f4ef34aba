/*
 * Plays an audio source on every step reported by StepDetector.instance while shouldPlay is set.
 * The handler is subscribed in Start, so StepDetector.instance must exist by then.
 */
using UnityEngine;

namespace VRStep
{
    public class PlaySoundOnStep : MonoBehaviour
    {

        public AudioSource sound;
        public bool shouldPlay = true;
        // Use this for initialization
        void Start()
        {
            StepDetector.instance.OnStepDetected += OnStep;
        }

        void OnStep()
        {
            if (shouldPlay)
            {
                sound.Play();
            }
        }
    }

}
