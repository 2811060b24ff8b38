/*
 * Runs an interactive tutorial as a chain of pages: the pause button, turning the ring, the ball,
 * the zone colours, each colour's effect, bonus score, jackpot and a final page. Each public page
 * method calls StopAllCoroutines, hides the previous page's text and buttons, shows its own, and
 * hides the next page's. Because of that, one method serves both a forward step from the page
 * before and a backward step from the page after. Most pages then call a View method, which
 * repaints the 12 zones, resets speed and score, and starts demo coroutines. These include
 * ControlRing, usually BallMovement, and one collision loop per colour, and they share the speed,
 * score and ball-state fields. Start must run first, because every later method uses the
 * components it caches.
 */
using System.Collections;
using PlayFab;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Tutorial controller whose public, argument-free methods are called from outside this class to
/// move between pages or to leave the scene.
/// </summary>
public class TutorialOfGame : MonoBehaviour
{
    [Header("Texts")]
    
    [SerializeField] GameObject textPause;
    [SerializeField] GameObject textFinger;
    [SerializeField] GameObject textBall;
    [SerializeField] GameObject textAboutAllColorsOfZones;
    [SerializeField] GameObject textAboutGreenColor;
    [SerializeField] GameObject textAboutBlueColor;
    [SerializeField] GameObject textAboutYellowColor;
    [SerializeField] GameObject textAboutOrangeColor;
    [SerializeField] GameObject textAboutPurpleColor;
    [SerializeField] GameObject textAboutBlackColor;
    [SerializeField] GameObject textAboutBonusScore;
    [SerializeField] GameObject textAboutJackpot;
    [SerializeField] GameObject textTheEnd;
    [Header("Buttons")]
    [SerializeField] GameObject buttonOkay_AboutPause;
    [SerializeField] GameObject buttonNext_AboutControlRing;
    [SerializeField] GameObject buttonBack_AboutControlRing;
    [SerializeField] GameObject buttonNext_AboutBall;
    [SerializeField] GameObject buttonBack_AboutBall;
    [SerializeField] GameObject buttonNext_AboutAllColorsOfZones;
    [SerializeField] GameObject buttonBack_AboutAllColorsOfZones;
    [SerializeField] GameObject buttonNext_AboutGreenColor;
    [SerializeField] GameObject buttonBack_AboutGreenColor;
    [SerializeField] GameObject buttonNext_AboutBlueColor;
    [SerializeField] GameObject buttonBack_AboutBlueColor;
    [SerializeField] GameObject buttonNext_AboutYellowColor;
    [SerializeField] GameObject buttonBack_AboutYellowColor;
    [SerializeField] GameObject buttonNext_AboutOrangeColor;
    [SerializeField] GameObject buttonBack_AboutOrangeColor;
    [SerializeField] GameObject buttonNext_AboutPurpleColor;
    [SerializeField] GameObject buttonBack_AboutPurpleColor;
    [SerializeField] GameObject buttonNext_AboutBlackColor;
    [SerializeField] GameObject buttonBack_AboutBlackColor;
    [SerializeField] GameObject buttonNext_AboutBonusScore;
    [SerializeField] GameObject buttonBack_AboutBonusScore;
    [SerializeField] GameObject buttonNext_AboutJackpot;
    [SerializeField] GameObject buttonBack_AboutJackpot;
    [SerializeField] GameObject buttonMenu_TheEnd;
    [SerializeField] GameObject buttonBack_TheEnd;
    [Header("UI")]
    [SerializeField] TextMeshProUGUI textScore;
    [SerializeField] TextMeshProUGUI textSpeed;
    [SerializeField] GameObject hpTop;
    [SerializeField] GameObject hpMid;
    [SerializeField] GameObject hpBottom;
    [Header("Zones")]
    [SerializeField] GameObject[] zone;
    /// <summary>
    /// Both arrays run parallel to zone: index i in either one belongs to zone[i]. Start fills
    /// them.
    /// </summary>
    EdgeCollider2D[] edgeCol2dZone;
    SpriteRenderer[] srZone;
    [Header("Balls")]
    [SerializeField] GameObject ball;
    [SerializeField] GameObject miniBall1;
    [SerializeField] GameObject miniBall2;
    [SerializeField] GameObject spawnMiniBalls;
    [SerializeField] GameObject spawnMiniBall1;
    [SerializeField] GameObject spawnMiniBall2;
    /// <summary>
    /// Cached in Start from the ball and the two mini balls. The purple and black demos switch the
    /// colliders and renderers on and off to hide or swap balls without deactivating the objects.
    /// </summary>
    Rigidbody2D rb2dOfBall;
    CircleCollider2D col2dOfBall;
    SpriteRenderer srOfBall;
    Rigidbody2D rb2dOfMiniBall1;
    CircleCollider2D col2dOfMiniBall1;
    SpriteRenderer srOfMiniBall1;
    Rigidbody2D rb2dOfMiniBall2;
    CircleCollider2D col2dOfMiniBall2;
    SpriteRenderer srOfMiniBall2;
    [Header("Other")]
    [SerializeField] GameObject panelBlackInCentral;
    [SerializeField] GameObject ring;
    /// <summary>
    /// Prefabs copied by Instantiate on each black-zone touch. One copy goes at the touched zone
    /// and one at the world origin.
    /// </summary>
    [SerializeField] GameObject effectForStartPointOfBlackHole, effectForEndPointOfBlackHole;
    [SerializeField] AudioSource backgroundTrackInGame;
    /// <summary>
    /// Tints given to the zone SpriteRenderers. White is used where a zone shows the bonus or
    /// jackpot sprite.
    /// </summary>
    [SerializeField] Color white;
    [SerializeField] Color yellow;
    [SerializeField] Color orange;
    [SerializeField] Color green;
    [SerializeField] Color blue;
    [SerializeField] Color purple;
    [SerializeField] Color black;
    [SerializeField] Sprite bonusScore;
    [SerializeField] Sprite jackPot;
    [SerializeField] Sprite whiteBlock;
    [SerializeField] GameObject imageFinger;
    Animation animationOfFinger;
    [SerializeField] GameObject buttonPause;
    Animation animationOfShakeForButtonPause;
    /// <summary>
    /// _speedOfRing scales mouse movement into degrees of ring rotation each frame. _speedOfBall is
    /// read every frame by BallMovement and by the purple loop. timerForBlackHole counts up while
    /// the black demo keeps the ball hidden.
    /// </summary>
    float _speedOfRing, _speedOfBall, volumeSound, timerForBlackHole;
    /// <summary>
    /// Loop counters kept as fields. Each loop runs to its end before any yield, so coroutines that
    /// share numberInCoroutine do not mix their counts.
    /// </summary>
    int numberInStart, numberInCoroutine, _score;
    /// <summary>
    /// nowOneBall picks which branch the purple loop runs. animationOfBlackHole is true while the
    /// black demo's ball is hidden and waiting to come back.
    /// </summary>
    bool nowOneBall, animationOfBlackHole;

    private void Start()
    {
        // Falls back to 5 and 1 when the keys have never been saved.
        _speedOfRing = PlayerPrefs.GetFloat("SpeedOfRing", 5f);
        volumeSound = PlayerPrefs.GetFloat("VolumeOfSound", 1f);
        backgroundTrackInGame.volume = volumeSound;

        rb2dOfBall = ball.GetComponent<Rigidbody2D>();
        col2dOfBall = ball.GetComponent<CircleCollider2D>();
        srOfBall = ball.GetComponent<SpriteRenderer>();

        rb2dOfMiniBall1 = miniBall1.GetComponent<Rigidbody2D>();
        col2dOfMiniBall1 = miniBall1.GetComponent<CircleCollider2D>();
        srOfMiniBall1 = miniBall1.GetComponent<SpriteRenderer>();

        rb2dOfMiniBall2 = miniBall2.GetComponent<Rigidbody2D>();
        col2dOfMiniBall2 = miniBall2.GetComponent<CircleCollider2D>();
        srOfMiniBall2 = miniBall2.GetComponent<SpriteRenderer>();

        // The shake starts at scene start, before any page method has run.
        animationOfShakeForButtonPause = buttonPause.GetComponent<Animation>();
        StartCoroutine(ShakeOfButtonPause());

        animationOfFinger = imageFinger.GetComponent<Animation>();

        // Fixed at 12 entries. A zone array with fewer entries makes this loop throw when it
        // reaches the missing index.
        edgeCol2dZone = new EdgeCollider2D[12];
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            edgeCol2dZone[numberInStart] = zone[numberInStart].GetComponent<EdgeCollider2D>();
        }

        srZone = new SpriteRenderer[12];
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart] = zone[numberInStart].GetComponent<SpriteRenderer>();
        }

    }

    /// <summary>
    /// First page. StopAllCoroutines also stops the shake loop started in Start, so the shake is
    /// started again below.
    /// </summary>
    public void AboutButtonPause()
    {
        StopAllCoroutines();
        
        textPause.SetActive(true);
        buttonOkay_AboutPause.SetActive(true);
        StartCoroutine(ShakeOfButtonPause());

        textFinger.SetActive(false);
        imageFinger.SetActive(false);

        buttonNext_AboutControlRing.SetActive(false);
        buttonBack_AboutControlRing.SetActive(false);
    }

    /// <summary>
    /// Reached forward from the pause page or backward from the ball page. Starts ring control and
    /// the repeating finger animation together.
    /// </summary>
    public void HowRotateRing()
    {
        StopAllCoroutines();

        textPause.SetActive(false);
        buttonOkay_AboutPause.SetActive(false);
        textFinger.SetActive(true);
        imageFinger.SetActive(true);
        buttonNext_AboutControlRing.SetActive(true);
        buttonBack_AboutControlRing.SetActive(true);
        StartCoroutine(ControlRing());
        StartCoroutine(AnimFinger());

        textBall.SetActive(false);
        buttonNext_AboutBall.SetActive(false);
        buttonBack_AboutBall.SetActive(false);
    }

    /// <summary>
    /// Starts the plain bounce loop, which changes no score. BallMovement's first step runs inside
    /// StartCoroutine, before _speedOfBall is set below, so only that first step uses the old
    /// speed. From the next frame the ball moves at 5.
    /// </summary>
    public void AboutBall()
    {
        StopAllCoroutines();

        textFinger.SetActive(false);
        imageFinger.SetActive(false);
        // Turned off here and never turned back on in this class, so it stays hidden on every
        // later page.
        panelBlackInCentral.SetActive(false);
        buttonNext_AboutControlRing.SetActive(false);
        buttonBack_AboutControlRing.SetActive(false);

        textBall.SetActive(true);
        buttonNext_AboutBall.SetActive(true);
        buttonBack_AboutBall.SetActive(true);
        StartCoroutine(BallMovement());
        StartCoroutine(BallCollision());
        _speedOfBall = 5f;

        textAboutAllColorsOfZones.SetActive(false);
        buttonNext_AboutAllColorsOfZones.SetActive(false);
        buttonBack_AboutAllColorsOfZones.SetActive(false);
    }

    /// <summary>
    /// Only stops the earlier coroutines and shows a static colour chart. No ball or ring coroutine
    /// is restarted.
    /// </summary>
    public void AboutAllColorsOfZones()
    {
        StopAllCoroutines();

        textBall.SetActive(false);
        buttonNext_AboutBall.SetActive(false);
        buttonBack_AboutBall.SetActive(false);

        textAboutAllColorsOfZones.SetActive(true);
        buttonNext_AboutAllColorsOfZones.SetActive(true);
        buttonBack_AboutAllColorsOfZones.SetActive(true);
        // Repaints zones 0 to 7 only, so zones 8 to 11 keep whatever tint the previous page left.
        ViewAllColors();

        textAboutGreenColor.SetActive(false);
        buttonNext_AboutGreenColor.SetActive(false);
        buttonBack_AboutGreenColor.SetActive(false);
    }

    /// <summary>
    /// On a backward step from the blue page the zones are still blue until ViewGreenColor repaints
    /// all 12.
    /// </summary>
    public void AboutGreenColor()
    {
        StopAllCoroutines();

        textAboutAllColorsOfZones.SetActive(false);
        buttonNext_AboutAllColorsOfZones.SetActive(false);
        buttonBack_AboutAllColorsOfZones.SetActive(false);

        textAboutGreenColor.SetActive(true);
        buttonNext_AboutGreenColor.SetActive(true);
        buttonBack_AboutGreenColor.SetActive(true);
        ViewGreenColor();

        textAboutBlueColor.SetActive(false);
        buttonNext_AboutBlueColor.SetActive(false);
        buttonBack_AboutBlueColor.SetActive(false);
    }

    public void AboutBlueColor()
    {
        StopAllCoroutines();

        textAboutGreenColor.SetActive(false);
        buttonNext_AboutGreenColor.SetActive(false);
        buttonBack_AboutGreenColor.SetActive(false);

        textAboutBlueColor.SetActive(true);
        buttonNext_AboutBlueColor.SetActive(true);
        buttonBack_AboutBlueColor.SetActive(true);
        ViewBlueColor();

        textAboutYellowColor.SetActive(false);
        buttonNext_AboutYellowColor.SetActive(false);
        buttonBack_AboutYellowColor.SetActive(false);
    }

    /// <summary>
    /// The yellow demo shows the health display. ViewYellowColor turns the bottom part on and its
    /// loop toggles the middle and top parts.
    /// </summary>
    public void AboutYellowColor()
    {
        StopAllCoroutines();

        textAboutBlueColor.SetActive(false);
        buttonNext_AboutBlueColor.SetActive(false);
        buttonBack_AboutBlueColor.SetActive(false);

        textAboutYellowColor.SetActive(true);
        buttonNext_AboutYellowColor.SetActive(true);
        buttonBack_AboutYellowColor.SetActive(true);
        ViewYellowColor();

        textAboutOrangeColor.SetActive(false);
        buttonNext_AboutOrangeColor.SetActive(false);
        buttonBack_AboutOrangeColor.SetActive(false);
    }

    /// <summary>
    /// The orange demo uses the same health display but removes parts on each touch.
    /// </summary>
    public void AboutOrangeColor()
    {
        StopAllCoroutines();

        textAboutYellowColor.SetActive(false);
        buttonNext_AboutYellowColor.SetActive(false);
        buttonBack_AboutYellowColor.SetActive(false);

        textAboutOrangeColor.SetActive(true);
        buttonNext_AboutOrangeColor.SetActive(true);
        buttonBack_AboutOrangeColor.SetActive(true);
        ViewOrangeColor();

        textAboutPurpleColor.SetActive(false);
        buttonNext_AboutPurpleColor.SetActive(false);
        buttonBack_AboutPurpleColor.SetActive(false);
    }

    /// <summary>
    /// ViewPurpleColor starts no BallMovement, because the purple loop sets the velocities of the
    /// single ball or the mini balls itself.
    /// </summary>
    public void AboutPurpleColor()
    {
        StopAllCoroutines();

        textAboutOrangeColor.SetActive(false);
        buttonNext_AboutOrangeColor.SetActive(false);
        buttonBack_AboutOrangeColor.SetActive(false);

        textAboutPurpleColor.SetActive(true);
        buttonNext_AboutPurpleColor.SetActive(true);
        buttonBack_AboutPurpleColor.SetActive(true);
        ViewPurpleColor();

        textAboutBlackColor.SetActive(false);
        buttonNext_AboutBlackColor.SetActive(false);
        buttonBack_AboutBlackColor.SetActive(false);
    }

    /// <summary>
    /// A backward step from the bonus page also lands here, and ViewBlackColor replaces the bonus
    /// sprites on all 12 zones.
    /// </summary>
    public void AboutBlackColor()
    {
        StopAllCoroutines();

        textAboutPurpleColor.SetActive(false);
        buttonNext_AboutPurpleColor.SetActive(false);
        buttonBack_AboutPurpleColor.SetActive(false);

        textAboutBlackColor.SetActive(true);
        buttonNext_AboutBlackColor.SetActive(true);
        buttonBack_AboutBlackColor.SetActive(true);
        ViewBlackColor();

        textAboutBonusScore.SetActive(false);
        buttonNext_AboutBonusScore.SetActive(false);
        buttonBack_AboutBonusScore.SetActive(false);
    }

    public void AboutBonusScore()
    {
        StopAllCoroutines();

        textAboutBlackColor.SetActive(false);
        buttonNext_AboutBlackColor.SetActive(false);
        buttonBack_AboutBlackColor.SetActive(false);

        textAboutBonusScore.SetActive(true);
        buttonNext_AboutBonusScore.SetActive(true);
        buttonBack_AboutBonusScore.SetActive(true);
        ViewBonusScore();

        textAboutJackpot.SetActive(false);
        buttonNext_AboutJackpot.SetActive(false);
        buttonBack_AboutJackpot.SetActive(false);
    }

    /// <summary>
    /// Leaves the ball's collider and renderer as they are. Both pages that lead here keep them
    /// enabled.
    /// </summary>
    public void AboutJackpot()
    {
        StopAllCoroutines();

        textAboutBonusScore.SetActive(false);
        buttonNext_AboutBonusScore.SetActive(false);
        buttonBack_AboutBonusScore.SetActive(false);

        textAboutJackpot.SetActive(true);
        buttonNext_AboutJackpot.SetActive(true);
        buttonBack_AboutJackpot.SetActive(true);
        ViewJackpot();

        textTheEnd.SetActive(false);
        buttonMenu_TheEnd.SetActive(false);
        buttonBack_TheEnd.SetActive(false);
    }

    /// <summary>
    /// Calls no View method, so no demo coroutine runs and the zones keep the jackpot look.
    /// </summary>
    public void TheEnd()
    {
        StopAllCoroutines();

        textAboutJackpot.SetActive(false);
        buttonNext_AboutJackpot.SetActive(false);
        buttonBack_AboutJackpot.SetActive(false);

        textTheEnd.SetActive(true);
        buttonMenu_TheEnd.SetActive(true);
        buttonBack_TheEnd.SetActive(true);
    }

    /// <summary>
    /// Each of zones 0 to 5 gets one colour. Zones 6 and 7 are tinted white so their bonus and
    /// jackpot sprites show in their own colours, since a SpriteRenderer tint multiplies the
    /// sprite.
    /// </summary>
    void ViewAllColors()
    {
        srZone[0].color = yellow;
        srZone[1].color = orange;
        srZone[2].color = green;
        srZone[3].color = blue;
        srZone[4].color = purple;
        srZone[5].color = black;
        srZone[6].color = white;
        srZone[7].color = white;
        srZone[6].sprite = bonusScore;
        srZone[7].sprite = jackPot;
    }

    void ViewGreenColor()
    {
        // Reuses numberInStart as the counter. No coroutine reads this field, so its value after
        // the loop does not matter.
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = green;
        }
        // Undoes the two sprites set by ViewAllColors. The other zones' sprites are not touched
        // here.
        srZone[6].sprite = whiteBlock;
        srZone[7].sprite = whiteBlock;
        // Green starts at speed 5 and counts up. The loop resets it when it reaches 10.
        _speedOfBall = 5f; _score = 0;
        textScore.text = "" + _score;
        // F1 gives one decimal place, for example 5.4 after one green touch.
        textSpeed.text = _speedOfBall.ToString("F1");
        // Recentres the ball so the demo starts from the ring's middle, wherever the previous page
        // left the ball.
        ball.transform.position = Vector3.zero;

        StartCoroutine(BallCollisionWithGreen());
        StartCoroutine(BallMovement());
        StartCoroutine(ControlRing());
    }

    void ViewBlueColor()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = blue;
        }
        srZone[6].sprite = whiteBlock;
        srZone[7].sprite = whiteBlock;
        // Blue starts at 10 and counts down. The loop resets it when it falls to 5.
        _speedOfBall = 10f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        ball.transform.position = Vector3.zero;

        StartCoroutine(BallCollisionWithBlue());
        StartCoroutine(BallMovement());
        StartCoroutine(ControlRing());
    }

    void ViewYellowColor()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = yellow;
        }
        srZone[6].sprite = whiteBlock;
        srZone[7].sprite = whiteBlock;
        _speedOfBall = 5f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        ball.transform.position = Vector3.zero;
        // Only the bottom part is switched on here. The middle and top parts keep their state from
        // earlier visits until the loop toggles them.
        hpBottom.SetActive(true);

        StartCoroutine(BallCollisionWithYellow());
        StartCoroutine(BallMovement());
        StartCoroutine(ControlRing());
    }

    void ViewOrangeColor()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = orange;
        }
        srZone[6].sprite = whiteBlock;
        srZone[7].sprite = whiteBlock;
        _speedOfBall = 5f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        ball.transform.position = Vector3.zero;
        // A backward step from the purple page can leave the mini balls shown and the main ball
        // hidden. These lines bring back the single main ball and stop the mini balls.
        col2dOfMiniBall1.enabled = false;
        col2dOfMiniBall2.enabled = false;
        srOfMiniBall1.enabled = false;
        srOfMiniBall2.enabled = false;
        rb2dOfMiniBall1.velocity = Vector3.zero;
        rb2dOfMiniBall2.velocity = Vector3.zero;
        col2dOfBall.enabled = true;
        srOfBall.enabled = true;

        StartCoroutine(BallCollisionWithOrange());
        StartCoroutine(BallMovement());
        StartCoroutine(ControlRing());
    }

    void ViewPurpleColor()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = purple;
        }
        srZone[6].sprite = whiteBlock;
        srZone[7].sprite = whiteBlock;
        _speedOfBall = 3f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        // Puts the purple loop in its single-ball branch, so the first zone touch splits the ball.
        nowOneBall = true;
        ball.transform.position = Vector3.zero;
        col2dOfBall.enabled = true;
        srOfBall.enabled = true;

        StartCoroutine(BallCollisionWithPurple());
        StartCoroutine(ControlRing());
    }

    void ViewBlackColor()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = black;
            srZone[numberInStart].sprite = whiteBlock;
        }
        _speedOfBall = 5f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        ball.transform.position = Vector3.zero;
        // Clears a vanish left from an earlier visit so the ball is not hidden at the start.
        animationOfBlackHole = false;
        timerForBlackHole = 0;
        // The purple demo can leave the mini balls shown and the main ball hidden. These lines
        // restore the single ball before the black demo starts.
        col2dOfMiniBall1.enabled = false;
        col2dOfMiniBall2.enabled = false;
        srOfMiniBall1.enabled = false;
        srOfMiniBall2.enabled = false;
        rb2dOfMiniBall1.velocity = Vector3.zero;
        rb2dOfMiniBall2.velocity = Vector3.zero;
        col2dOfBall.enabled = true;
        srOfBall.enabled = true;

        StartCoroutine(ControlRing());
        StartCoroutine(BallCollisionWithBlack());
        StartCoroutine(BallMovement());
    }

    void ViewBonusScore()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = white;
            srZone[numberInStart].sprite = bonusScore;
        }
        _speedOfBall = 5f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        ball.transform.position = Vector3.zero;
        // The black demo can leave the ball hidden mid-vanish, so it is re-enabled here before
        // scoring starts.
        col2dOfBall.enabled = true;
        srOfBall.enabled = true;

        StartCoroutine(BallCollisionWithBonusScore());
        StartCoroutine(BallMovement());
        StartCoroutine(ControlRing());
    }

    void ViewJackpot()
    {
        for (numberInStart = 0; numberInStart <= 11; numberInStart++)
        {
            srZone[numberInStart].color = white;
            srZone[numberInStart].sprite = jackPot;
        }
        _speedOfBall = 5f; _score = 0;
        textScore.text = "" + _score;
        textSpeed.text = _speedOfBall.ToString("F1");
        ball.transform.position = Vector3.zero;

        StartCoroutine(BallCollisionWithJackpot());
        StartCoroutine(BallMovement());
        StartCoroutine(ControlRing());
    }

    public void BackToMainMenu()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }

    /// <summary>
    /// Replays the shake every 2 seconds. It ends only through StopAllCoroutines on a page change.
    /// </summary>
    IEnumerator ShakeOfButtonPause()
    {
        while (true)
        {
            animationOfShakeForButtonPause.Play();
            yield return new WaitForSeconds(2f);
        }
    }

    IEnumerator AnimFinger()
    {
        while (true)
        {
            animationOfFinger.Play();
            yield return new WaitForSeconds(1f);
        }
    }

    /// <summary>
    /// GetAxis on the mouse axes returns this frame's pointer movement, and both axes rotate the
    /// ring about z. For example, X 0.4 and Y −0.1 at speed 5 give 2 − 0.5 = 1.5 degrees this
    /// frame.
    /// </summary>
    IEnumerator ControlRing()
    {
        while (true)
        {
            ring.transform.Rotate(0, 0, Input.GetAxis("Mouse X") * _speedOfRing);
            ring.transform.Rotate(0, 0, Input.GetAxis("Mouse Y") * _speedOfRing);
            yield return null;
        }
    }

    /// <summary>
    /// Sets the velocity every frame along the ball's local down axis, so the rotation set by the
    /// collision loops steers the ball. For example, a speed of 5 gives 5 units per second.
    /// </summary>
    IEnumerator BallMovement()
    {
        while (true)
        {
            rb2dOfBall.velocity = ball.transform.up * -_speedOfBall;
            yield return null;
        }
    }

    /// <summary>
    /// Bounces the ball off zones with no score or speed change, checking every frame.
    /// </summary>
    IEnumerator BallCollision()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    // Angle of the line from the ball to the ring centre, in degrees. For example,
                    // a ball at (3,0) and a ring at (0,0) give (−3,0) and 180.
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    // Random.Range on ints excludes its upper end, so the offset is 45 to 134. In
                    // the example, an offset of 90 gives 270, which turns local up to +x, so the
                    // ball moves along −x straight to the centre. Offsets of 45 and 134 bend that
                    // path by about ±45 degrees, so each bounce heads back inward.
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
                }
            }
            yield return null;
        }
    }

    /// <summary>
    /// Checks every 0.05 seconds. Each touch adds 0.4 to the speed and 20 to the score. From 5,
    /// twelve touches give 9.8 and the thirteenth gives 10.2, which triggers the reset after the
    /// loop with the score at 260.
    /// </summary>
    IEnumerator BallCollisionWithGreen()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
                    _speedOfBall += 0.4f;
                    _score += 20;
                    textScore.text = "" + _score;
                    textSpeed.text = _speedOfBall.ToString("F1");
                }
            }
            // Checked once per tick after all 12 zones, so several touches in one tick can raise
            // the speed past 10 before the reset.
            if (_speedOfBall >= 10f)
            {
                _score = 0;
                _speedOfBall = 5f;
                textScore.text = "" + _score;
                textSpeed.text = _speedOfBall.ToString("F1");
                ball.transform.position = Vector3.zero;
            }
            // With a 0.05 second wait, a touch is counted only if it is still in contact at a
            // check, and one lasting several checks is counted on each.
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Each touch removes 0.2 from the speed and adds 10 to the score. From 10, roughly 25 touches
    /// reach 5 (10 − 25 × 0.2), subject to float rounding. At that point the speed goes back to 10,
    /// the score goes to 0 and the ball is recentred.
    /// </summary>
    IEnumerator BallCollisionWithBlue()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
                    _speedOfBall -= 0.2f;
                    _score += 10;
                    textScore.text = "" + _score;
                    textSpeed.text = _speedOfBall.ToString("F1");
                }
            }
            if (_speedOfBall <= 5f)
            {
                _score = 0;
                _speedOfBall = 10f;
                textScore.text = "" + _score;
                textSpeed.text = _speedOfBall.ToString("F1");
                ball.transform.position = Vector3.zero;
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Cycles the middle and top health parts with a period of three touches. If both are off, the
    /// first touch turns the middle on, the second turns the top on, and the third turns both off.
    /// </summary>
    IEnumerator BallCollisionWithYellow()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);

                    if (hpMid.activeInHierarchy && hpTop.activeInHierarchy)
                    {
                        hpMid.SetActive(false);
                        hpTop.SetActive(false);
                    }
                    else if (hpMid.activeInHierarchy == false)
                    {
                        hpMid.SetActive(true);
                    }
                    else if (hpTop.activeInHierarchy == false)
                    {
                        hpTop.SetActive(true);
                    }
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Removes one health part per touch: top first, then middle, then bottom. A fourth touch, with
    /// all three off, turns all three back on, so the cycle is four touches.
    /// </summary>
    IEnumerator BallCollisionWithOrange()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);

                    if (hpTop.activeInHierarchy)
                    {
                        hpTop.SetActive(false);
                    }
                    else if (hpMid.activeInHierarchy)
                    {
                        hpMid.SetActive(false);
                    }
                    else if (hpBottom.activeInHierarchy)
                    {
                        hpBottom.SetActive(false);
                    }
                    else
                    {
                        hpTop.SetActive(true);
                        hpMid.SetActive(true);
                        hpBottom.SetActive(true);
                    }
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// The whole branch runs for each of the 12 indexes in a tick, so velocity and aiming are set
    /// 12 times per pass. A split or merge partway through a pass sends the remaining indexes into
    /// the other branch in that same pass.
    /// </summary>
    IEnumerator BallCollisionWithPurple()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (nowOneBall)
                {
                    // The velocity is set here rather than in BallMovement, so it changes only
                    // every 0.05 seconds while this loop waits.
                    rb2dOfBall.velocity = ball.transform.up * -_speedOfBall;
                    Vector3 vectorToTarget = ball.transform.position - spawnMiniBalls.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    // Turns spawnMiniBalls so its local x axis points from itself to the ball.
                    spawnMiniBalls.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                    if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                    {
                        // Split: the main ball is hidden and stopped, and both mini balls appear
                        // at their spawn points. Each mini ball is aimed inward with the same 45
                        // to 134 degree offset used for bounces.
                        col2dOfBall.enabled = false;
                        srOfBall.enabled = false;
                        rb2dOfBall.velocity = Vector3.zero;
                        col2dOfMiniBall1.enabled = true;
                        srOfMiniBall1.enabled = true;
                        col2dOfMiniBall2.enabled = true;
                        srOfMiniBall2.enabled = true;
                        miniBall1.transform.position = spawnMiniBall1.transform.position;
                        Vector3 vectorToTarget2 = ring.transform.position - miniBall1.transform.position;
                        float angle2 = Mathf.Atan2(vectorToTarget2.y, vectorToTarget2.x) * Mathf.Rad2Deg;
                        miniBall1.transform.rotation = Quaternion.AngleAxis(angle2 + Random.Range(45, 135), Vector3.forward);
                        miniBall2.transform.position = spawnMiniBall2.transform.position;
                        Vector3 vectorToTarget3 = ring.transform.position - miniBall2.transform.position;
                        float angle3 = Mathf.Atan2(vectorToTarget3.y, vectorToTarget3.x) * Mathf.Rad2Deg;
                        miniBall2.transform.rotation = Quaternion.AngleAxis(angle3 + Random.Range(45, 135), Vector3.forward);
                        nowOneBall = false;
                    }
                }
                else
                {
                    rb2dOfMiniBall1.velocity = miniBall1.transform.up * -_speedOfBall;
                    rb2dOfMiniBall2.velocity = miniBall2.transform.up * -_speedOfBall;
                    // Either mini ball touching any zone merges them back into the main ball.
                    if (col2dOfMiniBall1.IsTouching(edgeCol2dZone[numberInCoroutine])
                        || col2dOfMiniBall2.IsTouching(edgeCol2dZone[numberInCoroutine]))
                    {
                        col2dOfMiniBall1.enabled = false;
                        col2dOfMiniBall2.enabled = false;
                        srOfMiniBall1.enabled = false;
                        srOfMiniBall2.enabled = false;
                        rb2dOfMiniBall1.velocity = Vector3.zero;
                        rb2dOfMiniBall2.velocity = Vector3.zero;
                        col2dOfBall.enabled = true;
                        srOfBall.enabled = true;
                        // The main ball always reappears at miniBall1's position, even when
                        // miniBall2 made the touch.
                        ball.transform.position = miniBall1.transform.position;
                        Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                        ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
                        nowOneBall = true;
                    }
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Checks every 0.5 seconds. A touch hides and stops the ball, moves it to the origin, and
    /// places one effect at the touched zone and one at the origin.
    /// </summary>
    IEnumerator BallCollisionWithBlack()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    col2dOfBall.enabled = false;
                    srOfBall.enabled = false;
                    animationOfBlackHole = true;
                    rb2dOfBall.velocity = Vector2.zero;
                    // BallMovement keeps running and sets a velocity from the next frame, so the
                    // hidden ball drifts from the origin. The reappear step below recentres it for
                    // that reason.
                    ball.transform.position = Vector2.zero;
                    // Uses the touched zone's transform position, not the contact point. Each
                    // touch makes a new copy of each effect.
                    Instantiate(effectForStartPointOfBlackHole, edgeCol2dZone[numberInCoroutine].transform.position, Quaternion.identity);
                    Instantiate(effectForEndPointOfBlackHole, Vector2.zero, Quaternion.identity);
                }
            }
            // The touch tick itself adds 0.3, then 0.6, then 0.90000004 (float rounding), then
            // 1.2. The ball therefore reappears on the third tick after the touch, about 1.5
            // seconds later.
            if (animationOfBlackHole)
            {
                timerForBlackHole += 0.3f;
                if (timerForBlackHole >= 1f)
                {
                    ball.transform.position = Vector2.zero;
                    animationOfBlackHole = false;
                    timerForBlackHole = 0;
                    srOfBall.enabled = true;
                    col2dOfBall.enabled = true;
                }
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Each touch adds 50 to the score and leaves the speed unchanged. The speed text is still
    /// refreshed.
    /// </summary>
    IEnumerator BallCollisionWithBonusScore()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
                    _score += 50;
                    textScore.text = "" + _score;
                    textSpeed.text = _speedOfBall.ToString("F1");
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }

    /// <summary>
    /// Same bounce as the bonus loop, but each touch adds 200 to the score.
    /// </summary>
    IEnumerator BallCollisionWithJackpot()
    {
        while (true)
        {
            for (numberInCoroutine = 0; numberInCoroutine <= 11; numberInCoroutine++)
            {
                if (col2dOfBall.IsTouching(edgeCol2dZone[numberInCoroutine]))
                {
                    Vector3 vectorToTarget = ring.transform.position - ball.transform.position;
                    float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                    ball.transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
                    _score += 200;
                    textScore.text = "" + _score;
                    textSpeed.text = _speedOfBall.ToString("F1");
                }
            }
            yield return new WaitForSeconds(0.05f);
        }
    }
}
