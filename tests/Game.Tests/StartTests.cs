/*
 * Checks the splash timing, that managers kept across scenes stay single and carry the saved
 * settings, the fade-out panel, the delayed loading of the game, and quitting.
 */
using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
    [Fact]
    public void SplashFadesIntoTheMenuAndTheKeptManagersStayOne()
    {
        PlayerPrefsManager.SetDifficulty(3f);
        Save(new PlayerData { totalMoney = 42, p02 = true });
        Start("wait 4.4");
        Assert.Equal("00 Splash", Scene);
        Play("wait 0.3\npress LevelManager.Loadlevel 01b Options\nwait 0.1\npress LevelManager.Loadlevel 01c Shop\nwait 0.1");
        Assert.Equal("01c Shop", Scene);
        // After splash, options and shop, each kept manager exists once and still holds the saved
        // balance, with p02 read as unlocks[1].
        Assert.Equal(1, Count<GameController>());
        Assert.Equal(1, Count<UnlockablesScript>());
        Assert.Equal(1, Count<GamePadManager>());
        Assert.Equal(1, Count<MusicPlayer>());
        GameController game = Find<GameController>();
        Assert.Equal(42, game.totalBalance);
        Assert.True(Find<UnlockablesScript>().unlocks[1]);
        Assert.Equal(3f, game.difficultySetting);
    }

    [Fact]
    public void AFadeOutThatStartsAfterTheFadeInDarkensFromClear()
    {
        Start();
        Find<TransitionScript>().fadeOutTime = 2f;
        // With a two-second fade-out the panel is only partly dark at 2.5 seconds, so the fade-out
        // started from clear.
        Play("wait 2.5");
        Assert.InRange(Get<UnityEngine.UI.Image>("TransitionPanel").color.a, 0.1f, 0.4f);
    }

    [Fact]
    public void PlayShowsTheLoadingImageAndLoadsTheGameASecondLater()
    {
        // The loading image shows at once, and the game scene loads only once a second has passed.
        string screen = Start("wait 4.7\npress LoadingImage.GameIsLoading\nwait 0.1\nshow\nwait 0.8");
        Assert.Contains("LoadingImage", screen);
        Assert.Equal("01a Start", Scene);
        Play("wait 0.2");
        Assert.Equal("02 MainGame", Scene);
    }

    [Fact]
    public void OptionsAndShopLoadByNameAndQuitEndsTheProgram()
    {
        Start("wait 4.7\npress LevelManager.Loadlevel 01b Options\nwait 0.1");
        Assert.Equal("01b Options", Scene);
        Play("press LevelManager.Loadlevel 01c Shop\nwait 0.1");
        Assert.Equal("01c Shop", Scene);
        // After QuitRequest, show returns an empty screen and the quit flag is set.
        Assert.Empty(Play("press LevelManager.QuitRequest\nshow"));
        Assert.True(PlayerLoop.quit);
    }
}
