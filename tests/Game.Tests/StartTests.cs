using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : HostTest
{
    [Fact]
    public void SplashFadesIntoTheMenuAndTheKeptManagersStayOne()
    {
        PlayerPrefsManager.SetDifficulty(3f);
        File.WriteAllText(SavePath, JsonUtility.ToJson(new PlayerData { totalMoney = 42, p02 = true }));
        Start("wait 3");
        Assert.Equal("00 Splash", Scene);
        Play("wait 1.5\npress LevelManager.Loadlevel 01b Options\nwait 0.1\npress LevelManager.Loadlevel 01c Shop\nwait 0.1");
        Assert.Equal("01c Shop", Scene);
        Assert.Equal(1, Count<GameController>());
        Assert.Equal(1, Count<UnlockablesScript>());
        Assert.Equal(1, Count<GamePadManager>());
        Assert.Equal(1, Count<MusicPlayer>());
        GameController game = Find<GameController>();
        Assert.Equal(42, game.totalBalance);
        Assert.True(Find<UnlockablesScript>().unlocks[1]);
        Assert.Equal(3f, game.difficultySetting);
    }
}
