/*
 * Walks both tutorial scenes through their buttons. Scene 2 pages through a fixed list of steps,
 * each with its text and next and back buttons, and some steps run a live demo. Scene 3 pages
 * through six screens. Shown filters the show output to names starting with text or button. It
 * drops the score, speed and pause elements that stay on screen, so Expect can compare the whole
 * visible set for a step.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>Scenes 2 and 3, the tutorials.</summary>
public class TutorialTests
{
    /// <summary>
    /// Steps in tutorial order. Each button suffix is paired with the text that step shows.
    /// </summary>
    static readonly (string button, string text)[] steps =
    {
        ("AboutControlRing", "textFinger"), ("AboutBall", "textBall"), ("AboutAllColorsOfZones", "textAboutAllColorsOfZones"),
        ("AboutGreenColor", "textAboutGreenColor"), ("AboutBlueColor", "textAboutBlueColor"), ("AboutYellowColor", "textAboutYellowColor"),
        ("AboutOrangeColor", "textAboutOrangeColor"), ("AboutPurpleColor", "textAboutPurpleColor"), ("AboutBlackColor", "textAboutBlackColor"),
        ("AboutBonusScore", "textAboutBonusScore"), ("AboutJackpot", "textAboutJackpot"), ("TheEnd", "textTheEnd"),
    };

    /// <summary>The step texts and buttons that are shown.</summary>
    static string[] Shown(GameRun game) => Regex.Matches(game.Do("show"), @"^((text|button)\w+) ", RegexOptions.Multiline)
        .Select(m => m.Groups[1].Value).Where(n => n != "textScore" && n != "textSpeed" && n != "buttonPause").OrderBy(n => n).ToArray();

    static void Expect(GameRun game, string step, string text)
    {
        // A step shows its text and its next and back buttons. TheEnd drops next and adds
        // buttonMenu_TheEnd. Both sides are sorted, so order does not matter.
        var expected = new[] { text, "buttonNext_" + step, "buttonBack_" + step }.Where(n => step != "TheEnd" || !n.StartsWith("buttonNext"))
            .Append(step == "TheEnd" ? "buttonMenu_TheEnd" : null).Where(n => n != null).OrderBy(n => n);
        Assert.Equal(expected, Shown(game));
    }

    [Fact]
    public void TutorialWalksThroughEveryStepWithItsDemo()
    {
        var game = new GameRun();
        game.Do("click buttonTutorial");
        // Scene 2 opens on the pause explanation, with the pause button animating.
        Assert.Equal(new[] { "buttonOkay_AboutPause", "textPause" }, Shown(game));
        Assert.Equal("True", game.Get("buttonPause", "playing"));
        game.Do("click buttonOkay_AboutPause", "mouse 1 1");
        Assert.Equal(10, game.Number("ring", "rotation"));
        Expect(game, steps[0].button, steps[0].text);
        // Back from the first step returns to the pause explanation.
        game.Do("click buttonBack_AboutControlRing");
        Assert.Equal(new[] { "buttonOkay_AboutPause", "textPause" }, Shown(game));
        game.Do("click buttonOkay_AboutPause");

        for (int i = 1; i < steps.Length; i++)
        {
            // Each step is reached by next, checked, left by back and reached again, so both
            // directions are tested for every pair.
            game.Do("click buttonNext_" + steps[i - 1].button);
            Expect(game, steps[i].button, steps[i].text);
            game.Do("click buttonBack_" + steps[i].button);
            Expect(game, steps[i - 1].button, steps[i - 1].text);
            game.Do("click buttonNext_" + steps[i - 1].button);

            if (steps[i].button == "AboutGreenColor")
            {
                // While the ball touches zone3, green adds 20 every 0.05 s: 20, then 40. Once the
                // ball parts the score stays 40.
                game.Do("hit ball zone3", "wait 0.05");
                Assert.Equal("20", game.Get("textScore", "text"));
                Assert.Equal("5.4", game.Get("textSpeed", "text"));
                game.Do("wait 0.05");
                Assert.Equal("40", game.Get("textScore", "text"));
                game.Do("part ball zone3", "wait 0.1");
                Assert.Equal("40", game.Get("textScore", "text"));
            }
            else if (steps[i].button == "AboutOrangeColor")
            {
                Assert.True(game.Active("hpTop"));
                // Touching orange zone5 removes the hpTop health image.
                game.Do("hit ball zone5", "wait 0.05", "part ball zone5");
                Assert.False(game.Active("hpTop"));
            }
            else if (steps[i].button == "AboutPurpleColor")
            {
                // Purple splits the ball into two live mini balls.
                game.Do("hit ball zone1", "wait 0.05");
                Assert.Equal("False", game.Get("ball", "enabled"));
                Assert.Equal("True", game.Get("miniBall1", "enabled"));
                Assert.Equal("True", game.Get("miniBall2", "collider"));
            }
            else if (steps[i].button == "AboutBlackColor")
            {
                Assert.Equal("True", game.Get("ball", "enabled"));
                // Black hides the ball and spawns both hole effects within half a second.
                game.Do("hit ball zone7", "wait 0.5");
                Assert.Equal("False", game.Get("ball", "enabled"));
                Assert.NotEqual("", game.Show("effectForStartPointOfBlackHole(Clone)"));
                Assert.NotEqual("", game.Show("effectForEndPointOfBlackHole(Clone)"));
            }
        }
        Assert.Contains("scene 0", game.Do("click buttonMenu_TheEnd"));
    }

    [Fact]
    public void FirstLaunchTutorialPagesThroughSixScreens()
    {
        var game = new GameRun();
        game.Do("click buttonTestTour");
        Assert.True(game.Active("text_Screen1"));
        Assert.True(game.Active("ball"));
        Assert.Equal("True", game.Get("imageFinger", "playing"));

        // Screen 2 hides the ball, tints zone8 and gives zone2 the bonusScore sprite.
        game.Do("click buttonNext_Screen1");
        Assert.False(game.Active("text_Screen1"));
        Assert.True(game.Active("text_Screen2"));
        Assert.False(game.Active("ball"));
        Assert.Equal("1,1,0,1", game.Get("zone8", "color"));
        Assert.Equal("bonusScore", game.Get("zone2", "sprite"));
        game.Do("click buttonBack_Screen2");
        Assert.True(game.Active("text_Screen1"));
        // Back to screen 1 hides screen 2's back button as well.
        Assert.False(game.Active("buttonBack_Screen2"));
        game.Do("click buttonNext_Screen1", "click buttonNext_Screen2");

        // Screens 3 and 4 each blink an element with a one-second period: on, off at 0.5 s, on at
        // 1 s. Leaving the screen turns it off.
        foreach (var (screen, blinking) in new[] { ("Screen3", "speedBorderForBlinking"), ("Screen4", "BateryBodyForBlinking") })
        {
            Assert.True(game.Active("text_" + screen));
            Assert.True(game.Active(blinking));
            game.Do("wait 0.5");
            Assert.False(game.Active(blinking));
            game.Do("wait 0.5");
            Assert.True(game.Active(blinking));
            game.Do("click buttonNext_" + screen);
            Assert.False(game.Active(blinking));
        }
        Assert.True(game.Active("text_Jackpot"));
        // Screen 6 hides text_Jackpot and puts zone8 and zone2 back to white and whiteBlock.
        game.Do("click buttonNext_Screen5");
        Assert.True(game.Active("text_Screen6"));
        Assert.False(game.Active("text_Jackpot"));
        Assert.Equal("1,1,1,1", game.Get("zone8", "color"));
        Assert.Equal("whiteBlock", game.Get("zone2", "sprite"));
        game.Do("click buttonBack_Screen6");
        Assert.True(game.Active("text_Screen5"));
        Assert.False(game.Active("text_Screen6"));
        game.Do("click buttonNext_Screen5");
        Assert.Contains("scene 0", game.Do("click buttonMenu_Screen6"));
    }
}
