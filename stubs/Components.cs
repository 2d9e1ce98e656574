// Stand-in for the Unity engine: the built-in components the game uses, without physics, rendering or sound.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// A camera; main is the first active, enabled one tagged MainCamera.
    /// </summary>
    public class Camera : Behaviour
    {
        public static Camera main
        {
            get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera")); }
        }
    }

    /// <summary>
    /// The root of a UI.
    /// </summary>
    public class Canvas : Behaviour
    {
    }

    /// <summary>
    /// A shape that touches others; the host sends the trigger messages.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Moves its object by Move, never below the ground plane y = 0.
    /// </summary>
    public class CharacterController : Collider
    {
        public float height = 2;
        public bool isGrounded { get; private set; }
        public Vector3 velocity { get; private set; }

        public void Move(Vector3 motion)
        {
            Vector3 start = transform.position;
            Vector3 end = start + motion;
            isGrounded = end.y <= 0;
            if (isGrounded)
            {
                end.y = 0;
            }
            transform.position = end;
            velocity = (end - start) / Time.deltaTime;
        }
    }

    /// <summary>
    /// A body's velocities, changed only by what the game adds; nothing integrates them.
    /// </summary>
    public class Rigidbody : Component
    {
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;

        /// <summary>
        /// An impulse on a body of mass 1.
        /// </summary>
        public void AddForce(Vector3 force, ForceMode mode)
        {
            velocity = velocity + force;
        }

        public void AddTorque(Vector3 torque)
        {
            angularVelocity = angularVelocity + torque;
        }
    }

    /// <summary>
    /// How a force is applied.
    /// </summary>
    public enum ForceMode
    {
        Impulse
    }

    /// <summary>
    /// Holds the animation parameters.
    /// </summary>
    public class Animator : Behaviour
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }
    }

    /// <summary>
    /// Records the clips it played.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public readonly List<AudioClip> played = new List<AudioClip>();

        public void PlayOneShot(AudioClip clip)
        {
            played.Add(clip);
        }
    }

    /// <summary>
    /// A sound.
    /// </summary>
    public class AudioClip : Object
    {
    }

    /// <summary>
    /// An image for the UI.
    /// </summary>
    public class Sprite : Object
    {
    }
}
