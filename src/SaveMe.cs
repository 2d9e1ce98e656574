using UnityEngine;

/// <summary>
/// Keeps the player's things across scene loads.
/// </summary>
public class SaveMe : MonoBehaviour
{
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
}
