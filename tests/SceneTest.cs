using UnityEngine;
using UnityEngine.AI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty engine; helpers play level one's scene as the example does.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
    }

    /// <summary>
    /// Level one loaded and started with Enter; the animals have run their Start.
    /// </summary>
    protected static Level1 Play()
    {
        Level1 scene = new Level1();
        Engine.Frame(0.1f);
        Press(KeyCode.Return);
        Engine.Frame(0.1f);
        return scene;
    }

    protected static void Press(KeyCode key)
    {
        Engine.Press(key);
        Engine.Frame(0.1f);
    }

    /// <summary>
    /// Lets the pit's trigger reach the animal, as the host's physics would.
    /// </summary>
    protected static void Poof(GameObject animal, GameObject weapon)
    {
        animal.SendMessage("OnTriggerEnter", weapon.GetComponent<Collider>());
    }

    /// <summary>
    /// A walking animal, as a level's prefab holds it.
    /// </summary>
    protected static AnimalPickup Walker(Vector3 position, bool isHolding, params Vector3[] waypoints)
    {
        GameObject animal = Level1.Make("Cow", null, "Animal");
        animal.transform.position = position;
        animal.AddComponent<NavMeshAgent>();
        AnimalMove move = animal.AddComponent<AnimalMove>();
        move.path = Level1.Make("Path").AddComponent<Path>();
        foreach (Vector3 waypoint in waypoints)
        {
            GameObject point = Level1.Make("Waypoint", move.path.transform);
            point.transform.position = waypoint;
            move.path.waypoints.Add(point.transform);
        }
        AnimalPickup pickup = animal.AddComponent<AnimalPickup>();
        pickup.isHolding = isHolding;
        pickup.rb = animal.AddComponent<Rigidbody>();
        pickup.animalCollider = animal.AddComponent<Collider>();
        pickup.pickUpRange = 2;
        pickup.dropForwardForce = 8;
        pickup.dropUpwardForce = 3;
        Level1.SetIcon(pickup, "Cow");
        return pickup;
    }
}
