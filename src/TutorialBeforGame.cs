/*
 * Runs a six-screen tutorial before the game. The public ScreenN methods swap which texts and
 * buttons are visible and which coroutines run. Start caches components of the ball, the mini
 * balls and twelve zones, then opens Screen1. The coroutines drive the demo: AboutRingAndBall
 * turns the ring from pointer input and pushes the ball forward each frame, BallCollision re-aims
 * the ball roughly toward the ring after a contact, and the blinking loops flash parts of the UI.
 * BackToMainMenu leaves the scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class TutorialBeforGame : MonoBehaviour
{
    [Header("Texts")]
    [SerializeField] private GameObject text_Screen1;
    [SerializeField] private GameObject text_Screen2;
    [SerializeField] private GameObject text_Screen3;
    [SerializeField] private GameObject text_Screen4;
    [SerializeField] private GameObject text_Screen5;
    [SerializeField] private GameObject text_Screen6;

    [Header("Texts in Canvas")]
    [SerializeField] private GameObject text_Green;
    [SerializeField] private GameObject text_Blue;
    [SerializeField] private GameObject text_Orange;
    [SerializeField] private GameObject text_Yellow;
    [SerializeField] private GameObject text_Purple;
    [SerializeField] private GameObject text_Black;
    [SerializeField] private GameObject text_Bonus;
    [SerializeField] private GameObject text_Jackpot;

    [Header("Buttons")]
    [SerializeField] private GameObject buttonNext_Screen1;
    [SerializeField] private GameObject buttonNext_Screen2;
    [SerializeField] private GameObject buttonBack_Screen2;
    [SerializeField] private GameObject buttonNext_Screen3;
    [SerializeField] private GameObject buttonBack_Screen3;
    [SerializeField] private GameObject buttonNext_Screen4;
    [SerializeField] private GameObject buttonBack_Screen4;
    [SerializeField] private GameObject buttonNext_Screen5;
    [SerializeField] private GameObject buttonBack_Screen5;
    [SerializeField] private GameObject buttonMenu_Screen6;
    [SerializeField] private GameObject buttonBack_Screen6;


    [Header("UI")]
    [SerializeField] private TextMeshProUGUI textScore;
    [SerializeField] private TextMeshProUGUI textSpeed;
    [SerializeField] private GameObject hpTop;
    [SerializeField] private GameObject hpMid;
    [SerializeField] private GameObject hpBottom;
    [SerializeField] private GameObject canvasIntoRing;


    [Header("Zones")]
    [SerializeField] private GameObject[] zone;
    /// <summary>
    /// Filled in Start from the first 12 entries of zone, so the zone array must hold at least 12
    /// objects.
    /// </summary>
    private EdgeCollider2D[] edgeCol2dZone;
    private SpriteRenderer[] srZone;


    [Header("Balls")]
    [SerializeField] private GameObject ball;
    [SerializeField] private GameObject miniBall1;
    [SerializeField] private GameObject miniBall2;
    [SerializeField] private GameObject spawnMiniBalls;
    [SerializeField] private GameObject spawnMiniBall1;
    [SerializeField] private GameObject spawnMiniBall2;

    private Rigidbody2D rb2dOfBall;
    private CircleCollider2D col2dOfBall;
    private SpriteRenderer srOfBall;

    private Rigidbody2D rb2dOfMiniBall1;
    private CircleCollider2D col2dOfMiniBall1;
    private SpriteRenderer srOfMiniBall1;
    
    private Rigidbody2D rb2dOfMiniBall2;
    private CircleCollider2D col2dOfMiniBall2;
    private SpriteRenderer srOfMiniBall2;


    [Header("Other")]
    [SerializeField] private GameObject speedBorderForBlinking;
    [SerializeField] private GameObject BateryBodyForBlinking;
    [SerializeField] private GameObject panelBlackInCentral;
    [SerializeField] private GameObject ring;
    [SerializeField] private GameObject effectForStartPointOfBlackHole;
    [SerializeField] private GameObject effectForEndPointOfBlackHole;
    [SerializeField] private AudioSource backgroundTrackInGame;

    [SerializeField] private Color white;
    [SerializeField] private Color yellow;
    [SerializeField] private Color orange;
    [SerializeField] private Color green;
    [SerializeField] private Color blue;
    [SerializeField] private Color purple;
    [SerializeField] private Color black;
    [SerializeField] private Sprite bonusScore;
    [SerializeField] private Sprite jackPot;
    [SerializeField] private Sprite whiteBlock;

    [SerializeField] private GameObject imageFinger;
    private Animation animationOfFinger;

    [SerializeField] private GameObject buttonPause;
    private Animation animationOfShakeForButtonPause;


    private float _speedOfRing;
    /// <summary>
    /// Speed along the ball's local down axis, set to 3 by Screen1 and applied every frame in
    /// AboutRingAndBall.
    /// </summary>
    private float _speedOfBall;
    private float volumeSound;
    private float timerForBlackHole;

    private int numberInStart;
    private int numberInCoroutine;
    private int _score;

    private bool nowOneBall;
    private bool animationOfBlackHole;


    // Start is called before the first frame update
    void Start()
    {
        _speedOfRing = PlayerPrefs.GetFloat("SpeedOfRing", 5);
        // The volume the settings screen saves under VolumeOfSound sets the music level,
        // defaulting to full volume 1.
        volumeSound = PlayerPrefs.GetFloat("VolumeOfSound", 1);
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

        animationOfShakeForButtonPause = buttonPause.GetComponent<Animation>();
        animationOfFinger = imageFinger.GetComponent<Animation>();

        edgeCol2dZone = new EdgeCollider2D[12];
        numberInStart = 0;
        // Indices 0 to 11 cover twelve zones. Their order matters because ViewAllColors and
        // ViewAllZonesWithWhiteColor address specific zones by number.
        while(numberInStart <= 11)
        {
            edgeCol2dZone[numberInStart] = zone[numberInStart].GetComponent<EdgeCollider2D>();
            numberInStart++;
        }

        srZone = new SpriteRenderer[12];
        numberInStart = 0;
        while(numberInStart <= 11)
        {
            srZone[numberInStart] = zone[numberInStart].GetComponent<SpriteRenderer>();
            numberInStart++;
        }

        Screen1();
    }

    /// <summary>
    /// Besides showing screen one, this hides the elements of screen two, so leaving screen two for
    /// this one keeps only screen one's text and Next button visible.
    /// </summary>
    public void Screen1()
    {
        StopAllCoroutines();          // чтобы при переключении на следущую тройку экраном не было накладок вотуальных кнопок с управлением экранами

        ball.SetActive(true);
        ViewAllZonesWithWhiteColor();
        _speedOfBall = 3;
        imageFinger.SetActive(true);

        text_Screen1.SetActive(true);
        buttonNext_Screen1.SetActive(true);
        

        // Starting these only after StopAllCoroutines keeps one copy of each loop; two
        // AboutRingAndBall loops would rotate the ring twice per frame.
        StartCoroutine(AboutRingAndBall());
        StartCoroutine(BallCollision());
        StartCoroutine(AnimFinger());

        text_Screen2.SetActive(false);
        buttonNext_Screen2.SetActive(false);
        buttonBack_Screen2.SetActive(false);
    }

    /// <summary>
    /// Screens 2 to 5 share one pattern. Each hides the previous screen's elements, shows its own,
    /// then hides the next screen's, so arriving from either neighbour leaves one screen visible.
    /// Here the ball is hidden and the zones show their colors.
    /// </summary>
    public void Screen2()
    {
        StopAllCoroutines();
        ball.SetActive(false);
        imageFinger.SetActive(false);
        
        text_Screen1.SetActive(false);
        buttonNext_Screen1.SetActive(false);
        
        ViewAllColors();
        

        StartCoroutine(AboutRingAndBall());


        text_Screen2.SetActive(true);
        buttonNext_Screen2.SetActive(true);
        buttonBack_Screen2.SetActive(true);
        // When BlinkingOfSpeedBorder started by Screen3 is stopped above, it may have left the
        // border visible, so it is switched off here.
        speedBorderForBlinking.SetActive(false);
        text_Green.SetActive(false);
        text_Blue.SetActive(false);

        text_Screen3.SetActive(false);
        buttonNext_Screen3.SetActive(false);
        buttonBack_Screen3.SetActive(false);
    }
    public void Screen3()
    {
        StopAllCoroutines();
        text_Screen2.SetActive(false);
        buttonNext_Screen2.SetActive(false);
        buttonBack_Screen2.SetActive(false);

        text_Screen3.SetActive(true);
        text_Green.SetActive(true);
        text_Blue.SetActive(true);
        buttonNext_Screen3.SetActive(true);
        buttonBack_Screen3.SetActive(true);

        StartCoroutine(BlinkingOfSpeedBorder());
        StartCoroutine(AboutRingAndBall());

        // The same applies to the battery blink that Screen4 starts, when moving from Screen4 back
        // to this screen.
        BateryBodyForBlinking.SetActive(false);
        text_Orange.SetActive(false);
        text_Yellow.SetActive(false);

        text_Screen4.SetActive(false);
        buttonNext_Screen4.SetActive(false);
        buttonBack_Screen4.SetActive(false);
    }

    public void Screen4()
    {
        StopAllCoroutines();

        text_Screen3.SetActive(false);
        buttonNext_Screen3.SetActive(false);
        buttonBack_Screen3.SetActive(false);
        // Stopping BlinkingOfSpeedBorder can leave the border on, so it is hidden explicitly.
        speedBorderForBlinking.SetActive(false);

        text_Screen4.SetActive(true);
        text_Orange.SetActive(true);
        text_Yellow.SetActive(true);
        buttonNext_Screen4.SetActive(true);
        buttonBack_Screen4.SetActive(true);

        StartCoroutine(BlinkingOfBateryBody());
        StartCoroutine(AboutRingAndBall());

        text_Purple.SetActive(false);
        text_Black.SetActive(false);
        text_Bonus.SetActive(false);
        text_Jackpot.SetActive(false);

        text_Screen5.SetActive(false);
        buttonNext_Screen5.SetActive(false);
        buttonBack_Screen5.SetActive(false);
    }

    public void Screen5()
    {
        StopAllCoroutines();
        text_Screen4.SetActive(false);
        buttonNext_Screen4.SetActive(false);
        buttonBack_Screen4.SetActive(false);
        BateryBodyForBlinking.SetActive(false);

        ViewAllColors();
        text_Screen5.SetActive(true);
        text_Green.SetActive(true);
        text_Blue.SetActive(true);
        text_Orange.SetActive(true);
        text_Yellow.SetActive(true);
        text_Purple.SetActive(true);
        text_Black.SetActive(true);
        text_Bonus.SetActive(true);
        text_Jackpot.SetActive(true);
        buttonNext_Screen5.SetActive(true);
        buttonBack_Screen5.SetActive(true);

        StartCoroutine(AboutRingAndBall());

        text_Screen6.SetActive(false);
        buttonMenu_Screen6.SetActive(false);
        buttonBack_Screen6.SetActive(false);
    }

    /// <summary>
    /// Unlike the other screens, this does not call StopAllCoroutines, so the ring control started
    /// by Screen5 keeps running while the zones return to white.
    /// </summary>
    public void Screen6()
    {
        ViewAllZonesWithWhiteColor();

        text_Screen5.SetActive(false);
        buttonNext_Screen5.SetActive(false);
        buttonBack_Screen5.SetActive(false);
        text_Green.SetActive(false);
        text_Blue.SetActive(false);
        text_Orange.SetActive(false);
        text_Yellow.SetActive(false);
        text_Purple.SetActive(false);
        text_Black.SetActive(false);
        text_Bonus.SetActive(false);
        text_Jackpot.SetActive(false);

        text_Screen6.SetActive(true);
        buttonMenu_Screen6.SetActive(true);
        buttonBack_Screen6.SetActive(true);
    }

    /// <summary>
    /// Colors zones 8 to 11, 0 and 1, and gives zones 2 and 3 the bonus and jackpot sprites; zones
    /// 4 to 7 are left unchanged. ViewAllZonesWithWhiteColor reverses exactly these eight changes.
    /// </summary>
    void ViewAllColors()
    {
        srZone[8].color = yellow;
        srZone[9].color = orange;
        srZone[10].color = green;
        srZone[11].color = blue;
        srZone[0].color = purple;
        srZone[1].color = black;
        srZone[2].sprite = bonusScore;
        srZone[3].sprite = jackPot;
    }

    void ViewAllZonesWithWhiteColor()
    {
        srZone[8].color = white;
        srZone[9].color = white;
        srZone[10].color = white;
        srZone[11].color = white;
        srZone[0].color = white;
        srZone[1].color = white;
        srZone[2].sprite = whiteBlock;
        srZone[3].sprite = whiteBlock;
    }

    public void BackToMainMenu()
    {
        // Loads the scene at build index 0.
        SceneManager.LoadScene(0);
    }


    IEnumerator AnimFinger()                   // анимация пальца
    {
        while(true)
        {
            animationOfFinger.Play();
            // The finger animation restarts once per second.
            yield return new WaitForSeconds(1);
        }
    }

    IEnumerator AboutRingAndBall()       // кольцо и мячик
    {
        while (true)
        {
            // On Android the ring turns only while the touch is held past its first frame. On
            // other platforms, mouse movement turns it with no button needed.
            if(Application.platform == RuntimePlatform.Android)    // если билд на андроид
            {
                if(Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && Input.GetMouseButton(0))   // если в одно и то же время клик ЛКМ И есть НЕ (единичное НАЖАТИЕ внутри кадра) И когда ВСЕ ЕЩЕ жмешь клик ЛКМ
                {
                    ring.transform.Rotate(0, 0, Input.GetAxis("Mouse X") * 4);  // вращать кольцо только по оси Х
                    // Both axes feed the same z rotation at 4 degrees per unit of axis input, so
                    // horizontal and vertical drags both spin the ring.
                    ring.transform.Rotate(0, 0, Input.GetAxis("Mouse Y") * 4);
                }
            }                                                             // end if android
            else
            {
                ring.transform.Rotate(0, 0, Input.GetAxis("Mouse X") * 4);  // вращать кольцо только по оси Х
                ring.transform.Rotate(0, 0, Input.GetAxis("Mouse Y") * 4);
            }                                    // end else


            // Velocity is reset every frame to the ball's local down direction times _speedOfBall,
            // so once BallCollision turns the ball, the next frame moves it along the new heading
            // at the same speed.
            rb2dOfBall.velocity = ball.transform.up * -_speedOfBall;

            yield return null;
        }
    }

    IEnumerator BallCollision()                // это относится к управлением шарика
    {
        while (true)
        {
            // Without a mask argument, IsTouchingLayers checks all layers, so contact with any
            // collider triggers a new heading.
            if(col2dOfBall.IsTouchingLayers())
            {
                Vector3 localPosition = ring.transform.position - ball.transform.position;
                float angle = Mathf.Atan2(localPosition.y, localPosition.x) * Mathf.Rad2Deg;
                // Because velocity uses -up, an offset of exactly 90 would aim the ball straight
                // at the ring center. The random offset of 45 to 134 (the int maximum is
                // exclusive) spreads that by about 45 degrees either way. Example: ring at the
                // origin, ball at (0,-3). The vector is (0,3) and the angle is 90. An offset of 90
                // gives rotation 180, whose down axis is (0,1), straight to the center.
                ball.transform.rotation = Quaternion.AngleAxis(angle + (Random.Range(45, 135)), Vector3.forward);

            }
            yield return null;
        }
    }

    /// <summary>
    /// Toggles the border every half second, one full cycle per second, until a screen method's
    /// StopAllCoroutines ends it.
    /// </summary>
    IEnumerator BlinkingOfSpeedBorder()
    {
        while(true)
        {
            speedBorderForBlinking.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            speedBorderForBlinking.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }

    IEnumerator BlinkingOfBateryBody()
    {
        while(true)
        {
            BateryBodyForBlinking.SetActive(true);
            yield return new WaitForSeconds(0.5f);
            BateryBodyForBlinking.SetActive(false);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
