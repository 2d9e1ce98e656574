/*
 * Counts down the second level's timer each frame while enabled and shows it as mm:ss. Once the
 * timer reaches zero, it sets timerHasRunOut on Level2GameManager. It also updates the score text
 * and can reload the active scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class Level2Logic : MonoBehaviour
{
    public Level2GameManager gameManager;
    public int playerScore;
    public TMP_Text scoreText;
    public TMP_Text timerText;
    public float timer = 60f;
    [ContextMenu("Increase Score")]

    // Update is called once per frame
    void Update()
    {
        CountdownTimer();
    }

    public void AddScore(int scoreToAdd)
    {
        playerScore += scoreToAdd;
        scoreText.text = playerScore.ToString();
    }

    public void RestartGame()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void CountdownTimer()
    {
        // The time is rounded before it is split, so 75.4 becomes 75 and shows as 01:15.
        int minutes = Mathf.RoundToInt(timer);
        int seconds = minutes % 60;
        minutes /= 60;
        timerText.text = string.Format("{0:D2}:{1:D2}", minutes, seconds);
        // At or below zero, the timer is clamped to 0 and the flag is set again on every frame
        // while this component stays enabled.
        if (timer <= 0.0f)
        {
            timer = 0.0f;
            gameManager.timerHasRunOut = true;
        }
        else
        {
            timer -= Time.deltaTime;
        }
    }
}
