using UnityEngine;
using Xunit;

public class EndTests : HostTest
{
    [Fact]
    public void AfterTheLastSpareTryTheHoldMessageShowsThenGameOverLoadsTheLoseScreen()
    {
        PlayerPrefsManager.SetDifficulty(3f);
        StartGame("click\nwait 0.1\ncontact ball \"Lose Collider\"\nwait 1.1");
        ScoreAnimator hud = Find<ScoreAnimator>();
        Assert.Equal(0, hud.lives);
        Assert.Equal("0", TextOf("tries"));
        Play("wait 2");
        Assert.Equal("hodl_appear", hud.eventAnim.state);
        Assert.False(Find<Paddle>().inControl);
        Play("wait 5");
        Assert.True(Find<Paddle>().inControl);
        Assert.False(Find<Ball>().hasStarted);
        Play("click\nwait 0.1\ncontact ball \"Lose Collider\"\nwait 1.1");
        Assert.Equal("gameover_scale", hud.eventAnim.state);
        Play("wait 2.5");
        Assert.Equal("03a Lose", Scene);
        Assert.Equal("1", TextOf("Floor_txt"));
    }

    [Fact]
    public void WithTriesLeftOneIsSpentAndThePaddleRebuilt()
    {
        PlayerPrefsManager.SetDifficulty(2f);
        StartGame("mouse 200\nclick\nwait 0.1\ncontact ball \"Lose Collider\"\nwait 1.1");
        Assert.Equal("2", TextOf("tries"));
        Paddle paddle = Find<Paddle>();
        Assert.False(paddle.inControl);
        Play("wait 2");
        Assert.Equal("p_rebuild", paddle.GetComponent<Animator>().state);
        Play("wait 1");
        Assert.True(paddle.inControl);
        Assert.Equal(paddle.transform.position.x, Find<Ball>().transform.position.x, 3);
        Assert.Null(Find<ScoreAnimator>().eventAnim.state);
    }

    [Fact]
    public void DifficultySetsTriesPaddleWidthBallSizeAndMouseRange()
    {
        float[] tries = { 5, 3, 1, 0 };
        float[] widths = { 0.7f, 0.5140102f, 0.5140102f, 0.2f };
        float[] balls = { 0.8f, 0.8f, 0.8f, 0.45f };
        float[] leftmost = { 1.41f, 1.2f, 1.2f, 0.6f };
        for (int difficulty = 1; difficulty <= 4; difficulty++)
        {
            PlayerPrefsManager.SetDifficulty(difficulty);
            StartGame("mouse 0\nwait 0.3");
            Assert.Equal(tries[difficulty - 1], Find<ScoreAnimator>().lives);
            Assert.Equal(widths[difficulty - 1], Find<Paddle>().transform.localScale.x);
            Assert.Equal(balls[difficulty - 1], Find<Ball>().transform.localScale.x);
            Assert.Equal(leftmost[difficulty - 1], Find<Paddle>().transform.position.x, 3);
        }
    }

    [Fact]
    public void KeyWWinsTheRun()
    {
        StartGame("mouse 100\nwait 0.1\nkey W\nwait 0.5");
        Assert.Equal("HUD_movement", GameObject.Find("HUD").GetComponent<Animator>().state);
        Assert.Equal("Moon_Ending", GameObject.Find("moon").GetComponent<Animator>().state);
        Assert.Null(GameObject.Find("ball"));
        Play("wait 1.2");
        Assert.Equal(6.75f, Find<Paddle>().transform.position.x, 2);
        Assert.Equal("game_won_appears", Find<ScoreAnimator>().eventAnim.state);
        Play("wait 3.5");
        Assert.Equal("03b Win", Scene);
    }

    [Fact]
    public void ClearingTheEighthFloorWins()
    {
        StartGame("click\nwait 0.1");
        for (int floor = 1; floor <= 8; floor++)
        {
            for (int i = 1; i <= Scenes.CoinsPerFloor[floor - 1]; i++)
            {
                string coin = "coin " + floor + "-" + i;
                while (GameObject.Find(coin))
                {
                    Play("contact ball \"" + coin + "\"\nwait 0.05");
                }
            }
        }
        Assert.Equal(9, Find<LevelManager>().level);
        Play("wait 1.1");
        Assert.Null(GameObject.Find("unbreakable coin"));
        Play("wait 1");
        Assert.Equal("HUD_movement", GameObject.Find("HUD").GetComponent<Animator>().state);
        Play("wait 5");
        Assert.Equal("03b Win", Scene);
        Assert.Equal(9, Find<GameController>().lastLevel);
    }
}
