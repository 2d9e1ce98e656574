using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.VFX;

/// <summary>
/// Level one's scene, built from the game's classes with their fields set and tagged as the editor did.
/// </summary>
public class Level1
{
    public GameObject player;
    public GameObject pit;
    public GameManager manager;
    public InventoryUIManager inventoryUI;

    public Level1()
    {
        SceneManager.LoadScene("Level1");
        GameObject stuff = Make("Stuff", null, "Stuff");
        stuff.AddComponent<SaveMe>();
        Inventory inventory = stuff.AddComponent<Inventory>();
        player = Make("Player", stuff.transform, "Player");
        player.AddComponent<CharacterController>();
        player.AddComponent<PlayerMotor>();
        player.AddComponent<InputManager>();
        PlayerLook look = player.AddComponent<PlayerLook>();
        GameObject rig = Make("CameraRig", player.transform, "CameraRig");
        // The camera sits 1.6 above the player's origin.
        rig.transform.localPosition = new Vector3(0, 1.6f, 0);
        look.cam = Make("Camera", rig.transform, "MainCamera").AddComponent<Camera>();
        GameObject container = Make("AnimalContainer", look.cam.transform, "AnimalContainer");
        // Held animals sit at this container's origin. With the player unrotated at the world
        // origin, that is (0, 1.1, 1): 0.5 below and 1 ahead of the camera.
        container.transform.localPosition = new Vector3(0, -0.5f, 1);
        container.AddComponent<AudioSource>();
        GameObject canvas = Make("InventoryCanvas", stuff.transform, "inventory");
        canvas.AddComponent<Canvas>();
        inventoryUI = canvas.AddComponent<InventoryUIManager>();
        // Three slots. The tests read the first pickup's icon from slots[0].
        inventoryUI.slots = new[] { Slot(canvas), Slot(canvas), Slot(canvas) };
        inventory.inventoryUIManager = inventoryUI;

        // The "Lava" tag is the weapon tag each animal's OnTriggerPoof is given below.
        pit = Make("Pit", null, "Lava");
        pit.transform.position = new Vector3(0, -2, 20);
        pit.AddComponent<Collider>();
        pit.AddComponent<Lava>();

        GameObject hud = Make("HUD");
        manager = Make("GameManager").AddComponent<GameManager>();
        manager.mainText = Make("MainText", hud.transform).AddComponent<TMP_Text>();
        manager.timerText = Make("TimerText", hud.transform).AddComponent<TMP_Text>();
        manager.counterText = Make("CounterText", hud.transform).AddComponent<TMP_Text>();
        manager.UIText = Make("UIText", hud.transform).AddComponent<TMP_Text>();
        manager.speedTimerText = Make("SpeedTimerText", hud.transform).AddComponent<TMP_Text>();
        manager.mainMenuButton = Make("MainMenuButton", hud.transform).AddComponent<Button>();
        manager.newGameButton = Make("NewGameButton", hud.transform).AddComponent<Button>();
        manager.controlPanel = Make("ControlPanel", hud.transform);
        // Both panels start hidden. The tests expect controlPanel to show only while paused.
        manager.controlPanel.SetActive(false);
        manager.controlsPanel = Make("ControlsPanel", hud.transform);
        manager.controlsPanel.SetActive(false);
        manager.cameraPosition = rig.transform;
        manager.scenesManager = manager.gameObject.AddComponent<ScenesManager>();
        manager.logic = Make("Logic", null, "Logic").AddComponent<LogicScript>();
        manager.logic.gameManager = manager;
        // The score is written to the same text as the manager's counter.
        manager.logic.scoreText = manager.counterText;
        manager.logic.timerText = manager.timerText;
        // The sheep at z 4 is outside its pickUpRange of 2 from a player at the origin until a
        // test moves it closer.
        manager.animals = new[] { Animal("Sheep", new Vector3(0, 0, 4)), Animal("Pig", new Vector3(-4, 0, 8)) };
    }

    public static GameObject Make(string name, Transform parent = null, string tag = "Untagged")
    {
        GameObject gameObject = new GameObject(name);
        gameObject.tag = tag;
        // worldPositionStays false keeps the new object's zero local position relative to the
        // parent, instead of holding it at the world origin.
        gameObject.transform.SetParent(parent, false);
        return gameObject;
    }

    /// <summary>
    /// Sets the icon that the editor serializes into a pickup.
    /// </summary>
    public static void SetIcon(PickUpController pickup, string name)
    {
        Sprite icon = new Sprite();
        icon.name = name;
        // The field is looked up on PickUpController, where it is declared, because reflection
        // does not return a base class's private fields through a subclass type. The name is what
        // the tests compare against a slot's sprite.
        typeof(PickUpController).GetField("icon", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(pickup, icon);
    }

    private static Image Slot(GameObject canvas)
    {
        return Make("Slot", canvas.transform).AddComponent<Image>();
    }

    private static GameObject Animal(string name, Vector3 position)
    {
        GameObject animal = Make(name, null, "Animal");
        animal.layer = 3;
        animal.transform.position = position;
        animal.AddComponent<NavMeshAgent>();
        animal.AddComponent<Animator>();
        animal.AddComponent<Runaway>();
        AnimalPickupController pickup = animal.AddComponent<AnimalPickupController>();
        pickup.rb = animal.AddComponent<Rigidbody>();
        pickup.animalCollider = animal.AddComponent<Collider>();
        pickup.pickUpRange = 2;
        // With the player walking forward, these forces give the (0, 3, 5 + 8) throw velocity the
        // tests expect.
        pickup.dropForwardForce = 8;
        pickup.dropUpwardForce = 3;
        SetIcon(pickup, name);
        OnTriggerPoof poof = animal.AddComponent<OnTriggerPoof>();
        poof.animal = animal;
        poof.weaponTag = "Lava";
        poof.clip = new AudioClip();
        poof.smokePrefab = Make("Smoke");
        poof.smokePrefab.AddComponent<VisualEffect>();
        return animal;
    }
}
