/*
 * Lets the player carry an animal that moves with AnimalMove. Pressing F within pickUpRange
 * parents it under the object tagged AnimalContainer, makes its Rigidbody kinematic, and switches
 * off its agent, collider and moving flag. Drop unparents it, gives it the player's velocity plus
 * impulses along the camera's forward and up, adds a random spin and turns the collider back on.
 */
using UnityEngine;
using UnityEngine.AI;

public class AnimalPickup : AnimalPickupController
{
    private AnimalMove animalMove;
    /// <summary>
    /// This is a separate field from the private isHolding in AnimalPickupController. Its inspector
    /// value decides the starting physics state in Start.
    /// </summary>
    public bool isHolding;
    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        fpsCam = Camera.main.transform;
        animalContainer = GameObject.FindGameObjectWithTag("AnimalContainer").transform;

        animalMove = GetComponent<AnimalMove>();
        // Only one of the two blocks runs. A free animal gets normal physics and its AnimalMove,
        // while a held one starts kinematic with AnimalMove off.
        if (!isHolding)
        {
            rb.isKinematic = false;
            animalMove.enabled = true;
        }
        if (isHolding)
        {
            rb.isKinematic = true;
            animalMove.enabled = false;
        }

    }

    private void Update()
    {
        Vector3 distanceToPlayer = player.position - transform.position;

        // Example: with pickUpRange 3 and the player 2.5 units away, an F press this frame picks
        // the animal up. An animal that is already held ignores F.
        if (!isHolding && distanceToPlayer.magnitude <= pickUpRange && Input.GetKeyDown(KeyCode.F))
        {
            PickUp();
        }
    }

    /// <summary>
    /// To pick up the object
    /// </summary>
    public override void PickUp()
    {
        if (!Inventory.instance.ContainsBasket())
        {
            Inventory.instance.inventoryUIManager.AddToUI(icon, gameObject);
        }
        isHolding = true;
        // Add the object to the parent and set it to same position and rotation.
        transform.SetParent(animalContainer);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        Inventory.instance.PickUp(this);
        // Scale is reset after parenting, so the animal shows at unit scale relative to the
        // container.
        transform.localScale = Vector3.one;
        rb.isKinematic = true;
        animalMove.agent.enabled = false;
        animalCollider.enabled = false;
        animalMove.isMoving = false;
    }

    /// <summary>
    /// To drop the object
    /// </summary>
    public override void Drop()
    {
        Inventory.instance.inventoryUIManager.RemoveFromUI(icon);
        isHolding = false;

        // Add velocity of the player when holding.
        transform.parent = null;

        rb.velocity = player.GetComponent<CharacterController>().velocity;
        rb.AddForce(fpsCam.forward * dropForwardForce, ForceMode.Impulse);
        rb.AddForce(fpsCam.up * dropUpwardForce, ForceMode.Impulse);

        float random = Random.Range(-1.0f, 1.0f); // Amount of angular velocity is random
        rb.AddTorque(new Vector3(random, random, random) * 10);//add rotation with random torque
        rb.isKinematic = false;
        animalMove.agent.enabled = false;
        animalMove.isMoving = false;
        animalCollider.enabled = true;
    }
}
