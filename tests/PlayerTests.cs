/*
 * The player's controls are driven through the input actions on InputManager's onFoot: the host
 * sets Movement and Look values or presses Jump and Crouch, then advances frames and checks
 * position, camera tilt and controller height. The last test walks ScenesManager through each
 * scene load. It checks which objects carry over into Level2, Village and MainMenu, and that
 * quitting is requested.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The player's controls through InputManager, and the scenes the player's things outlive.
/// </summary>
public class PlayerTests : SceneTest
{
    [Fact]
    public void MovementWalksWhereThePlayerFaces()
    {
        Level1 scene = Play();
        PlayerInput.OnFootActions onFoot = scene.player.GetComponent<InputManager>().onFoot;
        // One frame of sideways look input turns the player so that forward afterwards points
        // along +x.
        onFoot.Look.SetValue(new Vector2(90, 0));
        Engine.Frame(0.1f);
        onFoot.Look.SetValue(new Vector2(0, 0));
        onFoot.Movement.SetValue(new Vector2(0, 1));
        Vector3 start = scene.player.transform.position;
        // Ten frames of 0.1 s make one second, so the 5 units moved along x mean 5 units per
        // second, with no drift along z.
        for (int i = 0; i < 10; ++i)
        {
            Engine.Frame(0.1f);
        }
        Vector3 moved = scene.player.transform.position - start;
        Assert.Equal(5, moved.x, 3);
        Assert.Equal(0, moved.z, 3);
        Assert.Equal(5, scene.player.GetComponent<CharacterController>().velocity.x, 3);
    }

    [Fact]
    public void LookTiltStopsAtTheBound()
    {
        Level1 scene = Play();
        scene.player.GetComponent<InputManager>().onFoot.Look.SetValue(new Vector2(0, 50));
        Engine.Frame(0.1f);
        // Two frames of upward look push the tilt against its bound. forward.y is the square root
        // of one minus the square of z, so the vector stays unit length at a fixed tilt.
        Engine.Frame(0.1f);
        Vector3 forward = Camera.main.transform.forward;
        Assert.Equal(Mathf.Sqrt(1 - 0.17364818f * 0.17364818f), forward.y, 4);
        Assert.Equal(0.17364818f, forward.z, 4);
    }

    [Fact]
    public void JumpOnlyFromTheGroundAndCrouchToggles()
    {
        Level1 scene = Play();
        PlayerInput.OnFootActions onFoot = scene.player.GetComponent<InputManager>().onFoot;
        CharacterController controller = scene.player.GetComponent<CharacterController>();
        onFoot.Jump.Press();
        Engine.Frame(0.1f);
        float once = scene.player.transform.position.y;
        Assert.True(once > 0);
        onFoot.Jump.Press();
        Engine.Frame(0.1f);
        // A second press in the air adds no new jump: the height stays below 1.9 times the first
        // frame's rise.
        Assert.True(scene.player.transform.position.y < 1.9f * once);
        for (int i = 0; i < 20; ++i)
        {
            Engine.Frame(0.1f);
        }
        Assert.True(controller.isGrounded);

        // Each Crouch press toggles the controller's height between 1 and 2.
        onFoot.Crouch.Press();
        Assert.Equal(1, controller.height);
        onFoot.Crouch.Press();
        Assert.Equal(2, controller.height);
    }

    [Fact]
    public void ScenesLoadByNameAndKeepThePlayersThings()
    {
        Level1 scene = Play();
        ScenesManager scenes = scene.manager.scenesManager;
        scenes.LoadScene(ScenesManager.Scene.Level2);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        // Loading Level2 removes level one's GameManager, but the player's motor carries over.
        Assert.Null(Object.FindObjectOfType<GameManager>(true));
        Assert.NotNull(Object.FindObjectOfType<PlayerMotor>());
        scenes.LoadNewGame();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        scenes.LoadNextScene();
        Assert.Equal("Village", SceneManager.GetActiveScene().name);
        scenes.LoadSecondLevel();
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
        // The Stuff-tagged object is still present after loading Level2 again.
        Assert.NotNull(GameObject.FindGameObjectWithTag("Stuff"));

        scenes.LoadMainMenu();
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        // Going to the main menu removes SaveMe and the player's motor, inactive ones included.
        Assert.Null(Object.FindObjectOfType<SaveMe>(true));
        Assert.Null(Object.FindObjectOfType<PlayerMotor>(true));
        scenes.QuitGame();
        Assert.True(Application.quitRequested);
    }
}
