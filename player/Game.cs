/*
 * Builds scene 1, the game itself, as a sequence of steps that must run in this order. It first
 * sets which names start inactive and which field names map to differently named objects, because
 * Obj and FillAll read both while objects are being made. It then makes the ring, zones, balls,
 * managers and pickups, links a few fields by reflection, and turns the effects and score texts
 * into prefabs. FillAll creates everything else a script field names. The parenting and button
 * wiring come after it, since they look up objects that FillAll made.
 */
using System.Linq;
using TMPro;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>Scene 1, the game: the ring of twelve zones, the ball and the mini balls, the panels.</summary>
    static void GameScene()
    {
        // Obj reads this at creation, so it must be set before any object is made. The && binds
        // before the last ||, so every pickups and checkBox object starts inactive, but a slot
        // image starts inactive only where its name does not end in 0. For the field
        // imagesForSlot1 with its five elements, imagesForSlot10 (index 0) stays active while
        // imagesForSlot11 to imagesForSlot14 start hidden.
        hidden = name => name.StartsWith("pickups") || name.StartsWith("checkBox") || name.StartsWith("imagesForSlot") && !name.EndsWith("0")
            || new[] { "comboUnlocked", "comboScore", "panelReturn", "pausePanel", "textPause", "effectForTextPause", "resumeButton",
                "mainMenuButtonInPause", "quitButtonInPause", "panelLoseMenu", "textGameOver", "effectForTextGameOver", "returntButton",
                "restartButton", "mainMenuButtonInGameOver", "fireEffectOnGameOverBeforLoseMenu" }.Contains(name);
        // Ref swaps a field name for its alias before looking the object up. A script field called
        // ring or ringObject therefore gets the GameManager object built below, not a new object
        // named ring.
        alias = new[]
        {
            ("ball", "Ball"), ("ballObject", "Ball"), ("miniBall1", "MiniBall1"), ("miniBall1Object", "MiniBall1"), ("miniBall2", "MiniBall2"),
            ("miniBall2Object", "MiniBall2"), ("ring", "GameManager"), ("ringObject", "GameManager"), ("managerUiObject", "ManagerUI"),
            ("managerUI", "ManagerUI"), ("managerFeedbacks", "ManagerFeedbacks"), ("healthObject", "Health"), ("spawnsObject", "Spawns"),
            ("cam", "MainCamera"), ("textForPickupsInGame", "pickupsTextCounterInGame"), ("textForCounterPickupsInGame", "pickupsTextCounterInGame"),
        }.ToDictionary(p => p.Item1, p => p.Item2);

        var game = Obj("GameManager", typeof(RandomStates), typeof(HightScore));
        var ring = Obj("Ring", typeof(SpriteRenderer), typeof(RingControll));
        // Set writes the field by reflection, private or not, so FillAll later finds it non-null
        // and leaves it alone. A field name the script lacks makes GetField give null, and the
        // call throws.
        Set(game.GetComponent<RandomStates>(), "ring", ring);
        for (int i = 0; i < 12; i++)
        {
            // The names zones0 to zones11 are the element names FillAll builds for an array field
            // called zones (sizes gives it 12), so such a field is filled with these very objects.
            var zone = Obj("zones" + i, typeof(SpriteRenderer), typeof(EdgeCollider2D), typeof(ZoneImage), typeof(ZoneCollider), typeof(ZoneAudio));
            zone.tag = "Zones";
            zone.GetComponent<SpriteRenderer>().color = colors["yellow"];
            zone.transform.parent = ring.transform;
            // OnRing puts zone i at radius 4 and angle i times 30 degrees, and the next line turns
            // it by the same angle. Zone 3, for example, sits near (0, 4, 0) turned 90 degrees.
            zone.transform.position = OnRing(i);
            zone.transform.rotation = Quaternion.AngleAxis(i * 30, Vector3.forward);
        }
        var ball = Obj("Ball", typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(Ball));
        ball.tag = "Ball";
        Obj("BallTrail", typeof(ParticleSystem)).GetComponent<ParticleSystem>().Play();
        Set(ball.GetComponent<Ball>(), "trailEffectObject", Named("BallTrail"));
        foreach (var (name, other) in new[] { ("MiniBall1", "MiniBall2"), ("MiniBall2", "MiniBall1") })
        {
            var miniBall = Obj(name, typeof(SpriteRenderer), typeof(Rigidbody2D), typeof(CircleCollider2D), typeof(MiniBall));
            miniBall.tag = name;
            // Both mini balls start with renderer and collider off, so Engine.Hit refuses contacts
            // with them until the collider is enabled again.
            miniBall.GetComponent<SpriteRenderer>().enabled = false;
            miniBall.GetComponent<CircleCollider2D>().enabled = false;
            Set(miniBall.GetComponent<MiniBall>(), "trailEffectObject", Obj(name + "Trail", typeof(ParticleSystem)));
        }
        // Each mini ball is linked to the other only after the loop. During the first pass
        // MiniBall2 does not exist yet, and Named would give null.
        Set(Named("MiniBall1").GetComponent<MiniBall>(), "anotherMiniBallObject", Named("MiniBall2"));
        Set(Named("MiniBall2").GetComponent<MiniBall>(), "anotherMiniBallObject", Named("MiniBall1"));
        Obj("Spawns", typeof(Spawns));
        var health = Obj("Health", typeof(Health)).GetComponent<Health>();
        var ui = Obj("ManagerUI", typeof(ManagerUI)).GetComponent<ManagerUI>();
        Obj("ManagerFeedbacks", typeof(ManagerFeedbacksInGame));
        var audio = Obj("AudioManager", typeof(AudioManager)).GetComponent<AudioManager>();
        Obj("pickupsTextCounterInGame", typeof(TextMeshProUGUI));
        foreach (var name in new[] { "healthFeatherLeft", "healthFeatherMid", "healthFeatherRight", "checkBoxImage1", "checkBoxImage2", "checkBoxImage3", "checkBoxImage4" })
            Obj(name, typeof(SpriteRenderer));
        Obj("bagroundAudioInGameObject", typeof(AudioSource)).GetComponent<AudioSource>().Play();
        Obj("bagroundAudioInLoseMenuObject", typeof(AudioSource));
        for (int i = 0; i < 12; i++)
        {
            var pickup = Obj("pickups" + i, typeof(CircleCollider2D), typeof(PickUp));
            // A trigger collider makes Engine.Hit report a contact with a pickup as
            // OnTriggerEnter2D rather than OnCollisionEnter2D.
            pickup.GetComponent<CircleCollider2D>().isTrigger = true;
            // Each pickup sits on the line from the centre to its zone, at 0.6 of the zone's
            // distance. Zone 0 at (4, 0, 0) puts pickups0 at (2.4, 0, 0). All pickups start
            // inactive through the hidden rule.
            pickup.transform.position = Named("zones" + i).transform.position * 0.6f;
        }

        // Prefabs are kept out of Engine.Objects, so FillAll reaches their scripts only because
        // they are passed to it below.
        var prefabs = new[]
        {
            Prefab("effectBlackHoleStartPoint", typeof(SpriteRenderer), typeof(BlackHoleStartPointAnimation)),
            Prefab("effectBlackHoleEndPoint", typeof(SpriteRenderer), typeof(BlackHoleEndPointAnimation)),
            Prefab("effectOnCollisionTest", typeof(ParticleSystem), typeof(ForContactEffect), typeof(ContactEffect), typeof(ContactEffectForRed)),
            Prefab("scorePointsTextForGreenColor", typeof(TextMeshProUGUI), typeof(ScorePointsText)),
            Prefab("scorePointsTextForBlackColor", typeof(TextMeshProUGUI), typeof(ScorePointsText)),
            Prefab("scorePointsTextForAnotherColors", typeof(TextMeshProUGUI), typeof(ScorePointsText)),
            Prefab("scorePointsTextForColoredColors", typeof(TextMeshProUGUI), typeof(ScorePointsText)),
            Prefab("scorePointsTextForJackpot", typeof(TextMeshProUGUI), typeof(ScorePointsText)),
        };
        // The black-hole end-point prefab starts at scale zero.
        prefabs[1].transform.localScale = Vector3.zero;
        // Skip(3) leaves the five score texts, paired in order: green +20, black +30, another
        // colors +10, colored colors +50, jackpot +200.
        foreach (var (prefab, text) in prefabs.Skip(3).Zip(new[] { "+20", "+30", "+10", "+50", "+200" }))
            prefab.GetComponent<TextMeshProUGUI>().text = text;
        FillAll(prefabs);

        // This method makes none of these names before FillAll. They exist only where FillAll made
        // them for a script field; otherwise Named gives null and the line throws.
        Named("spawn1Object").transform.position = new Vector3(-1, 0, 0);
        Named("spawn2Object").transform.position = new Vector3(1, 0, 0);
        Parent("Spawns", "spawn1Object", "spawn2Object");
        // These panels start inactive through the hidden rule, so every child parented here is
        // inactive in the hierarchy too. That is how quitButtonInGameOver, which hidden does not
        // list, starts hidden.
        Parent("pausePanel", "textPause", "effectForTextPause", "resumeButton", "mainMenuButtonInPause", "quitButtonInPause");
        Parent("panelLoseMenu", "textGameOver", "effectForTextGameOver", "returntButton", "restartButton", "mainMenuButtonInGameOver",
            "quitButtonInGameOver", "fireEffectOnGameOverBeforLoseMenu");
        Parent("panelReturn", "battery1Button", "battery2Button", "battery3Button", "textForBatteryAmountWithOneHealth",
            "textForBatteryAmountWithTwoHealth", "textForBatteryAmountWithThreeHealth");

        // Ref makes sure buttonPause exists with a Button and an Image before On adds its
        // listener.
        Ref(typeof(UnityEngine.UI.Button), "buttonPause");
        On("buttonPause", ui.ButtonPauseInGame);
        On("returntButton", () =>
        {
            // Activating panelReturn makes the battery buttons and texts parented under it above
            // active in the hierarchy.
            Named("panelReturn").SetActive(true);
            health.GetAllPlayerPrefs();
        });
        // Every listed name must exist. A null from Named would throw when Sounds reads its name.
        Sounds(new[] { "resumeButton", "mainMenuButtonInPause", "quitButtonInPause", "returntButton", "restartButton", "mainMenuButtonInGameOver",
            "quitButtonInGameOver" }.Select(Named), audio.PlaySoundOnEnterPointerOfMouse, audio.PlaySoundOnClick);
    }
}
