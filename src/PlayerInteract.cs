using UnityEngine;

/// <summary>
/// The player's interactions; InputManager keeps a field of this type.
/// </summary>
public class PlayerInteract : MonoBehaviour
{
}
