// Stand-in for the Unity engine's packages: navigation, UI, visual effects, text and the input system.
using System;
using UnityEngine;

namespace UnityEngine.AI
{
    /// <summary>
    /// Walks its object straight across the ground toward its destination at its speed.
    /// </summary>
    public class NavMeshAgent : Behaviour
    {
        public Vector3 destination;
        public bool isStopped;
        public float speed = 3.5f;
        private bool hasPath;

        public float remainingDistance
        {
            get { return Flat(destination - transform.position).magnitude; }
        }

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            hasPath = true;
            return true;
        }

        private void Update()
        {
            if (hasPath && !isStopped)
            {
                float step = Math.Min(speed * Time.deltaTime, remainingDistance);
                transform.position = transform.position + Flat(destination - transform.position).normalized * step;
            }
        }

        private static Vector3 Flat(Vector3 v)
        {
            return new Vector3(v.x, 0, v.z);
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// A UI button.
    /// </summary>
    public class Button : Behaviour
    {
    }

    /// <summary>
    /// Lays out its children in a column.
    /// </summary>
    public class VerticalLayoutGroup : Behaviour
    {
    }

    /// <summary>
    /// Shows a sprite in the UI.
    /// </summary>
    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}

namespace UnityEngine.VFX
{
    /// <summary>
    /// A visual effect; Play is recorded.
    /// </summary>
    public class VisualEffect : Behaviour
    {
        public int playCount;
        public VisualEffectAsset visualEffectAsset;

        public void Play()
        {
            playCount++;
        }
    }

    /// <summary>
    /// The asset a visual effect plays.
    /// </summary>
    public class VisualEffectAsset : Object
    {
    }
}

namespace TMPro
{
    /// <summary>
    /// A text on screen.
    /// </summary>
    public class TMP_Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.InputSystem
{
    /// <summary>
    /// An input action; bindings are not read: the host sets its value and presses it.
    /// </summary>
    public class InputAction
    {
        private object value;
        private bool enabled;

        public event Action<CallbackContext> performed;

        public void Enable()
        {
            enabled = true;
        }

        public void Disable()
        {
            enabled = false;
        }

        /// <summary>
        /// The value the host set; a disabled action reads nothing.
        /// </summary>
        public T ReadValue<T>() where T : struct
        {
            return enabled && value is T read ? read : default;
        }

        public void SetValue(object newValue)
        {
            value = newValue;
        }

        /// <summary>
        /// Presses a button action: performed is raised while the action is enabled.
        /// </summary>
        public void Press()
        {
            if (enabled)
            {
                performed?.Invoke(new CallbackContext());
            }
        }

        /// <summary>
        /// What a performed callback is told.
        /// </summary>
        public struct CallbackContext
        {
        }
    }
}
