using UnityEngine;

/// <summary>
/// Turns the player left and right and tilts its camera up and down.
/// </summary>
public class PlayerLook : MonoBehaviour
{
    public Camera cam;
    private float xRotation = 0f;

    public void ProcessLook(Vector2 input)
    {
        // Looking up tilts the camera back; the tilt is held within 80 degrees either way.
        xRotation = Mathf.Clamp(xRotation - input.y, -80f, 80f);
        cam.transform.localRotation = Quaternion.Euler(xRotation, 0, 0);
        transform.Rotate(Vector3.up * input.x);
    }
}
