using UnityEngine.InputSystem;

/// <summary>
/// The game's input actions, as the Input System generates them: the on-foot map.
/// </summary>
public class PlayerInput
{
    public OnFootActions OnFoot { get; } = new OnFootActions();

    /// <summary>
    /// Movement and Look give a Vector2; Jump and Crouch are buttons.
    /// </summary>
    public class OnFootActions
    {
        public InputAction Movement = new InputAction();
        public InputAction Look = new InputAction();
        public InputAction Jump = new InputAction();
        public InputAction Crouch = new InputAction();

        public void Enable()
        {
            Movement.Enable();
            Look.Enable();
            Jump.Enable();
            Crouch.Enable();
        }

        public void Disable()
        {
            Movement.Disable();
            Look.Disable();
            Jump.Disable();
            Crouch.Disable();
        }
    }
}
