// Stands in for the Unity engine: physics, rendering, audio and canvas components, with no rendering
// and no collision detection; the host sends trigger and collision messages itself.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        /// <summary>The stand-in's world has no gravity.</summary>
        public static Vector3 gravity = Vector3.zero;
    }

    public struct LayerMask
    {
        public int value;
    }

    /// <summary>Moved by its velocity in each frame's physics step while not kinematic.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1f;
        public bool isKinematic;
        public bool detectCollisions = true;

        public Vector3 position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>Changes the velocity by force / mass over this step; a kinematic body ignores it.</summary>
        public void AddForce(Vector3 force)
        {
            if (!isKinematic)
            {
                velocity += force / mass * Time.deltaTime;
            }
        }

        public void AddForce(float x, float y, float z)
        {
            AddForce(new Vector3(x, y, z));
        }
    }

    /// <summary>A box of size 1 in its object's space.</summary>
    public class Collider : Component
    {
        public bool enabled = true;

        public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }

        public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
    }

    public class MeshCollider : Collider
    {
    }

    /// <summary>What the host hands to OnCollisionEnter: the object collided with.</summary>
    public class Collision
    {
        public GameObject gameObject;

        public Collision(GameObject other) { gameObject = other; }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        internal Renderer owner;

        public Material() { }

        public Material(Material source) { name = source.name; color = source.color; }
    }

    /// <summary>material and materials are this renderer's own copies, made on first use.</summary>
    public class Renderer : Component
    {
        public Material[] sharedMaterials = { new Material() };

        public Material[] materials
        {
            get
            {
                if (Array.Exists(sharedMaterials, m => m.owner != this))
                {
                    sharedMaterials = Array.ConvertAll(sharedMaterials, m => m.owner == this ? m : new Material(m) { owner = this });
                }
                return sharedMaterials;
            }
        }

        public Material material
        {
            get { return materials[0]; }
            set { sharedMaterials = (Material[])sharedMaterials.Clone(); sharedMaterials[0] = value; }
        }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Texture : Object
    {
    }

    public class Canvas : Behaviour
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1f;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }
}
