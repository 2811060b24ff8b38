/*
 * Builds the two tutorial scenes, which share one set of objects. Each scene sets its hidden rule,
 * adds its tutorial script, then calls TutorialObjects. TutorialObjects' FillAll needs that script
 * already present so it can fill the script's fields and make the step buttons. Steps runs after
 * it so that Named finds those buttons; any button still missing is skipped without a listener.
 */
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 2, the tutorial from the menu; it starts on the pause step.</summary>
    static void TutorialOfGameScene()
    {
        // A text or button object starts inactive unless it is one of the five listed names. So
        // textPause and buttonOkay_AboutPause show at the start, while every buttonNext_ and
        // buttonBack_ object starts hidden.
        hidden = name => (name.StartsWith("text") || name.StartsWith("button") || name == "imageFinger")
            && name != "textPause" && name != "buttonOkay_AboutPause" && name != "textScore" && name != "textSpeed" && name != "buttonPause";
        var tutorial = Add<TutorialOfGame>("TutorialOfGame");
        TutorialObjects();
        Steps(("AboutPause", tutorial.AboutButtonPause), ("AboutControlRing", tutorial.HowRotateRing), ("AboutBall", tutorial.AboutBall),
            ("AboutAllColorsOfZones", tutorial.AboutAllColorsOfZones), ("AboutGreenColor", tutorial.AboutGreenColor),
            ("AboutBlueColor", tutorial.AboutBlueColor), ("AboutYellowColor", tutorial.AboutYellowColor),
            ("AboutOrangeColor", tutorial.AboutOrangeColor), ("AboutPurpleColor", tutorial.AboutPurpleColor),
            ("AboutBlackColor", tutorial.AboutBlackColor), ("AboutBonusScore", tutorial.AboutBonusScore),
            ("AboutJackpot", tutorial.AboutJackpot), ("TheEnd", tutorial.TheEnd));
        // The Okay button of the first step runs the second step, HowRotateRing, just as Steps
        // wires that step's Next button.
        On("buttonOkay_AboutPause", tutorial.HowRotateRing);
        On("buttonMenu_TheEnd", tutorial.BackToMainMenu);
    }

    /// <summary>Scene 3, the first-launch tutorial; its Start shows screen 1.</summary>
    static void TutorialBeforGameScene()
    {
        // The && binds tighter, so every name starting with text_ is hidden, and so is every
        // button except buttonPause. A name like textScore, with no underscore, stays active here.
        hidden = name => (name.StartsWith("text_") || name.StartsWith("button") && name != "buttonPause")
            || name == "speedBorderForBlinking" || name == "BateryBodyForBlinking" || name == "imageFinger";
        var tutorial = Add<TutorialBeforGame>("TutorialBeforGame");
        TutorialObjects();
        Steps(("Screen1", tutorial.Screen1), ("Screen2", tutorial.Screen2), ("Screen3", tutorial.Screen3),
            ("Screen4", tutorial.Screen4), ("Screen5", tutorial.Screen5), ("Screen6", tutorial.Screen6));
        On("buttonMenu_Screen6", tutorial.BackToMainMenu);
    }

    /// <summary>What both tutorials hold: the ring and its zones, the balls, the animations and the black-hole effects.</summary>
    static void TutorialObjects()
    {
        // The names ring and zone0 to zone11 differ from the game's Ring and zones. An array field
        // called zone, which sizes gives 12 elements, therefore resolves to these.
        var ring = Obj("ring");
        for (int i = 0; i < 12; i++)
        {
            var zone = Obj("zone" + i, typeof(SpriteRenderer), typeof(EdgeCollider2D));
            zone.transform.parent = ring.transform;
            zone.transform.position = OnRing(i);
        }
        Obj("ball", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D));
        foreach (var name in new[] { "miniBall1", "miniBall2" })
        {
            var miniBall = Obj(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D));
            miniBall.GetComponent<SpriteRenderer>().enabled = false;
            miniBall.GetComponent<CircleCollider2D>().enabled = false;
        }
        Obj("imageFinger", typeof(Animation));
        Obj("buttonPause", typeof(Animation));
        // The end-point prefab starts at scale zero, as in the game scene.
        var end = Prefab("effectForEndPointOfBlackHole", typeof(SpriteRenderer), typeof(BlackHoleEndPointAnimation));
        end.transform.localScale = Vector3.zero;
        // Both black-hole prefabs are passed so their scripts get filled.
        FillAll(Prefab("effectForStartPointOfBlackHole", typeof(SpriteRenderer), typeof(BlackHoleStartPointAnimation)), end);
        // backgroundTrackInGame is not made in this method. It exists only where FillAll made it;
        // otherwise the line throws.
        Named("backgroundTrackInGame").GetComponent<AudioSource>().Play();
    }
}
