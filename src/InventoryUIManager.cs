using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the icons of the carried items in the inventory canvas's slots.
/// </summary>
public class InventoryUIManager : MonoBehaviour
{
    public Image[] slots;

    public void AddToUI(Sprite icon, GameObject item)
    {
        for (int i = 0; i < slots.Length; ++i)
        {
            if (slots[i].sprite == null)
            {
                slots[i].sprite = icon;
                return;
            }
        }
    }

    public void RemoveFromUI(Sprite icon)
    {
        for (int i = 0; i < slots.Length; ++i)
        {
            if (slots[i].sprite == icon)
            {
                slots[i].sprite = null;
                return;
            }
        }
    }
}
