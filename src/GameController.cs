using System.IO;
using UnityEngine;

public class GameController : MonoBehaviour
{
    /// <summary>
    /// Single instance that survives scene loads; a copy created by a later scene destroys itself
    /// in Awake.
    /// </summary>
    private static GameController gameController;

    private UnlockablesScript unlockables;

    public int score;
    public int money;
    public int totalBalance;

    public int selectedPaddle;
    public int selectedBall;
    public Color selectedColor;

    /// <summary>
    /// Default green, also used whenever colour change mode is off.
    /// </summary>
    public Color defaultColor = new Color32(50, 234, 50, 255);
    public float difficultySetting;

    //Lives
    public int tries;
    public int startingTries;

    public int lastLevel;


    public PlayerHiScore firstPlace;
    public PlayerHiScore secondPlace;
    public PlayerHiScore thirdPlace;
    public PlayerHiScore fourthPlace;
    public PlayerHiScore fifthPlace;


    // Ensures Game Controller persists into the next scenes.
    void Awake() ///Awake is called even if this script component is disabled.
    {
        //If this object doesn't exist
        if (gameController == null)
        {
            //since we're programmed to destroy this object, this should only occur once.
            //DontDestroyOnLoad prevents objects from being destroyed when a scene loads.
            DontDestroyOnLoad(this.gameObject);
            //Make gc a static reference to this object.
            gameController = this;
        }
        else if (gameController != null && gameController != this)
        {
            //Destroy this object if another Gamecontroller exists
            Destroy(this.gameObject);
        }

        if (unlockables == null)
        {
            unlockables = GetComponent<UnlockablesScript>();
        }
    }

    // Use this for initialization
    void Start()
    {
        // Load runs before settings are read, so the saved unlocks are in place before
        // colorChangeMode is checked below.
        Load();

        lastLevel = 0;

        difficultySetting = PlayerPrefsManager.GetDifficulty();
        selectedPaddle = PlayerPrefsManager.GetPaddle();
        selectedBall = PlayerPrefsManager.GetBall();
        unlockables = GetComponent<UnlockablesScript>();
        if (unlockables.colorChangeMode == true)
        {
            selectedColor = new Color(PlayerPrefsManager.GetRedSetting(), PlayerPrefsManager.GetGreenSetting(), PlayerPrefsManager.GetBlueSetting());
        }
        else if (unlockables.colorChangeMode == false)
        {
            selectedColor = defaultColor;
        }

        // Set here but replaced every frame by CheckDifficultySetting from the difficulty.
        startingTries = 3;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha0))
        {
            selectedPaddle++;
            // Paddle and ball choices wrap over 0-7, matching the eight sprites each.
            if (selectedPaddle >= 8)
            {
                selectedPaddle = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha9))
        {
            selectedBall++;
            if (selectedBall >= 8)
            {
                selectedBall = 0;
            }
        }

        if (Input.GetKeyDown(KeyCode.Alpha8))
        {
            // Difficulty cycles 1, 2, 3, 4, then back to 1; a value above 4 is never changed by
            // this key.
            if (difficultySetting < 4)
            {
                difficultySetting++;
                Debug.Log("Difficulty value = " + difficultySetting);
            }
            else if (difficultySetting == 4)
            {
                difficultySetting = 1;
                Debug.Log("Difficulty value = " + difficultySetting);
            }
        }

        if (Input.GetKeyDown(KeyCode.W))
        {
            // Only the main game has a ScoreAnimator.
            ScoreAnimator scoreAnimator = FindObjectOfType<ScoreAnimator>();
            if (scoreAnimator != null)
            {
                scoreAnimator.GameWon();
            }
        }

        CheckDifficultySetting();
        CheckColor();
    }

    private void CheckDifficultySetting()
    {
        if (difficultySetting == 1.0f)
        {
            startingTries = 5;
        }
        else if (difficultySetting == 2.0f)
        {
            startingTries = 3;
        }
        else if (difficultySetting == 3.0f)
        {
            startingTries = 1;
        }
        else if (difficultySetting == 4.0f)
        {
            // Difficulty 4 gives no spare tries.
            startingTries = 0;
        }
    }

    /// <summary>
    /// Colour is reread from PlayerPrefs every frame, so a setting changed in the options shows up
    /// at once.
    /// </summary>
    private void CheckColor()
    {
        if (unlockables.colorChangeMode == true)
        {
            selectedColor = new Color(PlayerPrefsManager.GetRedSetting(), PlayerPrefsManager.GetGreenSetting(), PlayerPrefsManager.GetBlueSetting());
        }
        else if (unlockables.colorChangeMode == false)
        {
            selectedColor = defaultColor;
        }

        // The grid is looked up by name each frame and only exists in some scenes, hence the null
        // check.
        GameObject grid = GameObject.Find("grid");
        if (grid != null)
        {
            if (unlockables.colorChangeMode == true)
            {
                Debug.Log("Custom Color");
                grid.GetComponent<SpriteRenderer>().color = selectedColor;
            }
            else if (unlockables.colorChangeMode == false)
            {
                Debug.Log("Default Color");
                grid.GetComponent<SpriteRenderer>().color = defaultColor;
            }
        }
    }

    public void AddToBalance(int deposit) // needed in order to set the current score upon winning, otherwise it won't save, even if it isn't high enough to be on the leaderboard.
    {
        totalBalance += deposit;
    }

    /// <summary>
    /// A run's total takes the first place it beats, highest first; the places below it move down
    /// one and the fifth drops off. The places last for the session only.
    /// </summary>
    public void AddHiScore(int totalScore)
    {
        PlayerHiScore[] places = { firstPlace, secondPlace, thirdPlace, fourthPlace, fifthPlace };
        for (int i = 0; i < places.Length; i++)
        {
            if (totalScore > places[i].TotalScore)
            {
                System.Array.Copy(places, i, places, i + 1, places.Length - i - 1);
                places[i] = new PlayerHiScore(null, null, null, null, totalScore);
                break;
            }
        }
        firstPlace = places[0];
        secondPlace = places[1];
        thirdPlace = places[2];
        fourthPlace = places[3];
        fifthPlace = places[4];
    }

    // Saves the total balance and the unlock flags to a JSON file.
    public void Save()
    {
        PlayerData data = new PlayerData();
        // Only the total balance and the unlocks are saved; score and tries are not.
        data.totalMoney = totalBalance;
        Debug.Log(data.totalMoney);
        // Unlock slots 0-7 are paddles, 8-15 are balls and 16 is colour change; Load must keep
        // this same mapping.
        data.p01 = unlockables.unlocks[0];
        data.p02 = unlockables.unlocks[1];
        data.p03 = unlockables.unlocks[2];
        data.p04 = unlockables.unlocks[3];
        data.p05 = unlockables.unlocks[4];
        data.p06 = unlockables.unlocks[5];
        data.p07 = unlockables.unlocks[6];
        data.p08 = unlockables.unlocks[7];
        data.b01 = unlockables.unlocks[8];
        data.b02 = unlockables.unlocks[9];
        data.b03 = unlockables.unlocks[10];
        data.b04 = unlockables.unlocks[11];
        data.b05 = unlockables.unlocks[12];
        data.b06 = unlockables.unlocks[13];
        data.b07 = unlockables.unlocks[14];
        data.b08 = unlockables.unlocks[15];
        data.colorChange = unlockables.unlocks[16];
        Debug.Log(data.colorChange);
        string jsonData = JsonUtility.ToJson(data);
        string filePath = Path.Combine(Application.persistentDataPath, "player.json");

        // The old file is removed first so the new JSON fully replaces it.
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }

        File.WriteAllText(filePath, jsonData);

    }

    // Called in Start() so that the saved information is loaded at the beginning of the game
    public void Load()
    {
        // With no save file, balance and unlocks keep their current values.
        if (File.Exists(Application.persistentDataPath + "/player.json"))
        {
            Debug.Log("Load Method Called");

            string filePath = Path.Combine(Application.persistentDataPath, "player.json");
            string dataAsJson = File.ReadAllText(filePath);

            // Pass the json to your data type that you want to overwrite the runtime and file data with
            PlayerData data = JsonUtility.FromJson<PlayerData>(dataAsJson);

            totalBalance = data.totalMoney;
            unlockables.unlocks[0] = data.p01;
            unlockables.unlocks[1] = data.p02;
            unlockables.unlocks[2] = data.p03;
            unlockables.unlocks[3] = data.p04;
            unlockables.unlocks[4] = data.p05;
            unlockables.unlocks[5] = data.p06;
            unlockables.unlocks[6] = data.p07;
            unlockables.unlocks[7] = data.p08;
            unlockables.unlocks[8] = data.b01;
            unlockables.unlocks[9] = data.b02;
            unlockables.unlocks[10] = data.b03;
            unlockables.unlocks[11] = data.b04;
            unlockables.unlocks[12] = data.b05;
            unlockables.unlocks[13] = data.b06;
            unlockables.unlocks[14] = data.b07;
            unlockables.unlocks[15] = data.b08;
            unlockables.unlocks[16] = data.colorChange;

        }
        else if (!File.Exists(Application.persistentDataPath + "/player.json"))
        {
            Debug.Log("Could not find file, did not load.");
        }
    }

    public void Delete()
    {
        string filePath = Path.Combine(Application.persistentDataPath, "player.json");
        if (File.Exists(filePath))
        {
            File.Delete(filePath);
        }
    }

}
