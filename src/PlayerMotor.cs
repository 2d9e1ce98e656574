using UnityEngine;

/// <summary>
/// Moves the player through its CharacterController: walking, gravity, jumping and crouching.
/// </summary>
public class PlayerMotor : MonoBehaviour
{
    private CharacterController controller;
    private Vector3 playerVelocity;
    private bool crouching;
    public float speed = 5f;
    public float gravity = -9.8f;
    public float jumpHeight = 1.5f;

    private void Awake()
    {
        controller = GetComponent<CharacterController>();
    }

    /// <summary>
    /// input.y walks forward and input.x sideways, along where the player faces.
    /// </summary>
    public void ProcessMove(Vector2 input)
    {
        Vector3 moveDirection = new Vector3(input.x, 0, input.y);
        playerVelocity.y += gravity * Time.deltaTime;
        // Held slightly down on the ground so the player stays grounded.
        if (controller.isGrounded && playerVelocity.y < 0)
        {
            playerVelocity.y = -2f;
        }
        controller.Move((transform.TransformDirection(moveDirection) * speed + playerVelocity) * Time.deltaTime);
    }

    public void Jump()
    {
        if (controller.isGrounded)
        {
            playerVelocity.y = Mathf.Sqrt(jumpHeight * -2f * gravity);
        }
    }

    public void Crouch()
    {
        crouching = !crouching;
        controller.height = crouching ? 1f : 2f;
    }
}
