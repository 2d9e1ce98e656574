using UnityEngine;

/// <summary>
/// Base for anything the player can pick up; the icon is shown in the inventory UI.
/// </summary>
public abstract class PickUpController : MonoBehaviour
{
    [SerializeField] protected Sprite icon;
    public Rigidbody rb;
    /// <summary>
    /// Distance in world units from the player within which F triggers a pickup.
    /// </summary>
    public float pickUpRange;
    public float dropForwardForce;
    public float dropUpwardForce;

    /// <summary>
    /// To pick up the object
    /// </summary>
    public abstract void PickUp();

    /// <summary>
    /// To drop the object
    /// </summary>
    public abstract void Drop();

}
