using UnityEngine;

namespace VRStep
{
    /// <summary>
    /// Counts steps from the phone's acceleration. A step is counted when the strength rises past
    /// 1 g + stepMinThreshold, and the next one only after it has fallen back below that.
    /// </summary>
    public class StepDetector : MonoBehaviour
    {
        public static StepDetector instance;

        public delegate void StepAction();
        public event StepAction OnStepDetected;

        // Set by Options between 0.1 and 0.7 g.
        public float stepMinThreshold = 0.31f;

        bool _aboveThreshold;

        void Awake()
        {
            instance = this;
        }

        void Update()
        {
            float strength = Input.acceleration.magnitude;
            if (strength > 1f + stepMinThreshold)
            {
                if (!_aboveThreshold)
                {
                    _aboveThreshold = true;
                    if (OnStepDetected != null)
                    {
                        OnStepDetected();
                    }
                }
            }
            else
            {
                _aboveThreshold = false;
            }
        }
    }
}
