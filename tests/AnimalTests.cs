/*
 * Level one's animals are exercised through SceneTest's helpers: Play loads and starts the level,
 * Press feeds a key and advances one frame, Poof delivers a trigger by message, and Walker builds
 * a walking animal beside the scene's running ones. Each test reads back parenting, physics flags,
 * the NavMeshAgent's destination and the inventory's first slot, and AssertThrown checks the throw
 * that ends both pickup tests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.VFX;
using Xunit;

/// <summary>
/// Animals running, walking, carried, thrown and poofed, in level one's scene.
/// </summary>
public class AnimalTests : SceneTest
{
    /// <summary>
    /// A poof needs both the pit and a free animal: touching the player does nothing, and neither
    /// does the pit while the animal sits under the pit's transform.
    /// </summary>
    [Fact]
    public void PitTouchingAFreeAnimalPoofsIt()
    {
        Level1 scene = Play();
        GameObject animal = scene.manager.animals[0];
        OnTriggerPoof poof = animal.GetComponent<OnTriggerPoof>();
        // The smoke prefab starts inactive, so any smoke counted later must come from this poof.
        Assert.False(poof.smokePrefab.activeSelf);
        Poof(animal, scene.player);
        animal.transform.SetParent(scene.pit.transform);
        Poof(animal, scene.pit);
        Assert.False(poof.isDead);
        Assert.True(animal.activeSelf);

        animal.transform.SetParent(null);
        Vector3 position = animal.transform.position;
        Poof(animal, scene.pit);
        Assert.True(poof.isDead);
        Assert.False(animal.activeSelf);
        // Exactly one VisualEffect has been played once, and it sits where the animal stood before
        // it was hidden.
        VisualEffect smoke = Assert.Single(Object.FindObjectsOfType<VisualEffect>().Where(v => v.playCount == 1));
        Assert.Equal(position, smoke.transform.position);
        // The poof sound goes to the AnimalContainer's AudioSource, which has played this clip and
        // nothing else.
        Assert.Equal(poof.clip, Assert.Single(GameObject.FindGameObjectWithTag("AnimalContainer").GetComponent<AudioSource>().played));
    }

    [Fact]
    public void AnimalRunsStraightAwayFromThePlayer()
    {
        Level1 scene = Play();
        GameObject animal = scene.manager.animals[0];
        Runaway runaway = animal.GetComponent<Runaway>();
        // A held animal ignores the player's trigger and does not start running.
        runaway.isBeingHeld = true;
        animal.SendMessage("OnTriggerEnter", scene.player.GetComponent<CharacterController>());
        Assert.False(runaway.isMoving);

        runaway.isBeingHeld = false;
        animal.SendMessage("OnTriggerEnter", scene.player.GetComponent<CharacterController>());
        // Once free, the same trigger sends the agent to this point, away from the player; the
        // exact value follows from the scene's positions.
        Assert.Equal(new Vector3(0, 5, 9), runaway.agent.destination);
        Assert.False(runaway.agent.isStopped);
        Engine.Frame(0.1f);
        Assert.True(animal.GetComponent<Animator>().GetBool("IsMoving"));
        // The agent moves flat toward its destination by at most its speed times 0.1 in this
        // frame, which gives this z.
        Assert.Equal(4.35f, animal.transform.position.z, 3);

        // Leaving the trigger stops the run, and the Animator's IsMoving is cleared on the next
        // frame.
        animal.SendMessage("OnTriggerExit", scene.player.GetComponent<CharacterController>());
        Engine.Frame(0.1f);
        Assert.False(animal.GetComponent<Animator>().GetBool("IsMoving"));
    }

    [Fact]
    public void RunawayAnimalIsPickedUpInRangeAndThrown()
    {
        Level1 scene = Play();
        GameObject animal = scene.manager.animals[0];
        AnimalPickupController pickup = animal.GetComponent<AnimalPickupController>();
        Runaway runaway = animal.GetComponent<Runaway>();
        // Out of range, F leaves the animal unparented.
        Press(KeyCode.F);
        Assert.Null(animal.transform.parent);

        animal.transform.position = new Vector3(0, 0, 1.5f);
        Press(KeyCode.F);
        Transform container = GameObject.FindGameObjectWithTag("AnimalContainer").transform;
        Assert.Equal(container, animal.transform.parent);
        // A picked-up animal sits at the container's origin, turns kinematic, shows its icon in
        // the first slot, and has its agent and collider disabled.
        Assert.Equal(Vector3.zero, animal.transform.localPosition);
        Assert.True(pickup.rb.isKinematic);
        Assert.Equal("Sheep", scene.inventoryUI.slots[0].sprite.name);
        Assert.True(runaway.isBeingHeld);
        Assert.False(runaway.agent.enabled || pickup.animalCollider.enabled);

        AssertThrown(scene, pickup);
        Assert.False(runaway.isBeingHeld);
    }

    [Fact]
    public void WalkingAnimalStartsHeldOrFreeAndIsCarried()
    {
        Level1 scene = Play();
        // Walker's isHolding flag decides the start: held animals turn kinematic with AnimalMove
        // off, free ones keep physics and walking.
        AnimalPickup held = Walker(new Vector3(5, 0, 0), true, new Vector3(5, 0, 0));
        AnimalPickup free = Walker(new Vector3(0, 0, 1.5f), false, new Vector3(0, 0, 1.5f));
        Engine.Frame(0.1f);
        Assert.True(held.rb.isKinematic);
        Assert.False(held.GetComponent<AnimalMove>().enabled);
        Assert.False(free.rb.isKinematic);
        Assert.True(free.GetComponent<AnimalMove>().enabled);

        // Walker's pickUpRange is 2, so the free cow at 1.5 is in range.
        Press(KeyCode.F);
        Assert.Equal("AnimalContainer", free.transform.parent.gameObject.tag);
        Assert.True(free.rb.isKinematic && free.isHolding);
        Assert.Equal("Cow", scene.inventoryUI.slots[0].sprite.name);
        Assert.False(free.GetComponent<NavMeshAgent>().enabled || free.animalCollider.enabled);
        AssertThrown(scene, free);
        Assert.False(free.isHolding);

        // After the held cow, tagged Basket, is put in the inventory, a later pickup still holds
        // the free cow but leaves the first slot's sprite empty.
        held.gameObject.tag = "Basket";
        Inventory.instance.PickUp(held);
        free.transform.position = new Vector3(0, 0, 1.5f);
        Press(KeyCode.F);
        Assert.True(free.isHolding);
        Assert.Null(scene.inventoryUI.slots[0].sprite);
    }

    [Fact]
    public void WalkingAnimalFollowsItsPathUntilPickedUp()
    {
        Level1 scene = Play();
        AnimalPickup cow = Walker(new Vector3(0, 0, 10), false, new Vector3(0, 0, 12), new Vector3(2, 0, 12));
        NavMeshAgent agent = cow.GetComponent<NavMeshAgent>();
        Engine.Frame(0.1f);
        Assert.Equal(new Vector3(0, 0, 12), agent.destination);
        Assert.True(cow.GetComponent<AnimalMove>().isMoving);
        // Six more frames of 0.1 s take the cow from its first waypoint on to the second, so it
        // has started moving along x.
        for (int i = 0; i < 6; ++i)
        {
            Engine.Frame(0.1f);
        }
        Assert.Equal(new Vector3(2, 0, 12), agent.destination);
        Assert.True(cow.transform.position.x > 0);

        cow.transform.position = new Vector3(0, 0, 1);
        Press(KeyCode.F);
        Engine.Frame(0.1f);
        // Once picked up, the cow stays at the container's origin on later frames and AnimalMove
        // reports it is not moving.
        Assert.Equal(Vector3.zero, cow.transform.localPosition);
        Assert.False(cow.GetComponent<AnimalMove>().isMoving);
    }

    /// <summary>
    /// Q while walking forward throws the held animal with the player's velocity and the camera's impulses.
    /// </summary>
    private static void AssertThrown(Level1 scene, PickUpController pickup)
    {
        // One frame of forward input gives the player a velocity before Q. In the expected
        // velocity, 5 is the player's forward speed and 8 and 3 are the forward and upward drop
        // forces, the values Walker uses.
        scene.player.GetComponent<InputManager>().onFoot.Movement.SetValue(new Vector2(0, 1));
        Engine.Frame(0.1f);
        Press(KeyCode.Q);
        Assert.Null(pickup.transform.parent);
        Assert.False(pickup.rb.isKinematic);
        Assert.Equal(new Vector3(0, 3, 5 + 8), pickup.rb.velocity);
        Assert.Null(scene.inventoryUI.slots[0].sprite);
        Assert.True(pickup.GetComponent<Collider>().enabled);
    }
}
