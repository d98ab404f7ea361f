/*
 * Runs the in-level HUD. It resets GameController's score and money on Start, adds to them through
 * AddScore and AddMoney, and redraws the digit Texts after each change. It also keeps the life
 * count that Paddle spends, shows it every frame, and tints the HUD text when color-change mode is
 * on. Finally, it starts the game-over and game-won sequences, storing the level reached before
 * loading the lose scene or moving the paddle and ball into their ending states.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreAnimator : MonoBehaviour 
{
    public GameObject textParent;
    public GameObject currencySign;
    public Text One;
    public Text Tenth;
    public Text Hundreth;
    public Text Thousanth;
    public Text TenThousanth;
    public Text HundredThousanth;
    public Text Millionth;
    public Text TenMillionth;
    public Text HundredMillionth;
    public Text Billionth;

    public Text Money_Hundred;
    public Text Money_Ten;
    public Text Money_One;
    public Text tries;

    public int one;
    public int ten;
    public int hundred;
    public int thousand;
    public int tenthousand;
    public int hundredthousand;
    public int million;
    public int tenmillion;

    public int one_m;
    public int ten_m;
    public int hundred_m;

    public int lives;
    public bool hasBeenSet;

    public Animator eventAnim;
    public GameObject headsUpDisplay;
    public GameObject moon;

    private GameController game;
    private LevelManager levelManager;

    private void Awake()
    {

    }

    private void Start()
    {
        game = FindObjectOfType<GameController>();
        levelManager = FindObjectOfType<LevelManager>();
        // For the first 0.2 s, Update keeps recopying startingTries into lives; MarkLivesSet then
        // sets hasBeenSet and the copying stops.
        lives = game.startingTries;
        game.money = 0;
        game.score = 0;
        UpdateScore();
        Invoke("MarkLivesSet", .2f);


        Debug.Log("Lives at start: " + lives + "- starting lives should be: " + game.startingTries);
    }

    private void Update()
    {
        CheckTextColor();
        UpdateLives();

        if(hasBeenSet == false)
        {
            lives = game.startingTries;
        }
    }

    void CheckTextColor()
    {
        // Looks up UnlockablesScript every frame. When its colorChangeMode is on, the currency
        // sign and every Text under textParent take game.selectedColor.
        UnlockablesScript unlocks = FindObjectOfType<UnlockablesScript>();

        if(unlocks.colorChangeMode)
        {
            currencySign.GetComponent<Image>().color = game.selectedColor;
            Text[] alltexts = textParent.GetComponentsInChildren<Text>();
            foreach (Text t in alltexts)
            {
                t.color = game.selectedColor;
            }
        }

    }

    public void AddScore(int newScoreValue)
    {
        game.score += newScoreValue;
        UpdateScore();
    }

    public void AddMoney(int newMoneyValue)
    {
        game.money += newMoneyValue;
        UpdateScore();
    }

    private void UpdateScore()
    {
        // Digit k is (n % 10^(k+1)) / 10^k: eight digits are taken for the score and three for the
        // money.
        one = game.score % 10;
        ten = (game.score % 100) / 10;
        hundred = (game.score % 1000) / 100;
        thousand = (game.score % 10000) / 1000;
        tenthousand = (game.score % 100000) / 10000;
        hundredthousand = (game.score % 1000000) / 100000;
        million = (game.score % 10000000) / 1000000;
        tenmillion = (game.score % 100000000) / 10000000;

        hundred_m = (game.money % 1000) / 100;
        ten_m = (game.money % 100) / 10;
        one_m = (game.money % 10);

        // Labels are filled most significant first: One gets the ten-millions digit and
        // TenMillionth the ones digit, so a score of 1234 reads 00001234 from One to TenMillionth.
        One.text = tenmillion.ToString();
        Tenth.text = million.ToString();
        Hundreth.text = hundredthousand.ToString();
        Thousanth.text = tenthousand.ToString();
        TenThousanth.text = thousand.ToString();
        HundredThousanth.text = hundred.ToString();
        Millionth.text = ten.ToString();
        TenMillionth.text = one.ToString();
        HundredMillionth.text = "0";
        Billionth.text = "0";

        Money_One.text = one_m.ToString();
        Money_Ten.text = ten_m.ToString();
        Money_Hundred.text = hundred_m.ToString();
    }

    public void UpdateLives()
    {
        tries.text = lives.ToString();
    }

    private void MarkLivesSet()
    {
        hasBeenSet = true;
    }

    public void Hodl()
    {
        eventAnim.Play("hodl_appear");
    }

    public void GameEnded()
    {
        eventAnim.Play("gameover_scale");
        // GameOver runs 2.5 s later and stores the current level in game.lastLevel, which the
        // results screen shows as the floor reached.
        Invoke("GameOver", 2.5f);
    }

    public void GameOver()
    {
        game.lastLevel = levelManager.level;
        levelManager.Loadlevel("03a Lose");
    }

    public void GameWon()
    {
        game.lastLevel = levelManager.level;
        // The paddle eases to the center and plays its win animation, and the ball's object is
        // deactivated so it leaves play.
        headsUpDisplay.GetComponent<Animator>().Play("HUD_movement");
        moon.GetComponent<Animator>().Play("Moon_Ending");
        Paddle paddle = FindObjectOfType<Paddle>();
        paddle.moveToCenter = true;
        paddle.PaddleEnding();
        Ball ball = FindObjectOfType<Ball>();
        ball.gameObject.SetActive(false);
    }
}
