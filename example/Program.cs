using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Does the engine's part for level one: builds the scene, then runs frames while a player plays it.
/// </summary>
public static class Program
{
    private const float FrameTime = 0.1f;
    private static Level1 scene;

    public static void Main()
    {
        scene = new Level1();
        Engine.Frame(FrameTime);
        Show("Scene loaded");
        Engine.Press(KeyCode.Return);
        Engine.Frame(FrameTime);
        Show("Enter pressed");
        foreach (GameObject animal in scene.manager.animals)
        {
            Catch(animal);
        }
        Engine.Frame(FrameTime);
        Show("Every animal is in the pit: the level is over");
    }

    /// <summary>
    /// Walks to the animal, which runs once the player is near; picks it up, throws it and lets the pit take it.
    /// </summary>
    private static void Catch(GameObject animal)
    {
        PlayerInput.OnFootActions onFoot = scene.player.GetComponent<InputManager>().onFoot;
        onFoot.Movement.SetValue(new Vector2(0, 1));
        bool ran = false;
        // Half a unit inside pickUpRange, as the animal may still be running away.
        while (Distance(animal) > animal.GetComponent<AnimalPickupController>().pickUpRange - 0.5f)
        {
            if (!ran && Distance(animal) < 3)
            {
                // The player walks into the animal's trigger.
                animal.SendMessage("OnTriggerEnter", scene.player.GetComponent<CharacterController>());
                ran = true;
                Show(animal.name + " runs away");
            }
            Vector3 forward = scene.player.transform.forward;
            Vector3 toAnimal = animal.transform.position - scene.player.transform.position;
            float turn = (float)((Math.Atan2(toAnimal.x, toAnimal.z) - Math.Atan2(forward.x, forward.z)) * 180 / Math.PI);
            onFoot.Look.SetValue(new Vector2(turn, 0));
            Engine.Frame(FrameTime);
        }
        onFoot.Movement.SetValue(new Vector2(0, 0));
        onFoot.Look.SetValue(new Vector2(0, 0));
        Engine.Press(KeyCode.F);
        Engine.Frame(FrameTime);
        Show(animal.name + " picked up (F)");
        Engine.Press(KeyCode.Q);
        Engine.Frame(FrameTime);
        Show(animal.name + " thrown (Q)");
        scene.pit.SendMessage("OnTriggerEnter", animal.GetComponent<Collider>());
        animal.SendMessage("OnTriggerEnter", scene.pit.GetComponent<Collider>());
        Show(animal.name + " falls into the pit");
    }

    private static float Distance(GameObject animal)
    {
        return (animal.transform.position - scene.player.transform.position).magnitude;
    }

    private static void Show(string step)
    {
        GameManager manager = scene.manager;
        string icons = string.Join(", ", scene.inventoryUI.slots.Where(s => s.sprite != null).Select(s => s.sprite.name));
        Console.WriteLine($"{step}:");
        Console.WriteLine($"    text \"{manager.mainText.text.Replace("\n", "/")}\"  timer {manager.timerText.text}  score {manager.counterText.text}  inventory [{icons}]  scene {SceneManager.GetActiveScene().name}");
    }
}
