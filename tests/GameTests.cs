/*
 * Drives scene 1 through GameRun with text commands such as click, key, mouse, hit, part and wait.
 * It then checks object properties, the score and the saved prefs file. Round seeds prefs and
 * clicks buttonStart, so every test begins inside the game. Lost builds on Round to reach the
 * continue panel after three red hits. Most tests first send a hit and part between Ball and
 * zones0, because that first contact repaints the ring before any HitZone call can find its
 * colour.
 */
using System.IO;
using System.Linq;
using Xunit;

/// <summary>Scene 1, the game.</summary>
public class GameTests
{
    /// <summary>
    /// Zone colour states as States reports them and HitZone takes them. Asked maps a combo box
    /// tint onto the same numbering, and a White tint maps to 7, which is why the combo loop also
    /// offers 7.
    /// </summary>
    const int Yellow = 1, Red = 2, Green = 3, Blue = 4, Purple = 5, Black = 6;
    /// <summary>
    /// Feather tints: Grey marks a lost feather and White a full one, as the red and yellow hits
    /// show.
    /// </summary>
    const string Grey = "0.4,0.4,0.4,1", White = "1,1,1,1";

    /// <summary>
    /// Prefs come as name and value pairs, for example "Difficulty", 1. The assert makes a test
    /// fail here, not later, if the start click does not load scene 1.
    /// </summary>
    static GameRun Round(params object[] prefs)
    {
        var game = new GameRun("tester", prefs);
        Assert.Contains("scene 1", game.Do("click buttonStart"));
        return game;
    }

    /// <summary>
    /// Tests search this text for tab-separated key, type and value lines, for example
    /// HighScore\tint\t20.
    /// </summary>
    static string Prefs(GameRun game) => File.ReadAllText(Path.Combine(game.Folder, "playerprefs.txt"));

    [Fact]
    public void MouseTurnsTheRingAtTheSavedSpeedButNotWhilePaused()
    {
        // With SpeedOfRing 8, a move of 2 on x gives 16 degrees. The paused move adds nothing, and
        // after resuming a move of -1 on y turns it back by 8, so 16 - 8 = 8.
        var game = Round("SpeedOfRing", 8f);
        game.Do("mouse 2 0");
        Assert.Equal(16, game.Number("Ring", "rotation"));
        game.Do("key Escape", "mouse 2 0");
        Assert.Equal(16, game.Number("Ring", "rotation"));
        game.Do("click resumeButton", "mouse 0 -1");
        Assert.Equal(8, game.Number("Ring", "rotation"));
    }

    [Fact]
    public void FirstHitRepaintsTheRingWithLevelOneAndEachColourActsOnTheBall()
    {
        var game = Round();
        // Before the first contact, all twelve zones from zones0 to zones11 share one tint.
        Assert.All(Enumerable.Range(0, 12), i => Assert.Equal("1,1,0,1", game.Get("zones" + i, "color")));
        // The first hit and part pair starts the zone 1 sound and costs no feather.
        game.Do("hit Ball zones0", "part Ball zones0");
        Assert.Equal("True", game.Get("audioForStatesOfZone1", "playing"));
        Assert.Equal(White, game.Get("healthFeatherLeft", "color"));
        // The repaint is read after a short wait. Level one gives six green and six blue zones.
        game.Do("wait 0.2");
        var states = game.States();
        Assert.Equal(6, states.Count(s => s == Green));
        Assert.Equal(6, states.Count(s => s == Blue));

        // Green takes the score from 0 to 20 and shows speed 5.4. It also tints GreenEffect,
        // spawns a +20 text and plays the zone 3 sound.
        game.HitZone(Green);
        Assert.Equal(20, game.Score);
        Assert.Equal("5.4", game.Get("speedText", "text"));
        Assert.Equal("0,1,0,1", game.Get("GreenEffect", "startColor"));
        Assert.Equal("+20", game.Get("scorePointsTextForGreenColor(Clone)", "text"));
        Assert.Equal("True", game.Get("audioForStatesOfZone3", "playing"));

        // Each blue adds 10 (20 to 40) and lowers the speed by 0.2 (5.4 to 5.0). The third blue
        // leaves it at 5.0, so 5.0 is a floor.
        game.HitZone(Blue);
        game.HitZone(Blue);
        Assert.Equal(40, game.Score);
        Assert.Equal("5.0", game.Get("speedText", "text"));
        Assert.Equal("0,0.25,1,1", game.Get("BlueEffect", "startColor"));
        game.HitZone(Blue);
        Assert.Equal("5.0", game.Get("speedText", "text"));
        // Two seconds later the popup text and the blue effect are gone, so both are timed.
        game.Do("wait 2");
        Assert.Equal("", game.Show("scorePointsTextForAnotherColors(Clone)"));
        Assert.Equal("", game.Show("BlueEffect"));
    }

    [Fact]
    public void BlackHoleHidesTheBallInTheMiddleForASecond()
    {
        // mouse 0 0 leaves the ring where it is before the first contact.
        var game = Round("Difficulty", 1);
        game.Do("mouse 0 0", "hit Ball zones0", "part Ball zones0");
        // On difficulty 1, black takes the score from 0 to 30, disables the ball, moves it to the
        // origin and spawns the start and end effects.
        game.HitZone(Black);
        Assert.Equal(30, game.Score);
        Assert.Equal("False", game.Get("Ball", "enabled"));
        Assert.Equal("0,0,0", game.Get("Ball", "position"));
        Assert.Contains("effectBlackHoleStartPoint(Clone)", game.Do("show"));
        Assert.Contains("effectBlackHoleEndPoint(Clone)", game.Do("show"));
        // Splitting the wait into 0.9 and 0.1 pins the hiding time to one second.
        game.Do("wait 0.9");
        Assert.Equal("False", game.Get("Ball", "enabled"));
        game.Do("wait 0.1");
        Assert.Equal("True", game.Get("Ball", "enabled"));
        Assert.Equal("", game.Show("effectBlackHoleStartPoint(Clone)"));
    }

    [Fact]
    public void LevelsRiseWithTheScoreForEachDifficulty()
    {
        // Easy starts at level 1 with the combo locked.
        var easy = Round();
        Assert.Equal("1", easy.Get("viewLevelInGame", "text"));
        Assert.True(easy.Active("comboLockImage"));
        easy.Do("hit Ball zones0", "part Ball zones0");
        // Reaching 100 gives level 2, where red zones appear. imagesForSlot13 shows first and
        // gives way to imagesForSlot10 within three seconds.
        easy.ScoreTo(100);
        Assert.Equal("2", easy.Get("viewLevelInGame", "text"));
        Assert.True(easy.Active("imagesForSlot13"));
        Assert.Contains(easy.States(), s => s == Red);
        easy.Do("wait 3");
        Assert.False(easy.Active("imagesForSlot13"));
        Assert.True(easy.Active("imagesForSlot10"));

        // Difficulty 1 starts at 16 and difficulty 2 at 31, an offset of 15 levels per step.
        Assert.Equal("16", Round("Difficulty", 1).Get("viewLevelInGame", "text"));

        var hard = Round("Difficulty", 2);
        Assert.Equal("31", hard.Get("viewLevelInGame", "text"));
        hard.Do("hit Ball zones0", "part Ball zones0");
        // On hard, scoring to 6400 climbs from 31 to 46.
        hard.ScoreTo(6400);
        Assert.Equal("46", hard.Get("viewLevelInGame", "text"));
        // ScoreTo may overshoot, so the target is the next multiple of 400 above the actual score.
        // For example, 6420 gives 6800, and that must add exactly one level.
        int next = (hard.Score / 400 + 1) * 400;
        hard.ScoreTo(next);
        Assert.Equal("47", hard.Get("viewLevelInGame", "text"));
    }

    [Fact]
    public void RedHurtsYellowHealsAndTheLastFeatherEndsTheRound()
    {
        // HighScore 10 is seeded below what this round will score.
        var game = Round("Difficulty", 1, "HighScore", 10);
        game.Do("hit Ball zones0", "part Ball zones0");
        game.HitZone(Green);
        // Red greys the left feather and shows imagesForSlot21. Yellow then restores it, so the
        // next three reds are what empty all three feathers.
        game.HitZone(Red);
        Assert.Equal(Grey, game.Get("healthFeatherLeft", "color"));
        Assert.True(game.Active("imagesForSlot21"));
        game.HitZone(Yellow);
        Assert.Equal(White, game.Get("healthFeatherLeft", "color"));
        game.HitZone(Red);
        game.HitZone(Red);
        Assert.Equal(Grey, game.Get("healthFeatherMid", "color"));
        // With one feather left the game still runs. Only the third feather stops it.
        Assert.Equal("False", game.Get("ManagerUI", "ManagerUI.gameStoped"));
        game.HitZone(Red);
        Assert.Equal(Grey, game.Get("healthFeatherRight", "color"));
        Assert.Equal("True", game.Get("ManagerUI", "ManagerUI.gameStoped"));
        // The lose panel opens at once while the game track is muted, but the game-over text
        // waits.
        Assert.True(game.Active("panelLoseMenu"));
        Assert.False(game.Active("textGameOver"));
        Assert.Equal("True", game.Get("bagroundAudioInGameObject", "mute"));
        // The 2.9 and 0.2 waits bracket a three-second delay before the game-over text, the lose
        // sound and the lose-menu track.
        game.Do("wait 2.9");
        Assert.False(game.Active("textGameOver"));
        Assert.Equal("False", game.Get("bagroundAudioInLoseMenuObject", "playing"));
        game.Do("wait 0.2");
        Assert.True(game.Active("textGameOver"));
        Assert.Equal("True", game.Get("audioLoseEffect", "playing"));
        Assert.Equal("True", game.Get("bagroundAudioInLoseMenuObject", "playing"));
        Assert.Equal("True", game.Get("bagroundAudioInGameObject", "mute"));
        // The ball has faded to an alpha below 0.01. The fourth colour component is parsed with
        // the invariant culture so a comma-decimal locale does not break it.
        Assert.True(float.Parse(game.Get("Ball", "color").Split(',')[3], System.Globalization.CultureInfo.InvariantCulture) < 0.01f);
        // 20 beats the seeded 10, so HighScore is rewritten. HighLevel is 16, the difficulty 1
        // start level, since 20 points bring no level up.
        Assert.Contains("HighScore\tint\t20", Prefs(game));
        Assert.Contains("HighLevel\tint\t16", Prefs(game));
        // Escape opens no pause panel once the round is lost.
        game.Do("key Escape");
        Assert.False(game.Active("pausePanel"));
    }

    [Fact]
    public void ComboOnHardPaysItsRewardForThePatternFilled()
    {
        // Hard unlocks the combo. After five seconds box 2 is shown and box 1 asks for the tint
        // that Asked maps to Blue.
        var game = Round("Difficulty", 2);
        Assert.False(game.Active("comboLockImage"));
        game.Do("wait 5");
        Assert.True(game.Active("checkBoxImage2"));
        Assert.Equal("0,0.49,1,1", game.Get("checkBoxImage1", "color"));
        game.Do("hit Ball zones0", "part Ball zones0");
        game.HitZone(Blue);
        Assert.True(game.Active("checkBoxV1"));
        // A colour that does not match the next box clears the ticks, so the pattern restarts from
        // box 1.
        game.HitZone(Green);
        Assert.False(game.Active("checkBoxV1"));
        game.HitZone(Blue);
        game.HitZone(Blue);
        Assert.True(game.Active("checkBoxV2"));
        int score = game.Score;
        game.Do("wait 2");
        // Two seconds after the last tick the reward is added and shown as +100.
        Assert.Equal(score + 100, game.Score);
        Assert.Equal("+100", game.Get("comboScore", "text"));
    }

    /// <summary>The colour state that a combo box asks for, by its tint.</summary>
    static int Asked(GameRun game, int box) => new[] { "", "0.92,1,0,1", "1,0.22,0,1", "0,1,0.43,1", "0,0.49,1,1", "1,0,0.82,1", "0.54,0.54,0.54,1", White }
        .ToList().IndexOf(game.Get("checkBoxImage" + box, "color"));

    /// <summary>Hits a zone with whichever ball is in play.</summary>
    static void HitWithTheBallInPlay(GameRun game, int state)
        => game.HitZone(state, game.Get("Ball", "collider") == "True" ? "Ball" : "MiniBall1");

    [Fact]
    public void ComboGrowsFromTwoToFourBoxesAndGoesOnPastPatternEight()
    {
        var game = Round("Difficulty", 2);
        game.Do("wait 5", "hit Ball zones0", "part Ball zones0");
        for (int pattern = 1; pattern <= 9; pattern++)
        {
            // Pattern 1 has 2 boxes, patterns 2 to 7 have 3, and pattern 8 on has 4. For example,
            // pattern 8 needs checkBoxImage4 shown.
            int boxes = pattern == 1 ? 2 : pattern < 8 ? 3 : 4;
            Assert.True(game.Active("checkBoxImage" + boxes));
            Assert.Equal(boxes == 4, game.Active("checkBoxImage4"));
            // Only pattern 9 deliberately misses box 4 once, to check that a wrong hit there
            // clears boxes 1 to 3. The flag records that this has been done.
            bool emptied = pattern != 9;
            // Hits until the pattern's last box is ticked. The 200-hit cap makes an unreachable
            // pattern fail instead of looping forever.
            for (int hits = 0; !game.Active("checkBoxV" + boxes); hits++)
            {
                Assert.True(hits < 200, "pattern " + pattern + " never filled");
                // The first unticked box is the one the next hit must match.
                int box = Enumerable.Range(1, boxes).First(b => !game.Active("checkBoxV" + b));
                int asked = Asked(game, box);
                var states = game.States();
                if (!emptied && box == 4)
                {
                    // Picks a colour on the ring that differs from the asked one, so the hit
                    // breaks the pattern.
                    HitWithTheBallInPlay(game, new[] { Yellow, Blue, Black, 7 }.First(c => c != asked && states.Contains(c)));
                    Assert.False(game.Active("checkBoxV1") || game.Active("checkBoxV2") || game.Active("checkBoxV3"));
                    emptied = true;
                }
                else HitWithTheBallInPlay(game, states.Contains(asked) ? asked : new[] { Yellow, Green, Blue, Black, 7 }.First(states.Contains));
            }
            int score = game.Score;
            game.Do("wait 2");
            // Pattern 1 pays 100 and later patterns 200. The six-second wait comes before the next
            // pattern's boxes are checked.
            Assert.Equal(score + (pattern == 1 ? 100 : 200), game.Score);
            game.Do("wait 6");
        }
    }

    [Fact]
    public void PickupsAppearPastTheThresholdAndAreCollected()
    {
        // With four pickups saved, the counter stays hidden until the threshold score of 100.
        var game = Round("Difficulty", 1, "PickupsTotal", 4);
        Assert.False(game.Active("pickupsTextCounterInGame"));
        game.Do("hit Ball zones0", "part Ball zones0");
        game.ScoreTo(100);
        // The pickup's name is the first space-separated field of the one show line that starts
        // with pickups and a digit.
        var pickup = game.Do("show").Split('\n').Single(l => System.Text.RegularExpressions.Regex.IsMatch(l, @"^pickups\d")).Split(' ')[0];
        Assert.True(game.Active("pickupsTextCounterInGame"));
        game.Do($"hit Ball {pickup}");
        // Collecting it hides it, raises the counter from 4 to 5 and saves 5 at once.
        Assert.False(game.Active(pickup));
        Assert.Equal("x 5", game.Get("pickupsTextCounterInGame", "text"));
        Assert.Contains("PickupsTotal\tint\t5", Prefs(game));
    }

    [Fact]
    public void PurpleSplitsTheBallAndTheMiniBallsBringItBack()
    {
        var game = Round("Difficulty", 1);
        game.Do("hit Ball zones0", "part Ball zones0");
        // Purple hides the ball and turns off its collider. It places MiniBall1 at -1,0,0 and
        // MiniBall2 at 1,0,0 and starts the trail.
        game.HitZone(Purple);
        Assert.Equal("False", game.Get("Ball", "enabled"));
        Assert.Equal("False", game.Get("Ball", "collider"));
        Assert.Equal("True", game.Get("MiniBall1", "enabled"));
        Assert.Equal("-1,0,0", game.Get("MiniBall1", "position"));
        Assert.Equal("1,0,0", game.Get("MiniBall2", "position"));
        Assert.Equal("True", game.Get("MiniBall2Trail", "playing"));

        // Mini balls still score, and MiniBall2 takes the green tint it hit.
        game.HitZone(Green, "MiniBall2");
        Assert.Equal(30, game.Score);
        Assert.Equal("0,1,0,1", game.Get("MiniBall2", "color"));
        // Red through a mini ball costs no feather. It ends the split, and the ball comes back at
        // 1,0,0, where MiniBall2 was placed.
        game.HitZone(Red, "MiniBall1");
        Assert.Equal(White, game.Get("healthFeatherLeft", "color"));
        Assert.Equal("False", game.Get("MiniBall1", "enabled"));
        Assert.Equal("False", game.Get("MiniBall2", "collider"));
        Assert.Equal("True", game.Get("Ball", "enabled"));
        Assert.Equal("1,0,0", game.Get("Ball", "position"));
        // MiniBall1 no longer registers contacts once the split is over.
        Assert.Contains("no contact", game.Do("hit MiniBall1 zones0"));
    }

    [Fact]
    public void PauseStopsTheBallAndMutesTheGameTrackUntilResumed()
    {
        var game = Round();
        // Escape pauses: the ball is disabled and the game track muted.
        game.Do("key Escape", "wait 0.5");
        Assert.True(game.Active("quitButtonInPause"));
        Assert.Equal("False", game.Get("Ball", "enabled"));
        Assert.Equal("True", game.Get("bagroundAudioInGameObject", "mute"));
        // The hover plays AudioArray0, and resuming re-enables the ball and unmutes the track.
        game.Do("hover resumeButton", "click resumeButton");
        Assert.Equal("True", game.Get("AudioArray0", "playing"));
        Assert.False(game.Active("pausePanel"));
        Assert.Equal("True", game.Get("Ball", "enabled"));
        Assert.Equal("False", game.Get("bagroundAudioInGameObject", "mute"));
        // buttonPause opens the same panel. Both its menu and quit buttons leave the scene.
        game.Do("click buttonPause", "wait 0.3");
        Assert.True(game.Active("mainMenuButtonInPause"));
        Assert.Contains("scene 0", game.Do("click mainMenuButtonInPause"));
        game.Do("click buttonStart", "click buttonPause", "wait 0.5");
        Assert.Contains("quit", game.Do("click quitButtonInPause"));
    }

    static GameRun Lost(params object[] prefs)
    {
        // Difficulty 1 is appended after the caller's prefs. Three reds end the round, and the 3.8
        // s wait gets past the three-second game-over delay before returntButton opens the
        // continue panel.
        var game = Round(prefs.Concat(new object[] { "Difficulty", 1 }).ToArray());
        game.Do("hit Ball zones0", "part Ball zones0");
        for (int i = 0; i < 3; i++) game.HitZone(Red);
        game.Do("wait 3.8", "click returntButton");
        Assert.True(game.Active("panelReturn"));
        return game;
    }

    [Fact]
    public void ContinueUsesABatteryOrPickups()
    {
        // One saved BatteryOne continues the round and returns one feather. The count saved to
        // prefs drops to 0.
        var game = Lost("BatteryOne", 1);
        Assert.Equal("x 1", game.Get("textForBatteryAmountWithOneHealth", "text"));
        game.Do("click battery1Button");
        Assert.False(game.Active("panelReturn"));
        Assert.False(game.Active("panelLoseMenu"));
        Assert.Equal(White, game.Get("healthFeatherRight", "color"));
        Assert.Equal(Grey, game.Get("healthFeatherMid", "color"));
        Assert.Equal("True", game.Get("Ball", "collider"));
        Assert.Contains("BatteryOne\tint\t0", Prefs(game));
        // The three reds scored nothing, so this green takes the score from 0 to 20.
        game.HitZone(Green);
        Assert.Equal(20, game.Score);

        // With no battery, 25 pickups pay for the one-feather continue and 5 remain, so it costs
        // 20.
        game = Lost("PickupsTotal", 25);
        game.Do("click battery1Button");
        Assert.Equal("x 5", game.Get("pickupsTextCounterInGame", "text"));
        Assert.False(game.Active("panelReturn"));

        // 29 pickups buy neither the two- nor the three-feather continue, so the panel stays and
        // the saved total is still 29.
        game = Lost("PickupsTotal", 29);
        game.Do("click battery2Button", "click battery3Button");
        Assert.True(game.Active("panelReturn"));
        Assert.Contains("PickupsTotal\tint\t29", Prefs(game));
    }

    [Theory]
    [InlineData("restartButton", "scene 1")]
    [InlineData("mainMenuButtonInGameOver", "scene 0")]
    [InlineData("quitButtonInGameOver", "quit")]
    public void LoseMenuRestartsLeavesOrQuits(string button, string expected)
    {
        var game = Lost();
        // Each lose-menu button is clicked from the continue panel that Lost leaves open.
        Assert.Contains(expected, game.Do("click " + button, "wait 0.1"));
    }
}
