/*
 * Runs the first level as a state machine over Start, Playing, Paused and GameOver. In Start, the
 * player, animals, timers and inventory stay hidden until Enter is pressed; Enter then enables
 * LogicScript, whose countdown sets timerHasRunOut. Each Playing frame checks whether every
 * animal's OnTriggerPoof reports dead, which loads the next scene, or whether time ran out, which
 * shows the retry buttons. Playing frames also apply any speed boost passed in through
 * UsedSpeedBoost. Escape switches between Playing and Paused, freeing or locking the cursor and
 * reparenting the camera under cameraPosition.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public TMP_Text mainText;
    public TMP_Text timerText;
    public TMP_Text counterText;
    public TMP_Text UIText;
    public TMP_Text speedTimerText;
    public ScenesManager scenesManager;
    public LogicScript logic;
    private PlayerMotor playerMotor;
    // Buttons for options
    public Button mainMenuButton;
    public Button newGameButton;
    private Canvas inventoryCanvas;
    public GameObject[] animals;
    private GameObject player;
    public GameObject playerStuff;
    public GameObject controlPanel;
    public GameObject controlsPanel;
    public Transform cameraPosition;
    public Camera cam;

    public float GameTime
    {
        get { return gameTime; }
    }

    private float gameTime;
    private float speedBoost;
    public float defaultSpeed = 5.0f;
    private float speedTimer;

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
        Village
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
        cam = FindObjectOfType<Camera>(true);
        cam.gameObject.SetActive(true);
        m_GameState = GameState.Start;
        // LogicScript starts disabled so its countdown does not run during the Get Ready screen.
        logic.enabled = false;
    }
    // Start is called before the first frame update
    void Start()
    {
        if (inventoryCanvas == null)
        {
            // Each lookup runs only when the inspector left the reference empty. Passing true lets
            // it find inactive objects too.
            inventoryCanvas = FindObjectOfType<InventoryUIManager>(true).GetComponent<Canvas>();

        }

        if (player == null)
        {
           player = FindObjectOfType<PlayerMotor>(true).gameObject;
        }
        if (playerStuff == null)
        {
            playerStuff = FindObjectOfType<SaveMe>(true).gameObject;
        }
        if (cameraPosition == null)
        {
            cameraPosition = FindObjectOfType<VerticalLayoutGroup>(true).transform;
        }
        if (cam == null)
        {
            cam = Camera.main;
        }

        for (int i = 0; i < animals.Length; ++i)
            animals[i].SetActive(false);
        // This tag lookup replaces whatever playerStuff held after the checks above.
        playerStuff = GameObject.FindGameObjectWithTag("Stuff");
        playerMotor = player.GetComponent<PlayerMotor>();
        timerText.gameObject.SetActive(false);
        counterText.gameObject.SetActive(false);
        mainMenuButton.gameObject.SetActive(false);
        newGameButton.gameObject.SetActive(false);

        player.gameObject.SetActive(false);
        UIText.text = "";

        inventoryCanvas.gameObject.SetActive(false);
        playerMotor.speed = defaultSpeed;
        speedTimerText.text = "";
        mainText.text = "Get Ready\n Put all the animals in the pit!\n (Press Enter)";
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is ignored in Start state; once play has begun the flag flips on every press,
        // even while the controls panel is open and neither branch below runs.
        if (Input.GetKeyUp(KeyCode.Escape) && State != GameState.Start)
        {
            cursorState = !cursorState;
            if (cursorState == true && State != GameState.Start && !controlsPanel.activeSelf)
            {
                Debug.Log("true");
                m_GameState = GameState.Paused;
                logic.enabled = false;
                controlPanel.gameObject.SetActive(true);
                Cursor.visible = true;
                Cursor.lockState = CursorLockMode.None;
                // Passing false keeps the camera's current local position and rotation values
                // under the new parent. The resume branch uses the one-argument call, which keeps
                // the camera's world pose instead.
                cam.transform.SetParent(cameraPosition, false);
            }
            if (cursorState == false && !controlsPanel.activeSelf)
            {
                Debug.Log("false");
                m_GameState = GameState.Playing;
                logic.enabled = true;
                controlPanel.gameObject.SetActive(false);
                Cursor.visible = false;
                Cursor.lockState = CursorLockMode.Locked;
                cam.transform.SetParent(cameraPosition);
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
                    UIText.gameObject.SetActive(true);
                    inventoryCanvas.gameObject.SetActive(true);
                    cam.transform.SetParent(cameraPosition);
                    mainText.text = "";
                    m_GameState = GameState.Playing;
                    logic.enabled = true;
                    Cursor.visible = false;
                    Cursor.lockState = CursorLockMode.Locked;
                    // Animals are hidden in Start and switched on only at this point, together
                    // with the player and HUD.
                    for (int i = 0; i < animals.Length; ++i)
                        animals[i].SetActive(true);
                    Debug.Log("Key pRessed");
                }
                break;
            case GameState.Playing:
                bool gameOver = false;
                // gameOver is set when every animal is dead. Otherwise it is set by the timer, and
                // that branch also hides the animals that are still active.
                if (AnimalsDead())
                {
                    gameOver = true;
                    Debug.Log("they all dead");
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
                    // If the timer has run out, the retry screen is shown even when every animal
                    // is dead. Only clearing all animals with time left loads the next scene, and
                    // the return skips the speed-boost code for that frame.
                    if (timerHasRunOut)
                    {
                        timerText.gameObject.SetActive(false);
                        counterText.gameObject.SetActive(false);
                        newGameButton.gameObject.SetActive(true);
                        mainMenuButton.gameObject.SetActive(true);
                        Cursor.visible = true;
                        Cursor.lockState = CursorLockMode.None;
                        mainText.text = "TRY AGAIN";

                    }
                    else
                    {
                        scenesManager.LoadNextScene();
                        return;
                    }
                }
                // Example: after UsedSpeedBoost(15, 10), the player's speed stays 15 while the
                // label counts down from 00:10. When speedTimer reaches 0, speed goes back to
                // defaultSpeed and the label is cleared.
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
    /// Counts the animals whose OnTriggerPoof is not dead, and returns true only when that count is
    /// zero. An empty animals array also returns true, and every entry must carry an OnTriggerPoof.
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
    /// Stores the boost speed and its duration in seconds. A new call replaces any boost still
    /// running rather than adding to it.
    /// </summary>
    public void UsedSpeedBoost(float _speedBoost, float _speedTimer)
    {
        speedBoost = _speedBoost;
        speedTimer = _speedTimer;
    }
}
