/*
 * Level one's round is driven through its GameManager and LogicScript by pressing keys and
 * advancing frames. Enter leaves the start screen. Escape toggles a pause that freezes the
 * countdown. A speed boost expires on time. The countdown rounds its display and stops at zero.
 * Poofing every animal loads the Village scene. Most tests begin from Play; those that inspect the
 * start screen build the scene and run one frame themselves.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Level one's round, pause, speed boost, countdown and pit, through GameManager as the example joins it.
/// </summary>
public class LevelOneTests : SceneTest
{
    [Fact]
    public void EnterStartsTheLevelAndTimeOutAsksToTryAgain()
    {
        Level1 scene = new Level1();
        GameManager manager = scene.manager;
        Engine.Frame(0.1f);
        // One frame runs Start, which shows the prompt and hides the player and animals until
        // Enter is pressed.
        Assert.Equal("Get Ready\n Put all the animals in the pit!\n (Press Enter)", manager.mainText.text);
        Assert.False(scene.player.activeSelf);
        Assert.False(manager.animals[0].activeSelf);

        Press(KeyCode.Return);
        Assert.Equal(GameManager.GameState.Playing, manager.State);
        Assert.True(manager.timerText.gameObject.activeSelf && manager.counterText.gameObject.activeSelf);
        Assert.True(scene.player.activeSelf && scene.inventoryUI.gameObject.activeSelf);
        Assert.True(manager.animals[0].activeSelf && manager.animals[1].activeSelf);
        Assert.True(manager.logic.enabled);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // Two frames pass after the timer is zeroed, before the game-over state and its buttons
        // are checked.
        manager.logic.timer = 0;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal(GameManager.GameState.GameOver, manager.State);
        Assert.Equal("TRY AGAIN", manager.mainText.text);
        Assert.True(manager.newGameButton.gameObject.activeSelf && manager.mainMenuButton.gameObject.activeSelf);
        Assert.False(manager.animals[0].activeSelf);
        Assert.False(manager.timerText.gameObject.activeSelf);
    }

    [Fact]
    public void EveryAnimalInThePitLoadsTheVillage()
    {
        Level1 scene = Play();
        Poof(scene.manager.animals[0], scene.pit);
        Engine.Frame(0.1f);
        // With one animal left outside the pit, the level is not over.
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Poof(scene.manager.animals[1], scene.pit);
        Engine.Frame(0.1f);
        Assert.Equal("Village", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void EscapePausesAndResumesOnlyWhilePlaying()
    {
        Level1 scene = new Level1();
        GameManager manager = scene.manager;
        Engine.Frame(0.1f);
        // In the Start state Escape is ignored, so two presses neither pause nor open the control
        // panel.
        Press(KeyCode.Escape);
        Press(KeyCode.Escape);
        Assert.Equal(GameManager.GameState.Start, manager.State);
        Assert.False(manager.controlPanel.activeSelf);

        Press(KeyCode.Return);
        Assert.Equal(GameManager.GameState.Playing, manager.State);
        Press(KeyCode.Escape);
        Assert.Equal(GameManager.GameState.Paused, manager.State);
        Assert.True(manager.controlPanel.activeSelf);
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
        float timer = manager.logic.timer;
        // A full second of paused frames leaves the timer unchanged; after resuming, the same
        // second lowers it.
        Engine.Frame(1);
        Assert.Equal(timer, manager.logic.timer);
        Press(KeyCode.Escape);
        Engine.Frame(1);
        Assert.True(manager.logic.timer < timer);
        Assert.Equal(GameManager.GameState.Playing, manager.State);
        Assert.False(manager.controlPanel.activeSelf);
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

        // While the controls panel is open, Escape neither pauses nor shows the control panel.
        manager.controlsPanel.SetActive(true);
        Press(KeyCode.Escape);
        Assert.Equal(GameManager.GameState.Playing, manager.State);
        Assert.False(manager.controlPanel.activeSelf);
    }

    [Fact]
    public void SpeedBoostRaisesTheSpeedUntilItRunsOut()
    {
        Level1 scene = Play();
        PlayerMotor motor = scene.player.GetComponent<PlayerMotor>();
        // A boost of speed 15 for 10 seconds: four frames of 4 seconds pass 16 seconds, beyond its
        // length, so the speed returns to the default and the text clears.
        scene.manager.UsedSpeedBoost(15, 10);
        Engine.Frame(0.1f);
        Assert.Equal(15, motor.speed);
        Assert.Equal("Speed Boost 00:10", scene.manager.speedTimerText.text);
        for (int i = 0; i < 4; ++i)
        {
            Engine.Frame(4);
        }
        Assert.Equal(scene.manager.defaultSpeed, motor.speed);
        Assert.Equal("", scene.manager.speedTimerText.text);
    }

    [Fact]
    public void CountdownShowsRoundedMinutesAndSecondsAndRunsOut()
    {
        Level1 scene = Play();
        LogicScript logic = scene.manager.logic;
        logic.timer = 125.2f;
        Engine.Frame(0.5f);
        // 125.2 minus the 0.5 s frame leaves 124.7, which is 2 minutes and 4.7 seconds; the
        // seconds round to 05.
        Assert.Equal("02:05", logic.timerText.text);
        Assert.Equal(124.7f, logic.timer, 3);
        logic.timer = 60;
        Engine.Frame(0.5f);
        Assert.Equal("01:00", logic.timerText.text);

        logic.timer = 0.2f;
        Engine.Frame(0.5f);
        // From 0.2, a 0.5 s frame does not yet flag a run-out; the next frame shows 00:00, holds
        // the timer at 0 and sets timerHasRunOut.
        Assert.False(scene.manager.timerHasRunOut);
        Engine.Frame(0.5f);
        Assert.Equal("00:00", logic.timerText.text);
        Assert.Equal(0, logic.timer);
        Assert.True(scene.manager.timerHasRunOut);

        logic.AddScore(2);
        Assert.Equal("2", logic.scoreText.text);
        logic.RestartGame();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        // Passing true also finds inactive objects, so no LogicScript survives the reload, active
        // or not.
        Assert.Null(Object.FindObjectOfType<LogicScript>(true));
    }

    [Fact]
    public void ThePitScoresEachAnimalThatEntersIt()
    {
        Level1 scene = Play();
        Collider animal = scene.manager.animals[0].GetComponent<Collider>();
        // The same animal entering twice scores twice, while the player's collider does not score;
        // the counter shows the score.
        scene.pit.SendMessage("OnTriggerEnter", animal);
        scene.pit.SendMessage("OnTriggerEnter", animal);
        Assert.Equal(2, scene.manager.logic.playerScore);
        scene.pit.SendMessage("OnTriggerEnter", scene.player.GetComponent<CharacterController>());
        Assert.Equal("2", scene.manager.counterText.text);
    }
}
