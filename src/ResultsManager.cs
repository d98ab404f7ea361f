/*
 * Fills the results screen. On Start it adds this run's money to the saved balance, computes the
 * final score with the difficulty bonus and records that score as a high score. Every frame it
 * then splits the run's score, the final score, the run's money and the new balance into decimal
 * digits and writes each digit to its own Text, along with the floor reached and the bonus label.
 * The two exits save through GameController and then load the start or credits scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultsManager : MonoBehaviour
{
    public Text Floor_txt;
    public Text Bonus_txt;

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

    public Text T_One;
    public Text T_Tenth;
    public Text T_Hundreth;
    public Text T_Thousanth;
    public Text T_TenThousanth;
    public Text T_HundredThousanth;
    public Text T_Millionth;
    public Text T_TenMillionth;
    public Text T_HundredMillionth;
    public Text T_Billionth;

    public Text Money_Hundred;
    public Text Money_Ten;
    public Text Money_One;

    public Text T_Money_Hundred;
    public Text T_Money_Ten;
    public Text T_Money_One;

    public int one;
    public int ten;
    public int hundred;
    public int thousand;
    public int tenthousand;
    public int hundredthousand;
    public int million;
    public int tenmillion;

    public int t_one;
    public int t_ten;
    public int t_hundred;
    public int t_thousand;
    public int t_tenthousand;
    public int t_hundredthousand;
    public int t_million;
    public int t_tenmillion;

    public int totalScore;
    public int one_m;
    public int ten_m;
    public int hundred_m;

    public int t_one_m;
    public int t_ten_m;
    public int t_hundred_m;

    public int balance;
    public int bonustoCalc;
    public int total;
    public float bonus;

    private GameController game;
    private LevelManager levelManager;


    private void Start()
    {
        // game must be found before both calculations, and Update depends on the totalScore and
        // balance they set.
        game = FindObjectOfType<GameController>();
        levelManager = FindObjectOfType<LevelManager>();
        CalculateMoney();
        CalculateTotalScore();
    }

    private void Update()
    {
        UpdateScore();
    }

    private void UpdateScore()
    {
        // Digit k is (n % 10^(k+1)) / 10^k. For a score of 123456, one is 6, ten is 5, hundred is
        // 4 and tenmillion is 0. Only eight digits are taken, so the top two labels are fixed at
        // "0" and any higher digits are dropped.
        one = game.score % 10;
        ten = (game.score % 100) / 10;
        hundred = (game.score % 1000) / 100;
        thousand = (game.score % 10000) / 1000;
        tenthousand = (game.score % 100000) / 10000;
        hundredthousand = (game.score % 1000000) / 100000;
        million = (game.score % 10000000) / 1000000;
        tenmillion = (game.score % 100000000) / 10000000;

        t_one = totalScore % 10;
        t_ten = (totalScore % 100) / 10;
        t_hundred = (totalScore % 1000) / 100;
        t_thousand = (totalScore % 10000) / 1000;
        t_tenthousand = (totalScore % 100000) / 10000;
        t_hundredthousand = (totalScore % 1000000) / 100000;
        t_million = (totalScore % 10000000) / 1000000;
        t_tenmillion = (totalScore % 100000000) / 10000000;

        // Money shows three digits, so 1234 displays as 2, 3 and 4.
        hundred_m = (game.money % 1000) / 100;
        ten_m = (game.money % 100) / 10;
        one_m = (game.money % 10);

        t_hundred_m = (balance % 1000) / 100;
        t_ten_m = (balance % 100) / 10;
        t_one_m = (balance % 10);

        One.text = one.ToString();
        Tenth.text = ten.ToString();
        Hundreth.text = hundred.ToString();
        Thousanth.text = thousand.ToString();
        TenThousanth.text = tenthousand.ToString();
        HundredThousanth.text = hundredthousand.ToString();
        Millionth.text = million.ToString();
        TenMillionth.text = tenmillion.ToString();
        HundredMillionth.text = "0";
        Billionth.text = "0";

        T_One.text = t_one.ToString();
        T_Tenth.text = t_ten.ToString();
        T_Hundreth.text = t_hundred.ToString();
        T_Thousanth.text = t_thousand.ToString();
        T_TenThousanth.text = t_tenthousand.ToString();
        T_HundredThousanth.text = t_hundredthousand.ToString();
        T_Millionth.text = t_million.ToString();
        T_TenMillionth.text = t_tenmillion.ToString();
        T_HundredMillionth.text = "0";
        T_Billionth.text = "0";

        Floor_txt.text = game.lastLevel.ToString();
        // The label matches the multiplier that CalculateTotalScore applies for the same setting.
        if (game.difficultySetting == 1)
        {
            Bonus_txt.text = "x0";
        }
        else if (game.difficultySetting == 2)
        {
            Bonus_txt.text = "x0.5";
        }
        else if (game.difficultySetting == 3)
        {
            Bonus_txt.text = "x1";
        }
        else if(game.difficultySetting == 4)
        {
            Bonus_txt.text = "x2";
        }

        Money_One.text = one_m.ToString();
        Money_Ten.text = ten_m.ToString();
        Money_Hundred.text = hundred_m.ToString();

        T_Money_One.text = t_one_m.ToString();
        T_Money_Ten.text = t_ten_m.ToString();
        T_Money_Hundred.text = t_hundred_m.ToString();
    }

    private void CalculateTotalScore()
    {
        if (game.difficultySetting == 1)
        {
            bonus = 0;
        }
        else if (game.difficultySetting == 2)
        {
            bonus = .5f;
        }
        else if (game.difficultySetting == 3)
        {
            bonus = 1f;
        }
        else if(game.difficultySetting == 4)
        {
            bonus = 2;
        }
        // The bonus is truncated to int: a score of 1001 on setting 2 gives 500 extra, for a total
        // of 1501. For a setting outside 1 to 4, bonus keeps its current value.
        bonustoCalc = (int)(game.score * bonus);
        total = game.score + bonustoCalc;
        totalScore = total;
        // The total after the bonus takes its place among the session's high scores.
        game.AddHiScore(totalScore);
    }

    private void CalculateMoney()
    {
        // balance is read from totalBalance before AddToBalance is called, so it is the stored
        // total plus this run's money.
        balance = game.totalBalance + game.money;
        game.AddToBalance(game.money);
    }

    public void BackToStart()
    {
        // Both exits save first, after Start has already updated the balance and high scores.
        game.Save();
        levelManager.Loadlevel("01a Start");
    }

    public void GoToCredits()
    {
        game.Save();
        levelManager.Loadlevel("04 Credits");
    }
}
