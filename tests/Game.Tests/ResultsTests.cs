/*
 * Checks the results screens, the high-score table and the save file. A run ends either at the
 * lose collider or by loading the win scene with a score set by hand. Results are read back from
 * text fields, ResultsManager, GameController and the file at SavePath.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ResultsTests : HostTest
{
    [Fact]
    public void ResultsShowTheRunAndBackToStartSavesTheBalance()
    {
        PlayerPrefsManager.SetDifficulty(4f);
        Save(new PlayerData { totalMoney = 5, p02 = true });
        StartGame("click\nwait 0.1");
        Get<Coin>("coin 1-2").itemChance = 8;
        // Itemchance 8 drops a gold coin. Picking it up moves money from the saved 5 to 15, and
        // the x2 bonus triples the run's digit 2 into a total digit of 6.
        Play("contact ball \"coin 1-2\"\nwait 0.1\ncontact paddle \"gold_Coin(Clone)\"\ncontact ball \"Lose Collider\"\nwait 4");
        Assert.Equal("03a Lose", Scene);
        Assert.Equal("1", TextOf("Floor_txt"));
        Assert.Equal("x2", TextOf("Bonus_txt"));
        Assert.Equal("2", TextOf("Hundreth"));
        Assert.Equal("6", TextOf("T_Hundreth"));
        Assert.Equal("1", TextOf("Money_Ten"));
        Assert.Equal("1", TextOf("T_Money_Ten"));
        Assert.Equal("5", TextOf("T_Money_One"));
        Play("press ResultsManager.BackToStart\nwait 0.1");
        Assert.Equal("01a Start", Scene);
        PlayerData saved = JsonUtility.FromJson<PlayerData>(File.ReadAllText(SavePath));
        Assert.Equal(15, saved.totalMoney);
        Assert.True(saved.p02);
        Start("wait 0.1");
        Assert.Equal(15, Find<GameController>().totalBalance);
    }

    [Fact]
    public void TheBonusFollowsTheDifficulty()
    {
        string[] labels = { "x0", "x0.5", "x1", "x2" };
        // Each total is the score plus the score times the multiplier, rounded down. At difficulty
        // 2, 1001 + 500.5 = 1501.5, which gives 1501.
        int[] totals = { 1001, 1501, 2002, 3003 };
        for (int difficulty = 1; difficulty <= 4; difficulty++)
        {
            PlayerPrefsManager.SetDifficulty(difficulty);
            Start("wait 4.7");
            Find<GameController>().score = 1001;
            Play("press LevelManager.Loadlevel 03b Win\nwait 0.1");
            Assert.Equal(labels[difficulty - 1], TextOf("Bonus_txt"));
            Assert.Equal(totals[difficulty - 1], Find<ResultsManager>().totalScore);
        }
    }

    [Fact]
    public void TheTableShowsTheRunsTotalAmongThePlaceholders()
    {
        PlayerPrefsManager.SetDifficulty(1f);
        Start("wait 4.7");
        Find<GameController>().score = 1234;
        Play("press LevelManager.Loadlevel 03b Win\nwait 0.1\npress ResultsManager.BackToStart\nwait 0.1");
        Assert.Equal("01a Start", Scene);
        string first = "";
        string second = "";
        for (int i = 0; i < 10; i++)
        {
            first += TextOf("FirstPlaceTxt" + i);
            second += TextOf("SecondPlaceTxt" + i);
        }
        // At difficulty 1 the bonus is x0, so the first row holds the plain score of 1234 and the
        // second row keeps its placeholder.
        Assert.Equal("0000123400", first);
        Assert.Equal("0000400000", second);
    }

    [Fact]
    public void ANewTotalTakesThePlaceItBeatsAndTheLowerOnesMoveDown()
    {
        Start("wait 4.7");
        GameController game = Find<GameController>();
        // The entries go in as 300, then 500 above it, 400 between them, and the second 400 below
        // the first 400. After 100, the values 50 and 0 beat nothing and drop out.
        foreach (int total in new[] { 300, 500, 400, 400, 100, 50, 0 })
        {
            game.AddHiScore(total);
        }
        Assert.Equal(500, game.firstPlace.TotalScore);
        Assert.Equal(400, game.secondPlace.TotalScore);
        Assert.Equal(400, game.thirdPlace.TotalScore);
        Assert.Equal(300, game.fourthPlace.TotalScore);
        Assert.Equal(100, game.fifthPlace.TotalScore);
        Play("press LevelManager.Loadlevel 01b Options\nwait 0.1\npress OptionsController.SaveAndExit\nwait 0.1");
        Assert.Equal(new[] { 500, 400, 400, 300, 100 }, Find<HiScoreManager>().highScores);
    }

    [Fact]
    public void DeleteRemovesTheSaveThatSaveWrites()
    {
        Save(new PlayerData { totalMoney = 50 });
        Start("wait 4.7\npress GameController.Delete");
        // Delete removes the file, so the next start finds no save and the balance is 0.
        Assert.False(File.Exists(SavePath));
        Start("wait 0.1");
        Assert.Equal(0, Find<GameController>().totalBalance);
    }
}
