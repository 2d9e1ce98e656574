/*
 * Runs the second level with the same Start, Playing, Paused and GameOver flow as the first level,
 * with Level2Logic driving the countdown. Speed boost objects are held back together with the
 * animals until Enter is pressed. References are found by tag in Start: Player, CameraRig, Stuff
 * and inventory. Clearing every animal with time left loads the Credits scene, and running out of
 * time shows the retry buttons. Pausing here does not reparent the camera.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level2GameManager : MonoBehaviour
{
    public TMP_Text mainText;
    public TMP_Text timerText;
    public TMP_Text counterText;

    public TMP_Text speedTimerText;
    // Buttons for options
    public Button mainMenuButton;
    public Button newGameButton;
    public GameObject[] animals;
    public GameObject[] speedBoosts;
    private GameObject player;
    public GameObject controlPanel;
    public GameObject controlsPanel;
    private Transform cameraPosition;
    private Transform playerStuff;
    private Camera cam;
    private Canvas inventoryCanvas;
    public ScenesManager scenesManager;
    public Level2Logic logic;
    private PlayerMotor playerMotor;
    public float GameTime
    {
        get { return gameTime; }
    }
    private float speedTimer;
    /// <summary>
    /// The boost speed is 15 until UsedSpeedBoost supplies another value.
    /// </summary>
    private float speedBoost = 15.0f;
    public float defaultSpeed = 5.0f;
    private float gameTime;

    public bool timerHasRunOut = false;
    private bool cursorState = false;

    public enum GameState
    {
        Start, Playing, Paused, GameOver
    }

    public enum Scene
    {
        MainMenu,
        Level1,
        Village,
        Level2
    }

    private GameState m_GameState;

    public GameState State
    {
        get
        {
            return m_GameState;
        }
    }
    private void Awake()
    {
        m_GameState = GameState.Start;
        // Level2Logic starts disabled so its countdown waits for Enter.
        logic.enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        cameraPosition = GameObject.FindGameObjectWithTag("CameraRig").transform;
        cam = Camera.main;
        playerStuff = GameObject.FindGameObjectWithTag("Stuff").transform;
        inventoryCanvas = GameObject.FindGameObjectWithTag("inventory").GetComponent<Canvas>();
        playerMotor = player.GetComponent<PlayerMotor>();
        speedTimerText.text = "";
        for (int i = 0; i < animals.Length; ++i)
        {
            animals[i].SetActive(false);
        }

        for (int i = 0; i < speedBoosts.Length; ++i)
        {
            speedBoosts[i].SetActive(false);
        }

        timerText.gameObject.SetActive(false);
        counterText.gameObject.SetActive(false);
        mainMenuButton.gameObject.SetActive(false);
        newGameButton.gameObject.SetActive(false);
        player.gameObject.SetActive(false);
        inventoryCanvas.gameObject.SetActive(false);
        // Before play, the camera sits under the Stuff object. Enter moves it under the CameraRig
        // transform, keeping its world pose.
        cam.transform.SetParent(playerStuff);
        mainText.text = "Oh no! \n the animals made it closer to the village.. \n save the village! \n (press enter)";
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape) && State != GameState.Start)
        {
            cursorState = !cursorState;
            // Pause and resume alternate with each Escape press. While controlsPanel is open, both
            // branches are blocked, but cursorState still flips.
            if (cursorState == true && !controlsPanel.activeSelf)
            {
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                m_GameState = GameState.Paused;
                logic.enabled = false;
                controlPanel.gameObject.SetActive(true);

            }
            if (cursorState == false && !controlsPanel.activeSelf)
            {
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
                m_GameState = GameState.Playing;
                logic.enabled = true;
                controlPanel.gameObject.SetActive(false);
            }
        }
        switch (m_GameState)
        {
            case GameState.Start:
                if (Input.GetKeyUp(KeyCode.Return))
                {

                    timerText.gameObject.SetActive(true);// could put on awake
                    counterText.gameObject.SetActive(true);
                    player.gameObject.SetActive(true);
                    inventoryCanvas.gameObject.SetActive(true);
                    cam.transform.SetParent(cameraPosition);
                    mainText.text = "";
                    m_GameState = GameState.Playing;
                    logic.enabled = true;
                    Cursor.visible = false;
                    Cursor.lockState = CursorLockMode.Locked;
                    for (int i = 0; i < animals.Length; ++i)
                    {
                        animals[i].SetActive(true);
                    }
                    // Speed boosts become active only when play begins, together with the animals.
                    for (int i = 0; i < speedBoosts.Length; ++i)
                    {
                        speedBoosts[i].SetActive(true);
                    }
                }
                break;
            case GameState.Playing:

                bool gameOver = false;
                // gameOver is set when every animal is dead. Otherwise it is set by the timer, and
                // that branch hides the remaining animals.
                if (AnimalsDead())
                {
                    gameOver = true;
                }
                else
                {
                    if (timerHasRunOut)
                    {
                        gameOver = true;
                        for (int i = 0; i < animals.Length; ++i)
                            animals[i].SetActive(false);
                    }
                }
                if (gameOver)
                {
                    m_GameState = GameState.GameOver;
                    // The retry screen wins whenever the timer has run out. Only a clear with time
                    // left loads Credits, and the return skips the boost code for that frame.
                    if (timerHasRunOut)
                    {
                        timerText.gameObject.SetActive(false);
                        counterText.gameObject.SetActive(false);
                        newGameButton.gameObject.SetActive(true);
                        mainMenuButton.gameObject.SetActive(true);
                        Cursor.visible = true;
                        Cursor.lockState = CursorLockMode.None;
                        mainText.text = "Oh no you weren't fast enough..";

                    }
                    else
                    {
                        // The scene is loaded by name, so a scene named Credits must be in the
                        // build settings.
                        SceneManager.LoadScene("Credits");
                        return;
                    }
                }
                // Example: after UsedSpeedBoost(20, 5), speed is 20 and the label counts down from
                // 00:05. Once speedTimer hits 0, speed drops back to defaultSpeed.
                if (speedTimer > 0.0f)
                {
                    speedTimer -= Time.deltaTime;
                    playerMotor.speed = speedBoost;
                    int minutes = Mathf.RoundToInt(speedTimer);
                    int seconds = minutes % 60;
                    minutes /= 60;
                    speedTimerText.text = $"Speed Boost " + string.Format("{0:D2}:{1:D2}", minutes, seconds);
                }
                else if (speedTimer <= 0.0f)
                {
                    speedTimer = 0.0f;
                    playerMotor.speed = defaultSpeed;
                    speedTimerText.text = "";
                }
                break;
            case GameState.Paused:

                break;
            case GameState.GameOver:

                break;
        }
    }
    /// <summary>
    /// Returns true only when no animal's OnTriggerPoof is alive, which includes an empty animals
    /// array.
    /// </summary>
    public bool AnimalsDead()
    {
        int count = 0;
        for (int i = 0; i < animals.Length; ++i)
        {
            if (!animals[i].GetComponent<OnTriggerPoof>().isDead)
            {
                count++;
            }
        }
        if (count > 0)
        {
            return false;
        }
        else return true;
    }

    /// <summary>
    /// Stores the boost speed and duration in seconds, replacing any boost still running.
    /// </summary>
    public void UsedSpeedBoost(float _speedBoost, float _speedTimer)
    {
        speedBoost = _speedBoost;
        speedTimer = _speedTimer;
    }
}
