/*
 * Loads scenes by name for menus and level changes, and keeps the most recently awakened instance
 * in a static field.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ScenesManager : MonoBehaviour
{
    public enum Scene
    {
        MainMenu,
        Level1,
        Village,
        Level2
    }
    public static ScenesManager instance;
    private void Awake()
    {
        instance = this;
    }

    public void LoadScene(Scene scene)
    {
        // The enum member's name is used as the scene name, so each member must match a scene in
        // the build.
        SceneManager.LoadScene(scene.ToString());
    }

    public void LoadNewGame()
    {
        SceneManager.LoadScene("Level1");
    }
    public void LoadMainMenu()
    {
        // A SaveMe object must exist when this is called; it is destroyed before the main menu
        // loads.
        SaveMe player = FindObjectOfType<SaveMe>();
        Destroy(player.gameObject);
        SceneManager.LoadScene("MainMenu");
    }

    public void LoadNextScene()
    {
        SceneManager.LoadScene("Village");
    }

    public void LoadSecondLevel()
    {
        SceneManager.LoadScene("Level2");
    }

    public void QuitGame()
    {
        Application.Quit();
    }
}
