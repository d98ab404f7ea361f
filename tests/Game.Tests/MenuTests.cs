/*
 * Drives the menu, options, shop, credits and music through scripted commands and checks what each
 * screen shows and what gets stored. Save writes a PlayerData file before a run. Start begins a
 * run from the splash, and Play continues that run. A second Start inside a test can therefore see
 * only what the first run stored.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : HostTest
{
    /// <summary>
    /// Waiting 4.7 seconds gets past the splash, which is still showing at 4.4, before the options
    /// scene is loaded by name.
    /// </summary>
    const string ToOptions = "wait 4.7\npress LevelManager.Loadlevel 01b Options\nwait 0.1\n";

    [Fact]
    public void OptionsAreSavedAndReadAtTheNextStart()
    {
        // Volume 0.45 shows as 45% and difficulty 4 as a red Masochist. With no pad connected, two
        // right presses settle on Keyboard, which the next start reads back as controlType 1.
        Start(ToOptions + "slider volumeSlider 0.45\nslider difficultySlider 4\npress OptionsController.ControlRightArrow\npress OptionsController.ControlRightArrow\nwait 0.1");
        Assert.Equal("45%", TextOf("percentText"));
        // The music follows the slider before it is saved.
        Assert.Equal(0.45f, Find<MusicPlayer>().GetComponent<AudioSource>().volume);
        Assert.Equal("Masochist", TextOf("difficultyLevel"));
        Assert.Equal(Color.red, Get<Text>("difficultyLevel").color);
        Assert.Equal("Keyboard", TextOf("controlText"));
        Play("press OptionsController.SaveAndExit\nwait 0.1");
        Assert.Equal("01a Start", Scene);
        Start("wait 0.1");
        Assert.Equal(4f, Find<GameController>().difficultySetting);
        Assert.Equal(1, Find<GamePadManager>().controlType);
        Assert.Equal(0.45f, Find<MusicPlayer>().GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void SkinArrowsStepOverLockedSkins()
    {
        // p04 unlocks paddle 3 and b03 unlocks ball 2. The paddle arrows skip the locked 1 and 2
        // in both directions, while the ball's left arrow wraps from 0 round to 2.
        Save(new PlayerData { p04 = true, b03 = true });
        Start(ToOptions + "press OptionsController.PaddleRightArrow\nwait 0.2");
        GameController game = Find<GameController>();
        Assert.Equal(3, game.selectedPaddle);
        Assert.Equal("paddle 3", Get<Image>("_paddle").sprite.name);
        Play("press OptionsController.BallLeftArrow\nwait 0.2");
        Assert.Equal(2, game.selectedBall);
        Play("press OptionsController.PaddleLeftArrow\nwait 0.2");
        Assert.Equal(0, game.selectedPaddle);
    }

    [Fact]
    public void ColourSlidersAreGreyedUntilColourChangeIsOwned()
    {
        // Without colorChange the slider still reaches 1, but its label stays blank, its image is
        // grey and the panel keeps the default green of 50, 234, 50.
        Start(ToOptions + "slider redSlider 1\npress OptionsController.ResetColor\nwait 0.1");
        Color green = new Color32(50, 234, 50, 255);
        Assert.Equal("", TextOf("Red"));
        Assert.Equal(Color.gray, Get<Image>("redSlider").color);
        Assert.Equal(green, Get<Image>("colorPanel").color);
        Assert.Equal(1f, Get<Slider>("redSlider").value);

        // With colorChange, slider value 1 reads as 255 and sets the panel's red channel to 1.
        // ResetColor then restores 50 and the green.
        Save(new PlayerData { colorChange = true });
        Start(ToOptions + "slider redSlider 1\nwait 0.1");
        Assert.Equal("255", TextOf("Red"));
        Assert.Equal(1f, Get<Image>("colorPanel").color.r);
        Play("press OptionsController.ResetColor\nwait 0.1");
        Assert.Equal("50", TextOf("Red"));
        Assert.Equal(green, Get<Image>("colorPanel").color);
    }

    [Fact]
    public void DefaultsAreSetAndAnOutOfRangeValueIsRefused()
    {
        Start(ToOptions + "press OptionsController.SetDefaults\nwait 0.1");
        Assert.Equal("60%", TextOf("percentText"));
        Assert.Equal("Normal", TextOf("difficultyLevel"));
        // A difficulty of 5 is refused at save time with a logged message. The stored difficulty
        // stays 0, while the default volume of 0.6 is still written.
        Play("slider difficultySlider 5\npress OptionsController.SaveAndExit\nwait 0.1");
        Assert.Contains("Difficulty out of range", log.ToString());
        Assert.Equal(0f, PlayerPrefsManager.GetDifficulty());
        Assert.Equal(0.6f, PlayerPrefsManager.GetMasterVolume());
    }

    [Fact]
    public void BuyingTakesThePriceAndUnlocksTheSkinForOptions()
    {
        // Stone Paddle is owned from the save: its disabled Buy button charges nothing.
        Save(new PlayerData { totalMoney = 100, p04 = true });
        // Shop items are chosen by index. Item 3 is the Stone Paddle owned through p04, and buying
        // item 2 sets p03, so index n matches the flag numbered n + 1.
        Start("wait 4.7\npress LevelManager.Loadlevel 01c Shop\nwait 0.1\npress UnlockManager.ItemClicked 3\nwait 0.1");
        Play("press UnlockManager.MakePurchase\nwait 0.1");
        Assert.Equal(100, Find<GameController>().totalBalance);
        Assert.Contains("The button is disabled", log.ToString());
        // The price of 40 fits the balance of 100, so the cost shows white. Buying leaves 60 and
        // changes the cost to SOLD.
        Play("press UnlockManager.ItemClicked 2\nwait 0.1");
        Assert.Equal("Binary Paddle", TextOf("NameText"));
        Assert.Equal("A paddle of ones and zeros.", TextOf("DescriptionText"));
        Assert.Equal("40", TextOf("CostText"));
        Assert.Equal(Color.white, Get<Text>("CostText").color);
        Play("press UnlockManager.MakePurchase\nwait 0.1");
        GameController game = Find<GameController>();
        Assert.Equal(60, game.totalBalance);
        Assert.Equal("SOLD", TextOf("CostText"));
        // Item 16 costs more than the remaining 60, so its cost turns red and a purchase neither
        // charges nor unlocks it.
        Play("press UnlockManager.ItemClicked 16\nwait 0.1");
        Assert.Equal(Color.red, Get<Text>("CostText").color);
        Play("press UnlockManager.MakePurchase\nwait 0.1");
        Assert.Equal(60, game.totalBalance);
        Assert.False(Find<UnlockablesScript>().unlocks[16]);
        Play("press UnlockManager.ExitAndSave\nwait 0.1");
        PlayerData saved = JsonUtility.FromJson<PlayerData>(File.ReadAllText(SavePath));
        Assert.Equal(60, saved.totalMoney);
        Assert.True(saved.p03);
        // Paddles 2 and 3 are now both owned, and the right arrow from 0 stops at the nearer one,
        // 2.
        Play("press LevelManager.Loadlevel 01b Options\nwait 0.1\npress OptionsController.PaddleRightArrow\nwait 0.2");
        Assert.Equal(2, game.selectedPaddle);
    }

    [Fact]
    public void CreditsRiseAtTheirSpeedAndReturnToTheMenu()
    {
        Start("wait 4.7\npress LevelManager.Loadlevel \"04 Credits\"\nwait 0.1");
        Transform credits = GameObject.Find("credits").transform;
        float y = credits.position.y;
        Play("wait 1");
        // One second raises the credits by exactly speed, so speed is in units per second.
        Assert.Equal(y + Find<CreditsManager>().speed, credits.position.y, 2);
        Play("wait 11");
        Assert.Equal("01a Start", Scene);
    }

    [Fact]
    public void TheFourTracksPlayInTurnAtTheSavedVolume()
    {
        PlayerPrefsManager.SetMasterVolume(0.7f);
        Start("wait 1.5");
        AudioSource music = Find<MusicPlayer>().GetComponent<AudioSource>();
        Assert.Equal(0.7f, music.volume);
        foreach (string track in new[] { "track 0", "track 1", "track 2", "track 3", "track 0" })
        {
            Assert.Equal(track, music.clip.name);
            Assert.True(music.isPlaying);
            // Waiting the clip's length plus 0.1 lets the next track start, and ending on track 0
            // checks the wrap after track 3. InvariantCulture keeps a dot as the script's decimal
            // point.
            Play("wait " + (music.clip.length + 0.1f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    [Fact]
    public void PadsAreToldByTheLengthOfTheirNameAndOptionsThenOfferTheGamePad()
    {
        // With no pads listed, noGamepad is set and the control selector cannot go past Keyboard.
        Start(ToOptions + "pads ;\nwait 0.05");
        Assert.True(Find<GamePadManager>().noGamepad);
        Play("press OptionsController.ControlRightArrow\npress OptionsController.ControlRightArrow\nwait 0.05");
        Assert.Equal("Keyboard", TextOf("controlText"));
        // The four names are 19, 33, 51 and 11 characters long. The 51 x's hold no brand text yet
        // are logged as Xbox 360, so the length alone picks the type.
        Play("pads Wireless Controller\nwait 0.05\npads Controller (Xbox One For Windows)\nwait 0.05\npads " + new string('x', 51) + "\nwait 0.05\npads generic pad\nwait 0.05");
        Assert.Contains("PS4 Controller Detected", log.ToString());
        Assert.Contains("Xbox One Controller Detected", log.ToString());
        Assert.Contains("Xbox 360 Controller Detected", log.ToString());
        Assert.Contains("Generic Controller Detected", log.ToString());
        Assert.False(Find<GamePadManager>().noGamepad);
        Play("press OptionsController.ControlRightArrow\nwait 0.05");
        Assert.Equal("GamePad", TextOf("controlText"));
    }
}
