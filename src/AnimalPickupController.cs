/*
 * Handles picking up and dropping an animal that flees through Runaway. F within pickUpRange moves
 * it under the AnimalContainer object, makes it kinematic, hides its collider and marks it held so
 * Runaway stops reacting. Drop reverses the parenting and physics, sets the player's velocity plus
 * camera-relative impulses and a random torque, and clears the held flag. The private isHolding
 * blocks a second pickup while one is in progress.
 */
using UnityEngine;

public class AnimalPickupController : PickUpController
{
    private Runaway runaway;
    public Transform player;
    public Transform animalContainer;
    public Transform fpsCam;
    public Collider animalCollider;
    private bool isHolding;

    private void Start()
    {
        // Passing true to FindObjectOfType also finds inactive objects, so the camera and player
        // are found even if they are disabled at this point.
        fpsCam = FindObjectOfType<Camera>(true).transform;
        player = FindObjectOfType<PlayerMotor>(true).transform;
        if (player == null)
        {
            Debug.LogError("Player gameobject not found in scene");
        }
        animalContainer = GameObject.FindGameObjectWithTag("AnimalContainer").transform;
        if (animalContainer == null)
        {
            Debug.LogError("AnimalContainer not found in scene");
        }

        runaway = GetComponent<Runaway>();
        if (runaway == null)
        {
            Debug.LogError("Runaway not assigned");
        }
    }

    private void Update()
    {
        Vector3 distanceToPlayer = player.position - transform.position;

        if (distanceToPlayer.magnitude <= pickUpRange && Input.GetKeyDown(KeyCode.F))
        {
            if (!isHolding)
            {
                PickUp();
            }
        }
    }

    /// <summary>
    /// To pick up the object
    /// </summary>
    public override void PickUp()
    {
        
        // The icon is added to the UI only when Inventory reports no basket.
        // Inventory.instance.PickUp is called either way.
        if (!Inventory.instance.ContainsBasket())
        {
            Inventory.instance.inventoryUIManager.AddToUI(icon, gameObject);
        }

        // Add the object to the parent and set it to same position and rotation.
        transform.SetParent(animalContainer);
        transform.localPosition = Vector3.zero;
        transform.localRotation = Quaternion.Euler(Vector3.zero);
        Inventory.instance.PickUp(this);
        rb.isKinematic = true;
        // Setting isBeingHeld makes Runaway's trigger ignore the player while the animal sits in
        // the container.
        runaway.isBeingHeld = true;
        runaway.agent.enabled = false;
        animalCollider.enabled = false;
        runaway.isMoving = false;
        isHolding = true;
    }

    /// <summary>
    /// To drop the object
    /// </summary>
    public override void Drop()
    {
        Inventory.instance.inventoryUIManager.RemoveFromUI(icon);

        // Add velocity of the player when holding.
        transform.parent = null;
        
        rb.velocity = player.GetComponent<CharacterController>().velocity;
        rb.AddForce(fpsCam.forward * dropForwardForce, ForceMode.Impulse);
        rb.AddForce(fpsCam.up * dropUpwardForce, ForceMode.Impulse);
        float random = Random.Range(-1.0f, 1.0f); // Amount of angular velocity is random
        // The same random value goes on all three axes, so the spin is about the (1,1,1) diagonal.
        // For example, random = 0.5 gives a torque of (5, 5, 5).
        rb.AddTorque(new Vector3(random, random, random) * 10);//add rotation with random torque
        rb.isKinematic = false;
        runaway.isBeingHeld = false;
        // The agent is also disabled here on drop, and while it stays disabled Runaway.MoveToPos
        // sets no destination.
        runaway.agent.enabled = false;
        animalCollider.enabled = true;
        runaway.isMoving = false;
        isHolding = false;
    }
}
