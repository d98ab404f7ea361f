/*
 * Runs the options screen. Start loads the saved volume and difficulty into the sliders, plus the
 * RGB values when colour change mode is on, and copies which paddle and ball skins are unlocked.
 * Update mirrors the sliders and control type into labels, steps past locked skins, previews the
 * chosen skin and colour, and sends the volume to the music player. The arrow methods change
 * indexes held by GamePadManager and GameController. SaveAndExit stores everything through
 * PlayerPrefsManager and then loads the start scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class OptionsController : MonoBehaviour {

    public Slider volumeSlider;
    public Slider difficultySlider;
    public Slider controlSlider;
    public Slider redSlider;
    public Slider greenSlider;
    public Slider blueSlider;


    float percentage;
    float red;
    float green;
    float blue;  
    /// <summary>
    /// Highest allowed control type: 1 without a gamepad and 2 with one. It is used only to grey
    /// out the right control arrow.
    /// </summary>
    int maxValue;

    public int index;
    /// <summary>
    /// Direction of a walk over locked skins. The skin arrow methods set it and Update reads it to
    /// keep stepping; the paddle and ball walks share these two flags.
    /// </summary>
    public bool right;
    public bool left;

    public Text percentText;
    public Text difficultyLevel;
    public Text controlText;
    public Text ControlLeft;
    public Text ControlRight;    
    public Text colorText;
    public Text Red;
    public Text Green;
    public Text Blue;
    public Text DefaultColor;

    public GameObject _paddle;
    public GameObject _ball;

    public Image colorPanel;

    Color selectedColor;
    Color customColor;

    


    public LevelManager levelManager;
    MusicPlayer musicManager;
    GamePadManager gamePad;
    GameController game;
    UnlockablesScript unlockables;
    /// <summary>
    /// - private variables
    /// </summary>

    bool[] p_unlocked = new bool[8];
    /// <summary>
    /// Unlock state per skin index, with index 0 always unlocked. In Start, paddles read unlocks[1]
    /// to [7] and balls read unlocks[9] to [15].
    /// </summary>
    bool[] b_unlocked = new bool[8];

    Color inactive = Color.gray;
    Color active = Color.white;

    /// <summary>
    /// Stored as a Color, so each channel is a value from 0 to 1, roughly 0.196, 0.918 and 0.196.
    /// These are the values the sliders receive as defaults.
    /// </summary>
    Color defaultColor = new Color32(50, 234, 50, 255);

    /// <summary>
    /// - - other  variables
    /// </summary>

    // skiny
    public Sprite[] paddles = new Sprite[8];
    /// <summary>
    /// Indexed by GameController's selectedPaddle and selectedBall, so each array needs eight
    /// sprites.
    /// </summary>
    public Sprite[] balls = new Sprite[8];

	// Use this for initialization
	void Start () {
        // UnlockablesScript, GamePadManager and GameController must exist in the scene, because
        // they are used without a null check. Update allows a missing MusicPlayer.
        levelManager = FindObjectOfType<LevelManager>();
        musicManager = FindObjectOfType<MusicPlayer>();
        gamePad = FindObjectOfType<GamePadManager>();
        unlockables = FindObjectOfType<UnlockablesScript>();
        game = FindObjectOfType<GameController>();

        volumeSlider.value = PlayerPrefsManager.GetMasterVolume();
        difficultySlider.value = PlayerPrefsManager.GetDifficulty();

        // Saved channel values go into the sliders only in colour change mode. Otherwise the
        // preview starts at defaultColor and the sliders keep their scene values.
        if (unlockables.colorChangeMode == true)
        {
            red = PlayerPrefsManager.GetRedSetting();
            redSlider.value = red;
            green = PlayerPrefsManager.GetGreenSetting();
            greenSlider.value = green;
            blue = PlayerPrefsManager.GetBlueSetting();
            blueSlider.value = blue;

            selectedColor.r = red;
            selectedColor.g = green;
            selectedColor.b = blue;
            selectedColor.a = 1f;
        }
        else if(unlockables.colorChangeMode == false)
        {
            selectedColor = defaultColor;
        }

       





        // The unlock flags are copied only here, so any unlock gained while this screen is open
        // does not show until the next Start.
        p_unlocked[0] = true;
        p_unlocked[1] = unlockables.unlocks[1];
        p_unlocked[2] = unlockables.unlocks[2];
        p_unlocked[3] = unlockables.unlocks[3];
        p_unlocked[4] = unlockables.unlocks[4];
        p_unlocked[5] = unlockables.unlocks[5];
        p_unlocked[6] = unlockables.unlocks[6];
        p_unlocked[7] = unlockables.unlocks[7];

        b_unlocked[0] = true;
        b_unlocked[1] = unlockables.unlocks[9];
        b_unlocked[2] = unlockables.unlocks[10];
        b_unlocked[3] = unlockables.unlocks[11];
        b_unlocked[4] = unlockables.unlocks[12];
        b_unlocked[5] = unlockables.unlocks[13];
        b_unlocked[6] = unlockables.unlocks[14];
        b_unlocked[7] = unlockables.unlocks[15];

        
    }
	
	// Update is called once per frame
	void Update () {

        if (gamePad.noGamepad)
        {
            maxValue = 1;
        }
        else
        {
            maxValue = 2;
        }


        // The arrows turn grey at the ends of the range: left at type 0 and right at maxValue.
        if (gamePad.controlType == 0)
        {
            ControlLeft.color = inactive;
        }
        else if(gamePad.controlType > 0)
        {
            ControlLeft.color = active;
        }

        if (gamePad.controlType == maxValue)
        {
            ControlRight.color = inactive;
        }
        else if (gamePad.controlType < maxValue)
        {
            ControlRight.color = active;
        }



        //ustawienia ogolne 
        percentage = Mathf.RoundToInt(volumeSlider.value * 100);
        // A slider value of 0.6 shows as 60%.
        percentText.text = percentage.ToString() + "%";

        CheckDifficulty();
        CheckControlType();
        CheckPaddleSelection();
        CheckBallSelection();
        CheckColorSelection();

        // While the selected paddle is locked and a walk direction is set, one step is taken per
        // frame, wrapping 7 to 0 and 0 to 7. The walk ends on the first unlocked paddle, since
        // this check then fails. For example, with paddles 2 and 3 locked and 1 selected, the
        // right arrow moves to 2, the next frame to 3 and the frame after to 4, where it stops.
        if (p_unlocked[game.selectedPaddle] == false)    
        {
            if (right == true)
            {
                if (game.selectedPaddle < 7)
                {
                    game.selectedPaddle++;
                }
                else if (game.selectedPaddle == 7)
                {
                    // Wrapping to 0 ends the walk, because paddle 0 is always unlocked and
                    // ResetBools then clears both flags.
                    game.selectedPaddle = 0;
                    ResetBools();
                }
                else if (p_unlocked[game.selectedPaddle] == true)
                {
                    ResetBools();
                }
            }
            else if (left == true)
            {
                if (game.selectedPaddle > 0)
                {
                    game.selectedPaddle--;
                }
                else if (game.selectedPaddle == 0)
                {
                    game.selectedPaddle = 7;
                    ResetBools();
                }
                else if (p_unlocked[game.selectedPaddle] == true)
                {
                    ResetBools();
                }
            }
        }

        // The same per-frame walk for balls, using the shared flags. The wrap steps here do not
        // call ResetBools.
        if (b_unlocked[game.selectedBall] == false)
        {
            if (right == true)
            {
                if (game.selectedBall < 7)
                {
                    game.selectedBall++;
                }
                else if (game.selectedBall == 7)
                {
                    game.selectedBall = 0;
                }
                else if (b_unlocked[game.selectedBall] == true)
                {
                    ResetBools();
                }
            }
            else if (left == true)
            {
                if (game.selectedBall > 0)
                {
                    game.selectedBall--;
                }
                else if (game.selectedBall == 0)
                {
                    game.selectedBall = 7;
                }
                else if (b_unlocked[game.selectedBall] == true)
                {
                    ResetBools();
                }
            }
        }

        // When no MusicPlayer exists, only the volume push is skipped; every other per-frame
        // update has already run.
        if (musicManager == null)
        {
            return;
        }

        musicManager.ChangeVolume(volumeSlider.value);
	}

    /// <summary>
    /// Colour mode decides each frame whether the sliders are live. In colour mode, slider values
    /// from 0 to 1 are shown as 0 to 255 (0.2 shows as 51) and copied into the preview with full
    /// alpha.
    /// </summary>
    void CheckColorSelection()
    {      
        
        if (unlockables.colorChangeMode == true)
        {
            redSlider.enabled = redSlider.enabled;
            greenSlider.enabled = greenSlider.enabled;
            blueSlider.enabled = blueSlider.enabled;

            // isActiveAndEnabled is true whenever Update runs, so these lines enable the sliders
            // and the negated lines further down disable them.
            redSlider.enabled = isActiveAndEnabled;
            greenSlider.enabled = isActiveAndEnabled;
            blueSlider.enabled = isActiveAndEnabled;

            red = redSlider.value;
            green = greenSlider.value;
            blue = blueSlider.value;

            Red.text = Mathf.RoundToInt(red * 255f).ToString();
            Green.text = Mathf.RoundToInt(green * 255f).ToString();
            Blue.text = Mathf.RoundToInt(blue * 255f).ToString();

            selectedColor.r = red;
            selectedColor.g = green;
            selectedColor.b = blue;
            selectedColor.a = 1f;
            
            colorPanel.color = selectedColor;
        }
        else if (unlockables.colorChangeMode == false)
        {
            redSlider.enabled = !redSlider.enabled;
            greenSlider.enabled = !greenSlider.enabled;
            blueSlider.enabled = !blueSlider.enabled;

            redSlider.enabled = !isActiveAndEnabled;
            greenSlider.enabled = !isActiveAndEnabled;
            blueSlider.enabled = !isActiveAndEnabled;

            // Greys only the first Image found under the red slider.
            redSlider.gameObject.GetComponentInChildren<Image>().color = Color.gray;

            Red.text = "";
            Green.text = "";
            Blue.text = "";

            // Outside colour mode, the preview is reset to defaultColor each frame, whatever the
            // sliders hold.
            selectedColor = defaultColor;
            colorPanel.color = selectedColor;
        }      
        
    }

    void CheckDifficulty()
    {
        // The exact comparisons expect whole-number slider steps. Any other value leaves the label
        // as it was.
        if (difficultySlider.value == 1f)
        {
            difficultyLevel.color = Color.white;
            difficultyLevel.text = "Easy";
        }
        else if (difficultySlider.value == 2f)
        {
            difficultyLevel.color = Color.white;
            difficultyLevel.text = "Normal";
        }
        else if (difficultySlider.value == 3f)
        {
            difficultyLevel.color = Color.white;
            difficultyLevel.text = "Hard";
        }
        else if (difficultySlider.value == 4f)
        {
            difficultyLevel.color = Color.red;
            difficultyLevel.text = "Masochist";
        }
    }

    void CheckControlType()
    {
        // A control type outside 0 to 2 leaves the label unchanged.
        if (gamePad.controlType == 0)
        {               
                controlText.text = "Mouse";            
        }
        else if (gamePad.controlType == 1)
        {           
                controlText.text = "Keyboard";            
        }
        else if (gamePad.controlType == 2)
        {           
                controlText.text = "GamePad";            
        }
    }

    /// <summary>
    /// The preview changes only for unlocked skins, so during a walk it keeps showing the last
    /// unlocked one.
    /// </summary>
    void CheckPaddleSelection()
    {
        if (p_unlocked[game.selectedPaddle] == true)
        {            
            _paddle.GetComponent<Image>().sprite = paddles[game.selectedPaddle];
        }
    }

    void CheckBallSelection()
    {
        if (b_unlocked[game.selectedBall] == true)
        {
           _ball.GetComponent<Image>().sprite = balls[game.selectedBall];
        }
    }

    /// <summary>
    /// Stops at 0 and does not wrap around.
    /// </summary>
    public void ControlLeftArrow()
    {
        if (gamePad.controlType > 0)
        {
            gamePad.controlType--;
        }

        
    }

    /// <summary>
    /// The upper limit follows noGamepad: 2 with a gamepad and 1 without, matching maxValue in
    /// Update.
    /// </summary>
    public void ControlRightArrow()
    {

        if (gamePad.noGamepad == false && gamePad.controlType < 2)
        {

            gamePad.controlType += 1;

        }
        else if (gamePad.noGamepad == true && gamePad.controlType < 1)
        {
            gamePad.controlType += 1;
            
        }
        

    }

    /// <summary>
    /// Setting left before stepping lets Update keep walking over locked skins; ResetBools stops it
    /// once an unlocked one is found. Each arrow first clears the direction that an earlier walk
    /// left set, so that it cannot turn this walk around.
    /// </summary>
    public void PaddleLeftArrow()
    {
        ResetBools();
        if (game.selectedPaddle > 0)
        {
            left = true;
            game.selectedPaddle--;
            if (p_unlocked[game.selectedPaddle] == true)
            {
                ResetBools();                  
            }
        }
        else if (game.selectedPaddle == 0)
        {
            left = true;
            game.selectedPaddle = 7;
            if (p_unlocked[game.selectedPaddle] == true)
            {
                ResetBools();
            }
        }
    }

    public void PaddleRightArrow()
    {
        ResetBools();
        if (game.selectedPaddle < 7)
        {
            right = true;
            game.selectedPaddle++;
            if (p_unlocked[game.selectedPaddle] == true)
            {
                ResetBools();                  
            }
        }
        else if (game.selectedPaddle == 7)
        {
            right = true;
            game.selectedPaddle = 0;
            if (p_unlocked[game.selectedPaddle] == true)
            {
                ResetBools();                 
            }
        }
    }

    /// <summary>
    /// Works like PaddleLeftArrow but for balls. Landing on a locked ball leaves left set, so
    /// Update continues the walk.
    /// </summary>
    public void BallLeftArrow()
    {
        ResetBools();
        if (game.selectedBall > 0)
        {
            left = true;
            game.selectedBall--;
            if (b_unlocked[game.selectedBall] == true)
            {
                ResetBools();                
            }
        }
        else if (game.selectedBall == 0)
        {
            left = true;
            game.selectedBall = 7;
            if (b_unlocked[game.selectedBall] == true)
            {
                ResetBools();                
            }
        }
    }

    public void BallRightArrow()
    {
        ResetBools();
        if (game.selectedBall < 7)
        {
            right = true;
            game.selectedBall++;
            if (b_unlocked[game.selectedBall] == true)
            {
                ResetBools();
            }
        }
        else if (game.selectedBall == 7)
        {
            right = true;
            game.selectedBall = 0;
            if (b_unlocked[game.selectedBall] == true)
            {
                ResetBools();
            }
        }
    }

    /// <summary>
    /// Clears both flags if either the current paddle or the current ball is unlocked. The arrow
    /// methods call it after a step only when they land on an unlocked entry.
    /// </summary>
    void ResetBools()
    {
        if (p_unlocked[game.selectedPaddle] == true)
        {
            right = false;
            left = false;
        }
        if (b_unlocked[game.selectedBall] == true)
        {
            right = false;
            left = false;
        }

    }
    /// <summary>
    /// Acts only in colour change mode; CheckColorSelection picks up the new slider values on the
    /// next frame.
    /// </summary>
    public void ResetColor()
    {
        if (unlockables.colorChangeMode == true)
        {
            redSlider.value = defaultColor.r;
            greenSlider.value = defaultColor.g;
            blueSlider.value = defaultColor.b;
        }
       
    }
  

    // zapisuje ustawienia i paka do menu     
    public void SaveAndExit()
    {
        // The colour sliders are stored even outside colour mode, where they are disabled.
        PlayerPrefsManager.SetMasterVolume(volumeSlider.value);
        PlayerPrefsManager.SetDifficulty(difficultySlider.value);
        PlayerPrefsManager.SetControlType(gamePad.controlType);
        PlayerPrefsManager.SetColorRed(redSlider.value);
        PlayerPrefsManager.SetColorGreen(greenSlider.value);
        PlayerPrefsManager.SetColorBlue(blueSlider.value);

        PlayerPrefsManager.SetPaddle(game.selectedPaddle);
        PlayerPrefsManager.SetBall(game.selectedBall);
        
        PlayerPrefsManager.SetControlType(gamePad.controlType);

        // The preview colour goes straight to GameController, and it is defaultColor when colour
        // mode is off.
        game.selectedColor = selectedColor;

        // Moves to the scene named "01a Start" once every setting is stored.
        levelManager.Loadlevel("01a Start");
    }

    /// <summary>
    /// Resets only the sliders. Nothing is stored until SaveAndExit, and the labels and preview
    /// follow on the next frame.
    /// </summary>
    public void SetDefaults()
    {
        volumeSlider.value = 0.6f;
        difficultySlider.value = 2f;
        redSlider.value = defaultColor.r;
        greenSlider.value = defaultColor.g;
        blueSlider.value = defaultColor.b;        
    }	
}
