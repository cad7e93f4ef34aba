using UnityEngine;

namespace VRStep
{
    public enum WalkType
    {
        ForwardsOnly,
        ForwardsBackwards
    }

    /// <summary>
    /// Walk in place: each step keeps the player walking along the head's gaze for a short time,
    /// and the joystick or touchpad axis adds to it.
    /// </summary>
    public class WIPController : MonoBehaviour
    {
        public WalkType walkType = WalkType.ForwardsBackwards;
        public bool wipEnabled;
        public Transform head;
        public float speed = 2f;
        // How long one step keeps the player walking.
        public float stepTime = 0.5f;

        Rigidbody _rigidbody;
        float _walkTimer;

        void Start()
        {
            _rigidbody = GetComponent<Rigidbody>();
            StepDetector.instance.OnStepDetected += OnStep;
        }

        void OnStep()
        {
            if (wipEnabled)
            {
                _walkTimer = stepTime;
            }
        }

        void FixedUpdate()
        {
            _walkTimer -= Time.deltaTime;

            // The gaze flattened to the ground, and its right-hand side.
            Vector3 forward = head.forward;
            forward.y = 0f;
            forward.Normalize();
            Vector3 right = new Vector3(forward.z, 0f, -forward.x);

            Vector2 axis = ExtraInput.GetJoystickAxis();
            if (walkType == WalkType.ForwardsOnly && axis.y < 0f)
            {
                axis.y = 0f;
            }

            float forwardSpeed = axis.y * speed;
            if (_walkTimer > 0f)
            {
                forwardSpeed += speed;
            }

            Vector3 velocity = forward * forwardSpeed + right * (axis.x * speed);
            // The vertical velocity is left as it is.
            velocity.y = _rigidbody.velocity.y;
            _rigidbody.velocity = velocity;
        }
    }
}
