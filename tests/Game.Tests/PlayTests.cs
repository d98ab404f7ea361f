/*
 * Plays the main game scene through scripted input and contact events, then checks the ball,
 * paddle, coins, drops, the power, the elevator between floors and colour mode. StartGame opens a
 * run in the game scene. A line "contact a b" delivers a collision between two named objects, so
 * each hit is set up directly. State is read back through Find and Get after each step.
 */
using UnityEngine;
using Xunit;

public class PlayTests : HostTest
{
    [Fact]
    public void TheBallLaunchesFromThePaddleAndACoinBreaksAfterItsHits()
    {
        StartGame("mouse 400\nwait 0.1");
        Ball ball = Find<Ball>();
        // Before launch the ball rides with the paddle, so both sit at the x that mouse 400 gives.
        Assert.Equal(6.67f, Find<Paddle>().transform.position.x, 2);
        Assert.Equal(6.67f, ball.transform.position.x, 2);
        Play("click\nwait 0.1");
        Assert.True(ball.hasStarted);
        GameObject coin = GameObject.Find("coin 1-1");
        Play("contact ball \"coin 1-1\"\nwait 0.1");
        // Coin 1-1 takes two hits. The first swaps in a new sprite; the second destroys the coin,
        // spawns two fragments and dust, and adds 200 to the score.
        Assert.Equal("coin 1-1 1", coin.GetComponent<SpriteRenderer>().sprite.name);
        Play("contact ball \"coin 1-1\"\nwait 0.1");
        // Unity's bool conversion is false for a destroyed object, which is how the removal is
        // checked.
        Assert.False(coin);
        Assert.NotNull(GameObject.Find("left fragment(Clone)"));
        Assert.NotNull(GameObject.Find("right fragment(Clone)"));
        Assert.NotNull(GameObject.Find("Dust(Clone)"));
        Assert.Equal(200, Find<GameController>().score);
        Assert.Equal("2", TextOf("HundredThousanth"));

        // Only the coin inside the camera's area is marked visible.
        Play("contact \"Camera Area\" \"coin 1-2\"\nwait 0.05");
        Assert.True(Get<Coin>("coin 1-2").withinCamera);
        Assert.False(Get<Coin>("unbreakable coin").withinCamera);

        // A new run starts with the HUD at zero.
        Play("press LevelManager.Loadlevel \"02 MainGame\"\nwait 0.1");
        Assert.Equal("0", TextOf("HundredThousanth"));
    }

    [Fact]
    public void OnlyTheControlInUseMovesThePaddleAndLaunchesTheBall()
    {
        // Alpha2 selects the keyboard, so the click that follows does not launch the ball.
        StartGame("key Alpha2\nwait 0.1\nclick\nwait 0.1");
        Paddle paddle = Find<Paddle>();
        Ball ball = Find<Ball>();
        Assert.False(ball.hasStarted);
        float x = paddle.transform.position.x;
        Play("hold RightArrow\nwait 0.2\nrelease RightArrow\nwait 0.1");
        Assert.True(paddle.transform.position.x > x + 1f);
        Play("key Space\nwait 0.1");
        Assert.True(ball.hasStarted);

        // Clearing hasStarted by hand lets the second control scheme launch the ball again in the
        // same run.
        ball.hasStarted = false;
        x = paddle.transform.position.x;
        // After Alpha3 the pad rules. Space does not launch, the axis moves the paddle and fire
        // launches.
        Play("key Alpha3\nwait 0.1\nkey Space\naxis -1\nwait 0.2");
        Assert.False(ball.hasStarted);
        Assert.True(paddle.transform.position.x < x - 1f);
        Play("fire\nwait 0.1");
        Assert.True(ball.hasStarted);

        // Switched to the keyboard while the pad pushes right, the paddle stops where it is.
        Play("axis 1\nwait 0.2\nkey Alpha2\nwait 0.05");
        x = paddle.transform.position.x;
        Play("wait 0.2");
        Assert.Equal(x, paddle.transform.position.x, 2);
    }

    [Fact]
    public void BouncePitchFollowsTheBarrierOnceTheBallIsLaunched()
    {
        StartGame("contact ball \"Top Barrier\"");
        AudioSource audio = Find<Ball>().GetComponent<AudioSource>();
        Assert.Equal(1f, audio.pitch);
        Play("click\nwait 0.1");
        Play("contact ball \"Left Barrier\"");
        // Before launch a contact leaves the pitch at 1. After launch the pitch is 0.9 for the
        // left barrier, 1.2 for the top, 1.1 for the right and 1 for the paddle, compared to four
        // decimals.
        Assert.Equal(0.9f, audio.pitch, 4);
        Play("contact ball \"Top Barrier\"");
        Assert.Equal(1.2f, audio.pitch, 4);
        Play("contact ball \"Right Barrier\"");
        Assert.Equal(1.1f, audio.pitch, 4);
        Play("contact ball paddle");
        Assert.Equal(1f, audio.pitch, 4);
    }

    [Fact]
    public void AnUnbreakableCoinNeverBreaks()
    {
        StartGame("click\nwait 0.1");
        for (int i = 0; i < 5; i++)
        {
            Play("contact ball \"unbreakable coin\"\nwait 0.1");
        }
        Assert.True(GameObject.Find("unbreakable coin"));
        Assert.Equal(0, Find<GameController>().score);
        // The coin count stays at the floor's starting number, so hits on the unbreakable coin
        // never count it down.
        Assert.Equal(Scenes.CoinsPerFloor[0], Coin.coinCount);
    }

    [Fact]
    public void ABrokenCoinDropsAndThePickupPaysOnce()
    {
        StartGame("click\nwait 0.1");
        // The rolls of the frame before the break decide the drop.
        Get<Coin>("coin 1-2").itemChance = 4;
        Get<Coin>("coin 1-2").rareItemChance = 0;
        Play("contact ball \"coin 1-2\"\nwait 0.1");
        Assert.NotNull(GameObject.Find("bronze_Coin(Clone)"));
        // Itemchance 4 with no rare chance drops a bronze coin. Two paddle contacts pay only once:
        // money rises by 1 and the score is 110 in all.
        Play("contact paddle \"bronze_Coin(Clone)\"\ncontact paddle \"bronze_Coin(Clone)\"\nwait 0.1");
        GameController game = Find<GameController>();
        Assert.Equal(1, game.money);
        Assert.Equal(110, game.score);
        Assert.Equal("1", TextOf("Money_One"));
    }

    [Fact]
    public void ThePowerLetsTheBallThroughTheCoinsForFiveSeconds()
    {
        StartGame("click\nwait 0.1");
        Get<Coin>("coin 1-2").itemChance = 0;
        // Itemchance 0 with rareItemChance 15 drops the gpu_Power pickup instead.
        Get<Coin>("coin 1-2").rareItemChance = 15;
        Play("contact ball \"coin 1-2\"\nwait 0.1\ncontact paddle \"gpu_Power(Clone)\"\nwait 0.1");
        Assert.True(Find<Ball>().hashPower);
        // While the power lasts the coin colliders are triggers, and two contacts still break coin
        // 1-1.
        Assert.True(Get<CircleCollider2D>("coin 1-1").isTrigger);
        Play("contact ball \"coin 1-1\"\ncontact ball \"coin 1-1\"\nwait 0.1");
        Assert.Null(GameObject.Find("coin 1-1"));
        Play("wait 5");
        Assert.False(Find<Ball>().hashPower);
        // After five seconds the power ends and coin 2-1 is no longer a trigger either.
        Assert.False(Get<CircleCollider2D>("coin 2-1").isTrigger);
    }

    [Fact]
    public void ClearingAFloorLiftsTheElevatorOneFloor()
    {
        StartGame("mouse 400\nclick\nwait 0.2");
        // Breaking coin 1-1 twice and coin 1-2 once clears the floor, so the level becomes 2 and
        // the ball is marked to reset.
        Play("contact ball \"coin 1-1\"\ncontact ball \"coin 1-1\"\ncontact ball \"coin 1-2\"\nwait 0.5");
        Ball ball = Find<Ball>();
        Assert.Equal(2, Find<LevelManager>().level);
        Assert.True(ball.resetBall);
        Play("contact ball paddle\nwait 2.7");
        Assert.False(ball.hasStarted);
        LevelElevatorScript elevator = Find<LevelElevatorScript>();
        Paddle paddle = Find<Paddle>();
        Transform background = GameObject.Find("Background").transform;
        Assert.True(elevator.movetoNextLevel);
        Assert.Equal("release", Find<GearsScript>().GetComponent<Animator>().state);
        Assert.True(Find<GearsScript>().GetComponentInChildren<ParticleSystem>().isPlaying);
        Play("mouse 100\nwait 1");
        // During the ride the paddle is out of control, so mouse 100 leaves it at 6.67 while the
        // background sinks and the decoration turns.
        Assert.False(paddle.inControl);
        Assert.Equal(6.67f, paddle.transform.position.x, 2);
        Assert.True(background.position.y < 10f);
        Assert.True(GameObject.Find("Decoration").transform.eulerAngles.z > 0f);
        Play("wait 5");
        // The elevator stops at y 20 with the gears braking. Control then returns and the paddle
        // takes the x of 1.67 from mouse 100, at y 13.
        Assert.Equal(20f, elevator.transform.position.y, 1);
        Assert.Equal("brake", Find<GearsScript>().GetComponent<Animator>().state);
        Assert.True(paddle.inControl);
        Assert.Equal(1.67f, paddle.transform.position.x, 2);
        Assert.Equal(13f, paddle.transform.position.y, 1);
    }

    [Fact]
    public void TheShipSwingsOnlyOnFloorSix()
    {
        StartGame("wait 1");
        Transform ship = GameObject.Find("Ship").transform;
        Vector3 before = ship.position;
        Play("wait 1");
        Assert.True(ship.position == before);
        // Setting the level directly puts the run on floor 6 without clearing the floors before
        // it.
        Find<LevelManager>().level = 6;
        Play("wait 1");
        Assert.False(ship.position == before);
    }

    [Fact]
    public void TestKeysStepSkinsAndDifficulty()
    {
        StartGame("key Alpha0\nwait 0.1\nkey Alpha9\nwait 0.1");
        Assert.Equal("paddle 1", Find<Paddle>().GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("ball 1", Find<Ball>().GetComponent<SpriteRenderer>().sprite.name);
        GameController game = Find<GameController>();
        // Each Alpha8 press steps the difficulty from 1 up to 4, then wraps back to 1.
        foreach (float difficulty in new[] { 1f, 2f, 3f, 4f, 1f })
        {
            Play("key Alpha8\nwait 0.1");
            Assert.Equal(difficulty, game.difficultySetting);
        }
        // Seven more presses, eight in all, bring the paddle skin back to 0.
        for (int i = 0; i < 7; i++)
        {
            Play("key Alpha0\nwait 0.1");
        }
        Assert.Equal("paddle 0", Find<Paddle>().GetComponent<SpriteRenderer>().sprite.name);
    }

    [Fact]
    public void ColourModeTintsTheGridBarrierTrailAndHud()
    {
        Save(new PlayerData { colorChange = true });
        PlayerPrefsManager.SetColorRed(1f);
        PlayerPrefsManager.SetColorBlue(0.5f);
        StartGame("wait 0.1");
        // With green left unset, red 1 and blue 0.5 give the tint 1, 0, 0.5.
        Color tint = new Color(1f, 0f, 0.5f);
        Assert.Equal(tint, Get<SpriteRenderer>("grid").color);
        // The bottom barrier takes the colour, then hides itself, as it is not active.
        Assert.Equal(tint, PlayerLoop.Objects.Find(go => go.name == "Bottom Barrier").GetComponent<MeshRenderer>().material.color);
        Assert.Equal(tint, Find<Ball>().GetComponentInChildren<TrailRenderer>().startColor);
        Assert.Equal(tint, Get<UnityEngine.UI.Text>("tries").color);
        Assert.Equal(tint, Get<UnityEngine.UI.Image>("currencySign").color);
    }

    [Fact]
    public void WithoutColourModeTheDefaultGreenStays()
    {
        // Without colorChange in the save the red setting is ignored, so the default green and a
        // white label stay.
        PlayerPrefsManager.SetColorRed(1f);
        StartGame("wait 0.1");
        Color green = new Color32(50, 234, 50, 255);
        Assert.Equal(green, Get<SpriteRenderer>("grid").color);
        Assert.Equal(green, Find<Ball>().GetComponentInChildren<TrailRenderer>().startColor);
        Assert.Equal(Color.white, Get<UnityEngine.UI.Text>("tries").color);
    }
}
