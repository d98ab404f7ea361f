/*
 * Shows a five-row high score table. At start it copies the five PlayerHiScore places from the
 * scene's GameController and marks a place as real when its TotalScore is above zero. Every frame
 * it gives placeholder scores to the places that are not real. It then splits each of the five
 * scores into eight decimal digits and writes them into that row's ten Text slots, most
 * significant first, with the last two slots fixed at "0".
 */
using UnityEngine;
using UnityEngine.UI;

public class HiScoreManager : MonoBehaviour
{
    //obecje do ktorego hiscory sa zaaplikowane
    public PlayerHiScore firstPlace;
    public PlayerHiScore secondPlace;
    public PlayerHiScore thirdPlace;
    public PlayerHiScore fourthPlace;
    public PlayerHiScore fifthPlace;


    #region cyferki

    /// <summary>
    /// Digit values for row 1, refilled every frame by CheckScoreText. The number after the
    /// underscore is the row, from 1 for first place to 5 for fifth.
    /// </summary>
    public int one_1;
    public int tenth_1;
    public int hundredth_1;
    public int thousandth_1;
    public int tenthousandth_1;
    public int hundredthousandth_1;
    public int millionth_1;
    public int tenmillionth_1;
    public int hundredmillionth_1;
    public int billionth_1;

    public int one_2;
    public int tenth_2;
    public int hundredth_2;
    public int thousandth_2;
    public int tenthousandth_2;
    public int hundredthousandth_2;
    public int millionth_2;
    public int tenmillionth_2;
    public int hundredmillionth_2;
    public int billionth_2;

    public int one_3;
    public int tenth_3;
    public int hundredth_3;
    public int thousandth_3;
    public int tenthousandth_3;
    public int hundredthousandth_3;
    public int millionth_3;
    public int tenmillionth_3;
    public int hundredmillionth_3;
    public int billionth_3;

    public int one_4;
    public int tenth_4;
    public int hundredth_4;
    public int thousandth_4;
    public int tenthousandth_4;
    public int hundredthousandth_4;
    public int millionth_4;
    public int tenmillionth_4;
    public int hundredmillionth_4;
    public int billionth_4;

    public int one_5;
    public int tenth_5;
    public int hundredth_5;
    public int thousandth_5;
    public int tenthousandth_5;
    public int hundredthousandth_5;
    public int millionth_5;
    public int tenmillionth_5;
    public int hundredmillionth_5;
    public int billionth_5;

    #endregion

    /// <summary>
    ///inicjaly gracza 
    /// </summary>

    public int[,,] letterIndexes1 = new int[26,26,26] ;
    public int[,,] letterIndexes2 = new int[26, 26, 26];
    public int[,,] letterIndexes3 = new int[26, 26, 26];
    public int[,,] letterIndexes4 = new int[26, 26, 26];
    public int[,,] letterIndexes5 = new int[26, 26, 26];

    /// <summary>
    /// Score shown in each row, with index 0 as first place. SetupInitials fills it from
    /// TotalScore, and CheckScoreText puts that row's placeholder here whenever isUser for the row
    /// is false.
    /// </summary>
    public int[] highScores = new int[5];
    /// <summary>
    /// True when the place at the same index has a TotalScore above zero. It decides whether a row
    /// keeps its real score or gets a placeholder.
    /// </summary>
    public bool[] isUser = new bool[5];


    /// <summary>
    /// Ten digit slots per row, set in the inspector, with index 0 as the leftmost, most
    /// significant slot. Every slot must be assigned, because all ten are written each frame.
    /// </summary>
    public Text[] FirstPlaceTxt     = new Text[10];
    public Text[] SecondPlaceTxt    = new Text[10];
    public Text[] ThirdPlaceTxt     = new Text[10];
    public Text[] FourthPlaceTxt    = new Text[10];
    public Text[] FifthPlaceTxt     = new Text[10];

    /// <summary>
    /// SetupInitials runs here, before the first Update, so isUser and highScores already hold the
    /// real places when the table is first drawn.
    /// </summary>
    void Start()
    {
        SetupInitials();
    }
    /// <summary>
    /// The table is rebuilt each frame, so a change to highScores or isUser shows on the next
    /// frame.
    /// </summary>
    void Update()
    {
        CheckScoreText();
        CheckInitials();
    }
    /// <summary>
    /// Each region below handles one row the same way. The digit at power n of ten is (score %
    /// 10^(n+1)) / 10^n. The eight digits go into slots 0 to 7, from ten-millions down to ones, and
    /// slots 8 and 9 get a fixed "0".
    /// </summary>
    void CheckScoreText()
    {
        //dodaj fake hiscore skoro gracz  takis jeszcze nie zrobil 
        if (!isUser[0])
        {
            // Placeholders step down by 1000 per row, from 5000 for first place to 1000 for fifth.
            // They are rewritten every frame for any place without a real score.
            highScores[0] = 5000;
        }
        if (!isUser[1])
        {
            highScores[1] = 4000;
        }
        if (!isUser[2])
        {
            highScores[2] = 3000;

        }
        if (!isUser[3]) {
            highScores[3] = 2000;
        }
        if (!isUser[4])
        {
            highScores[4] = 1000;
        }


        #region  setTextFirstPlace
        // For the placeholder 5000, the ones, tens and hundreds digits are 0 and thousands is
        // (5000 % 10000) / 1000 = 5. Every higher digit is 0, so the row reads 00005000 followed
        // by the two fixed zeros.
        one_1 = highScores[0] % 10;
        tenth_1 = (highScores[0] % 100) / 10;
        hundredth_1 = (highScores[0] % 1000) / 100;
        thousandth_1 = (highScores[0] % 10000) / 1000;
        tenthousandth_1 = (highScores[0] % 100000) / 10000;
        hundredthousandth_1 = (highScores[0] % 1000000) / 100000;
        millionth_1 = (highScores[0] % 10000000) / 1000000;
        // The highest digit kept is the ten-millions place. For a score of 123456789, the %
        // 100000000 drops the leading 1 and the row shows 23456789 before the two zeros.
        tenmillionth_1 = (highScores[0] % 100000000) / 10000000;

        FirstPlaceTxt[0].text = tenmillionth_1.ToString();
        FirstPlaceTxt[1].text = millionth_1.ToString();
        FirstPlaceTxt[2].text = hundredthousandth_1.ToString();
        FirstPlaceTxt[3].text = tenthousandth_1.ToString();
        FirstPlaceTxt[4].text = thousandth_1.ToString();
        FirstPlaceTxt[5].text = hundredth_1.ToString();
        FirstPlaceTxt[6].text = tenth_1.ToString();
        FirstPlaceTxt[7].text = one_1.ToString();
        // Slots 8 and 9 never depend on the score, so every score is shown with two trailing
        // zeros, which displays one hundred times the stored value.
        FirstPlaceTxt[8].text = "0";
        FirstPlaceTxt[9].text = "0";
        #endregion
        #region SecondPlace
        // Same steps as the first row, reading highScores[1] into the _2 fields and
        // SecondPlaceTxt.
        one_2 = highScores[1] % 10;
        tenth_2 = (highScores[1] % 100) / 10;
        hundredth_2 = (highScores[1] % 1000) / 100;
        thousandth_2 = (highScores[1] % 10000) / 1000;
        tenthousandth_2 = (highScores[1] % 100000) / 10000;
        hundredthousandth_2 = (highScores[1] % 1000000) / 100000;
        millionth_2 = (highScores[1] % 10000000) / 1000000;
        tenmillionth_2 = (highScores[1] % 100000000) / 10000000;

        SecondPlaceTxt[0].text = tenmillionth_2.ToString();
        SecondPlaceTxt[1].text = millionth_2.ToString();
        SecondPlaceTxt[2].text = hundredthousandth_2.ToString();
        SecondPlaceTxt[3].text = tenthousandth_2.ToString();
        SecondPlaceTxt[4].text = thousandth_2.ToString();
        SecondPlaceTxt[5].text = hundredth_2.ToString();
        SecondPlaceTxt[6].text = tenth_2.ToString();
        SecondPlaceTxt[7].text = one_2.ToString();
        SecondPlaceTxt[8].text = "0";
        SecondPlaceTxt[9].text = "0";


        #endregion
        #region  setTextThirdPlace
        // Same steps for highScores[2], the _3 fields and ThirdPlaceTxt.
        one_3 = highScores[2] % 10;
        tenth_3 = (highScores[2] % 100) / 10;
        hundredth_3 = (highScores[2] % 1000) / 100;
        thousandth_3 = (highScores[2] % 10000) / 1000;
        tenthousandth_3 = (highScores[2] % 100000) / 10000;
        hundredthousandth_3 = (highScores[2] % 1000000) / 100000;
        millionth_3 = (highScores[2] % 10000000) / 1000000;
        tenmillionth_3 = (highScores[2] % 100000000) / 10000000;

        ThirdPlaceTxt[0].text = tenmillionth_3.ToString();
        ThirdPlaceTxt[1].text = millionth_3.ToString();
        ThirdPlaceTxt[2].text = hundredthousandth_3.ToString();
        ThirdPlaceTxt[3].text = tenthousandth_3.ToString();
        ThirdPlaceTxt[4].text = thousandth_3.ToString();
        ThirdPlaceTxt[5].text = hundredth_3.ToString();
        ThirdPlaceTxt[6].text = tenth_3.ToString();
        ThirdPlaceTxt[7].text = one_3.ToString();
        ThirdPlaceTxt[8].text = "0";
        ThirdPlaceTxt[9].text = "0";
        #endregion
        #region  setTextFourthPlace

        // Same steps for highScores[3], the _4 fields and FourthPlaceTxt.
        one_4 = highScores[3] % 10;
        tenth_4 = (highScores[3] % 100) / 10;
        hundredth_4 = (highScores[3] % 1000) / 100;
        thousandth_4 = (highScores[3] % 10000) / 1000;
        tenthousandth_4 = (highScores[3] % 100000) / 10000;
        hundredthousandth_4 = (highScores[3] % 1000000) / 100000;
        millionth_4 = (highScores[3] % 10000000) / 1000000;
        tenmillionth_4 = (highScores[3] % 100000000) / 10000000;

        FourthPlaceTxt[0].text = tenmillionth_4.ToString();
        FourthPlaceTxt[1].text = millionth_4.ToString();
        FourthPlaceTxt[2].text = hundredthousandth_4.ToString();
        FourthPlaceTxt[3].text = tenthousandth_4.ToString();
        FourthPlaceTxt[4].text = thousandth_4.ToString();
        FourthPlaceTxt[5].text = hundredth_4.ToString();
        FourthPlaceTxt[6].text = tenth_4.ToString();
        FourthPlaceTxt[7].text = one_4.ToString();
        FourthPlaceTxt[8].text = "0";
        FourthPlaceTxt[9].text = "0";
        #endregion
        #region setTextFifthPlace

        // Same steps for highScores[4], the _5 fields and FifthPlaceTxt.
        one_5 = highScores[4] % 10;
        tenth_5 = (highScores[4] % 100) / 10;
        hundredth_5 = (highScores[4] % 1000) / 100;
        thousandth_5 = (highScores[4] % 10000) / 1000;
        tenthousandth_5 = (highScores[4] % 100000) / 10000;
        hundredthousandth_5 = (highScores[4] % 1000000) / 100000;
        millionth_5 = (highScores[4] % 10000000) / 1000000;
        tenmillionth_5 = (highScores[4] % 100000000) / 10000000;

        FifthPlaceTxt[0].text = tenmillionth_5.ToString();
        FifthPlaceTxt[1].text = millionth_5.ToString();
        FifthPlaceTxt[2].text = hundredthousandth_5.ToString();
        FifthPlaceTxt[3].text = tenthousandth_5.ToString();
        FifthPlaceTxt[4].text = thousandth_5.ToString();
        FifthPlaceTxt[5].text = hundredth_5.ToString();
        FifthPlaceTxt[6].text = tenth_5.ToString();
        FifthPlaceTxt[7].text = one_5.ToString();
        FifthPlaceTxt[8].text = "0";
        FifthPlaceTxt[9].text = "0";

        #endregion
    }    
    void CheckInitials()
    {
        if (!isUser[0]) {
            
        }
        if (!isUser[1])
        {
           
        }
        if (!isUser[2])
        {
            
        }
        if (!isUser[3])
        {
            
        }
        if (!isUser[4])
        {
            
        }
    }
    /// <summary>
    /// Each call replaces all five entries of isUser and highScores. It needs a GameController in
    /// the scene with all five places set, because game and each place are used without a null
    /// check.
    /// </summary>
    public void SetupInitials()
    {
        // The table takes the session's places from GameController; a place with a score shows it
        // in place of the placeholder.
        GameController game = FindObjectOfType<GameController>();
        firstPlace = game.firstPlace;
        secondPlace = game.secondPlace;
        thirdPlace = game.thirdPlace;
        fourthPlace = game.fourthPlace;
        fifthPlace = game.fifthPlace;
        // The order of this array decides which index of isUser and highScores each place fills,
        // and so which row shows it.
        PlayerHiScore[] places = { firstPlace, secondPlace, thirdPlace, fourthPlace, fifthPlace };
        for (int i = 0; i < places.Length; i++)
        {
            // A TotalScore of zero or below counts as no entry. The score is still copied, but
            // CheckScoreText replaces it with the placeholder for that row.
            isUser[i] = places[i].TotalScore > 0;
            highScores[i] = places[i].TotalScore;
        }
    }
}
