/*
 * Level two is tested on level one's scene: the constructor destroys level one's manager and logic
 * and puts Level2GameManager and Level2Logic in their place, reusing level one's texts, buttons,
 * panels and animals and adding one speed boost. Its tests check the level-two prompt, the pause
 * that freezes the countdown, the time-out message, the Credits load once every animal is in the
 * pit, and the countdown's rounding and run-out.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Level two's round and countdown: level one's scene with Level2GameManager and Level2Logic in place of its own.
/// </summary>
public class LevelTwoTests : SceneTest
{
    private readonly Level1 scene;
    private readonly Level2GameManager manager;

    public LevelTwoTests()
    {
        scene = new Level1();
        GameManager levelOne = scene.manager;
        // Level one's manager and logic are destroyed first, so only level two's objects drive the
        // round.
        Object.Destroy(levelOne.gameObject);
        Object.Destroy(levelOne.logic.gameObject);
        manager = Level1.Make("Level2GameManager").AddComponent<Level2GameManager>();
        manager.mainText = levelOne.mainText;
        manager.timerText = levelOne.timerText;
        manager.counterText = levelOne.counterText;
        manager.speedTimerText = levelOne.speedTimerText;
        manager.mainMenuButton = levelOne.mainMenuButton;
        manager.newGameButton = levelOne.newGameButton;
        manager.controlPanel = levelOne.controlPanel;
        manager.controlsPanel = levelOne.controlsPanel;
        manager.animals = levelOne.animals;
        manager.speedBoosts = new[] { Level1.Make("SpeedBoost") };
        manager.logic = Level1.Make("Logic", null, "Logic").AddComponent<Level2Logic>();
        // The logic reports to the new manager and writes into level one's counter and timer
        // texts.
        manager.logic.gameManager = manager;
        manager.logic.scoreText = levelOne.counterText;
        manager.logic.timerText = levelOne.timerText;
        // One frame runs Start on the new components, so each test starts at the level-two prompt.
        Engine.Frame(0.1f);
    }

    [Fact]
    public void EnterStartsTheLevelPauseHoldsTheTimerAndTimeOutEndsIt()
    {
        Assert.Equal("Oh no! \n the animals made it closer to the village.. \n save the village! \n (press enter)", manager.mainText.text);
        // Before Enter, the speed boost, the animals and the player are all hidden.
        Assert.False(manager.speedBoosts[0].activeSelf || manager.animals[0].activeSelf || scene.player.activeSelf);
        Press(KeyCode.Return);
        Assert.True(manager.speedBoosts[0].activeSelf && manager.animals[0].activeSelf && scene.player.activeSelf);
        Assert.True(manager.logic.enabled && manager.timerText.gameObject.activeSelf);
        Press(KeyCode.Escape);
        float timer = manager.logic.timer;
        Engine.Frame(1);
        Assert.Equal(timer, manager.logic.timer);
        Press(KeyCode.Escape);
        Engine.Frame(1);
        Assert.True(manager.logic.timer < timer);

        // Zeroing the timer and running two frames ends the round with the level-two time-out text
        // and both buttons.
        manager.logic.timer = 0;
        Engine.Frame(0.1f);
        Engine.Frame(0.1f);
        Assert.Equal("Oh no you weren't fast enough..", manager.mainText.text);
        Assert.True(manager.newGameButton.gameObject.activeSelf && manager.mainMenuButton.gameObject.activeSelf);
    }

    [Fact]
    public void EveryAnimalInThePitLoadsTheCredits()
    {
        Press(KeyCode.Return);
        Poof(manager.animals[0], scene.pit);
        Poof(manager.animals[1], scene.pit);
        Engine.Frame(0.1f);
        Assert.Equal("Credits", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void CountdownShowsRoundedMinutesAndSecondsAndRunsOut()
    {
        Press(KeyCode.Return);
        Level2Logic logic = manager.logic;
        logic.timer = 125.2f;
        Engine.Frame(0.5f);
        Assert.Equal("02:05", logic.timerText.text);
        // As in level one, 125.2 minus 0.5 is 124.7, shown as 02:05.
        Assert.Equal(124.7f, logic.timer, 3);
        logic.timer = 0.2f;
        Engine.Frame(0.5f);
        Engine.Frame(0.5f);
        Assert.Equal("00:00", logic.timerText.text);
        Assert.Equal(0, logic.timer);
        Assert.True(manager.timerHasRunOut);

        logic.AddScore(3);
        Assert.Equal("3", logic.scoreText.text);
        logic.RestartGame();
        Assert.Equal("Level1", SceneManager.GetActiveScene().name);
        Assert.Null(Object.FindObjectOfType<Level2Logic>(true));
    }
}
