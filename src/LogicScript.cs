/*
 * Counts down the first level's timer each frame while GameManager keeps it enabled and shows the
 * remaining time as mm:ss. At zero, it sets GameManager.timerHasRunOut. AddScore updates the score
 * text, and RestartGame reloads the active scene.
 */
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class LogicScript : MonoBehaviour
{
    public GameManager gameManager;
    public int playerScore;
    public TMP_Text scoreText;
    public TMP_Text timerText;
    public float timer = 60.0f;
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
        // The time shown is rounded, not truncated, so 59.6 shows as 01:00. A value of 0.4 shows
        // as 00:00 even though the timer has not yet reached zero.
        int minutes = Mathf.RoundToInt(timer);
        int seconds = minutes % 60;
        minutes /= 60;
        timerText.text = string.Format("{0:D2}:{1:D2}", minutes, seconds);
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
