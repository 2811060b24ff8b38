/*
 * Checks the main menu scene: the first-launch question, buttons to other scenes, settings, the
 * shop, the leaderboard, login failure, sounds and animations. Each test builds a GameRun and
 * sends it commands. Start runs again on the same folder, optionally as another player, so
 * anything saved to prefs before it must show again after it.
 */
using System.IO;
using Xunit;

/// <summary>Scene 0, the main menu.</summary>
public class MenuTests
{
    [Fact]
    public void FirstLaunchAsksAboutTheTutorialOnceAndShowsTheHighScore()
    {
        // A fresh run counts as first launch and asks about the tutorial.
        var game = new GameRun();
        Assert.True(game.Active("questionAboutTutorial"));
        game.Do("click buttonTutorialNo");
        Assert.False(game.Active("questionAboutTutorial"));
        game.Do("click buttonSettings");
        Assert.Equal("High score: 0", game.Get("textHightScoreAndPickupsAmount", "text"));

        // After Start the launch counter is 2 and the question stays hidden.
        game.Start();
        Assert.False(game.Active("questionAboutTutorial"));
        Assert.Contains("HowManyTimesRunTheGame\tint\t2", File.ReadAllText(Path.Combine(game.Folder, "playerprefs.txt")));
    }

    [Theory]
    [InlineData("click buttonStart", "scene 1")]
    [InlineData("click buttonTutorial", "scene 2")]
    [InlineData("click buttonTestTour", "scene 3")]
    [InlineData("click buttonQuit", "quit")]
    [InlineData("key Escape", "quit")]
    public void MenuButtonsLeadToTheirScenesOrQuit(string command, string expected)
    {
        var game = new GameRun();
        // Each command must lead to its scene or to quitting within 0.1 s. Escape in the menu
        // quits.
        Assert.Contains(expected, game.Do(command, "wait 0.1"));
    }

    [Fact]
    public void FirstLaunchTutorialIsOfferedByTheQuestion()
    {
        var game = new GameRun();
        Assert.Contains("scene 3", game.Do("click buttonTutorialYes"));
    }

    [Fact]
    public void SettingsKeepVolumeAndDifficulty()
    {
        var game = new GameRun();
        // The volume slider changes soundBackground at once.
        game.Do("click buttonSettings", "set sliderVolumeSound 0.3", "set changeDifficultyDropdown 2", "wait 0.1");
        Assert.Equal(0.3f, game.Number("soundBackground", "volume"));

        // Difficulty 2 survives Start and, as on the game side, makes the first level 31.
        game.Start();
        game.Do("click buttonSettings");
        Assert.Equal("2", game.Get("changeDifficultyDropdown", "value"));
        Assert.Equal(0.3f, game.Number("sliderVolumeSound", "value"));
        Assert.Contains("scene 1", game.Do("click buttonBackSettings", "click buttonStart"));
        Assert.Equal("31", game.Get("viewLevelInGame", "text"));
    }

    [Fact]
    public void RingSpeedIsSavedWhenTheSettingsAreClosed()
    {
        var game = new GameRun();
        // Speed and volume are saved when settings close.
        game.Do("click buttonSettings", "set sliderSpeedOfRing 8", "set sliderVolumeSound 0.6", "click buttonBackSettings");
        Assert.False(game.Active("panelSettings"));

        game.Start();
        game.Do("click buttonSettings");
        Assert.Equal(8, game.Number("sliderSpeedOfRing", "value"));
        Assert.Equal(0.6f, game.Number("sliderVolumeSound", "value"));
        // After Start, a move of 1 on x turns the ring by 8, the saved speed.
        game.Do("click buttonBackSettings", "click buttonStart", "mouse 1 0");
        Assert.Equal(8, game.Number("Ring", "rotation"));
    }

    [Fact]
    public void ShopSellsBatteriesForPickupsAndRefusesWhenTooFew()
    {
        var game = new GameRun("tester", "PickupsTotal", 45);
        // From 45 pickups, the two-feather battery costs 30 and leaves 15. The three-feather one
        // is refused, leaving both counts unchanged.
        game.Do("click buttonMarket", "click buttonBuy2");
        Assert.Equal("x 15", game.Get("textForPickupAmount", "text"));
        Assert.Equal("x 1", game.Get("textForBatteryAmountWithTwoHealth", "text"));
        game.Do("click buttonBuy3");
        Assert.Equal("x 15", game.Get("textForPickupAmount", "text"));
        Assert.Equal("x 0", game.Get("textForBatteryAmountWithThreeHealth", "text"));

        // Both counts persist after Start.
        game.Start();
        game.Do("click buttonMarket");
        Assert.Equal("x 15", game.Get("textForPickupAmount", "text"));
        Assert.Equal("x 1", game.Get("textForBatteryAmountWithTwoHealth", "text"));
        game.Do("click buttonBackMarket");
        Assert.False(game.Active("panelMarket"));
    }

    [Fact]
    public void LeaderboardRanksThePlayersOfSeveralDevices()
    {
        var game = new GameRun("a", "HighScore", 500);
        // A second HighScore line of 900 goes into the same prefs file before Start logs in as b.
        // The board then reads 900, 500 and an empty third place.
        File.AppendAllText(Path.Combine(game.Folder, "playerprefs.txt"), "HighScore\tint\t900\n");
        game.Start("b");
        Assert.Equal("900", game.Get("places0", "text"));
        Assert.Equal("500", game.Get("places1", "text"));
        Assert.Equal("", game.Get("places2", "text"));
        Assert.Equal("900", game.Get("yourScore", "text"));

        // The send message comes at 30 s: nothing by 29.9, then it appears 0.2 later.
        Assert.DoesNotContain("leaderboard sent", game.Do("wait 29.9"));
        Assert.Contains("Successfull leaderboard sent!", game.Do("wait 0.2"));
    }

    [Fact]
    public void LoginWithoutADeviceIdFails()
    {
        // An empty device id makes login fail and leaves yourScore empty.
        var game = new GameRun("");
        Assert.Contains("Error while logging in/creating account!", game.Do());
        Assert.Equal("", game.Get("yourScore", "text"));
    }

    [Fact]
    public void MenuSoundsFollowTheVolumeAndThePointer()
    {
        // Menu sounds take the saved volume. Hovering plays AudioArray0 and clicking plays
        // AudioArray1.
        var game = new GameRun("tester", "VolumeOfSound", 0.5f);
        Assert.Equal(0.5f, game.Number("AudioArray0", "volume"));
        game.Do("hover buttonStart");
        Assert.Equal("True", game.Get("AudioArray0", "playing"));
        Assert.Equal("False", game.Get("AudioArray1", "playing"));
        game.Do("click buttonSettings");
        Assert.Equal("True", game.Get("AudioArray1", "playing"));
    }

    [Fact]
    public void MenuAnimationsTurnBlinkAndScroll()
    {
        var game = new GameRun();
        game.Do("wait 1");
        // Ranges rather than exact values absorb frame timing in the blink and turn animations.
        Assert.InRange(Alpha(game, "BlinkingForButtons"), 0.78f, 0.82f);
        game.Do("wait 1");
        Assert.InRange(game.Number("startOutside", "rotation"), 29, 31);
        Assert.InRange(game.Number("startMiddle", "rotation"), 329, 331);
        Assert.InRange(Alpha(game, "BlinkingForNameOfGame"), 0.89f, 0.91f);
        Assert.InRange(Alpha(game, "UiGlowBlinking"), 0.89f, 0.91f);
        Assert.InRange(Alpha(game, "BlinkingForButtons"), 0.98f, 1.01f);
        // The high-score strip starts at x 6 and has moved to about -9 after another 1.3 s.
        Assert.Equal("6,4,0", game.Get("ScreenWrapForHighScore2", "position"));
        game.Do("wait 1.3");
        Assert.StartsWith("-9.", game.Get("ScreenWrapForHighScore2", "position"));
    }

    /// <summary>
    /// Takes the fourth colour component and parses it with the invariant culture, so a
    /// comma-decimal locale does not break it.
    /// </summary>
    static float Alpha(GameRun game, string name) => float.Parse(game.Get(name, "color").Split(',')[3], System.Globalization.CultureInfo.InvariantCulture);
}
