using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The items the player carries; Q drops the last one picked up.
/// </summary>
public class Inventory : MonoBehaviour
{
    public static Inventory instance;
    public InventoryUIManager inventoryUIManager;
    private List<PickUpController> items = new List<PickUpController>();

    private void Awake()
    {
        // The last Inventory to wake is the one reached through instance.
        instance = this;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q) && items.Count > 0)
        {
            // The most recent pickup goes first, and it leaves the list before Drop runs.
            PickUpController item = items[items.Count - 1];
            items.RemoveAt(items.Count - 1);
            item.Drop();
        }
    }

    public void PickUp(PickUpController item)
    {
        items.Add(item);
    }

    public bool ContainsBasket()
    {
        foreach (PickUpController item in items)
        {
            if (item.CompareTag("Basket"))
            {
                return true;
            }
        }
        return false;
    }
}
