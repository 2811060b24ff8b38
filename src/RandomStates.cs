/*
 * Runs the scoring and board logic of one round: it keeps the score, maps it to one of 45 level
 * patterns (or an endless loop over patterns 31–45) according to the difficulty stored in
 * PlayerPrefs, and rolls the states of 12 zones to fit that pattern. The public FromStateCollider
 * methods are the entry points. Each one adds points, reselects the level and checks the pickup
 * threshold. Reselecting the level reloads per-state quotas and resets _nowBlock, so Update
 * assigns one zone per frame until all twelve are set. States 1–7 also feed a combo tracker that
 * compares hits with a sequence of two, three or four required codes, pays a reward through a
 * coroutine and loads the next pattern. Score and level are copied into HightScore every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;


//Script RandomStates/others => GameManager

public class RandomStates : MonoBehaviour
{

    /// <summary>
    /// Taken from this same GameObject in Start. Update writes the current score and level into it
    /// every frame.
    /// </summary>
    private HightScore hightScoreScript;

    [SerializeField]
    private GameObject managerFeedbacks;
    /// <summary>
    /// Resolved from managerFeedbacks in Start. CheckForEmptySlot(3) is called on it for each
    /// level-up, both from CheckForLvlUp and from Endless.
    /// </summary>
    private ManagerFeedbacksInGame managerFeedbacksScript;

    /// <summary>
    /// Stays 0 through Easy's first band (score below 100), because that branch never assigns it.
    /// Endless raises it past 45 without limit.
    /// </summary>
    public int currentLVL = 0;                        //CURRENT LEVEL OF PLAY
    /// <summary>
    /// Position in the Endless cycle. Values 1–15 load patterns 31–45, and 16 loads 31 again and
    /// drops the counter to 2.
    /// </summary>
    private int counterOfLevelsInEndless = 1;

    /// <summary>
    /// CheckForLvlUp clears the entry for a level the first time that level is reached, so each
    /// level is announced once per round.
    /// </summary>
    private bool[] ifCanPlayAnimationOfLevelUp;             //For all levels of difficulty  :

    [SerializeField]
    private TextMeshProUGUI viewLevelInGame;        //View GameManager/Level-Difficulty

    [SerializeField]
    private GameObject ring;
    private SpriteRenderer srRing;

    [SerializeField]
    private Sprite[] spritesForRing;
        /// <summary>
        /// Selects the active combo pattern: 1 uses two boxes, 2–7 use three and 8–24 use four.
        /// PreparingForANewCombo raises it after each completed pattern, and Combo puts any value
        /// of 25 or more back to 8.
        /// </summary>
        private int comboSerialNumber = 1;

    [SerializeField]
    private TextMeshProUGUI scoreText;

    /// <summary>
    /// Indexed by _nowBlock from 0 to 11, so at least 12 entries are needed, each carrying
    /// ZoneImage, ZoneCollider and ZoneAudio components.
    /// </summary>
    [SerializeField]
    private GameObject[] zones;

    /// <summary>
    /// Scratch references for whichever zone RotationOfColors is filling; they are fetched again
    /// for every zone.
    /// </summary>
    private ZoneImage scriptZoneImage;
    private ZoneCollider scriptZoneCollider;
    private ZoneAudio scriptZoneAudio;

    /// <summary>
    /// Only ever raised: by the FromStateCollider handlers and by combo rewards in
    /// PreparingForANewCombo.
    /// </summary>
    private int _score;

    /// <summary>
    /// Per-level quotas: how many of the 12 zones each state may take. A LevelOfDifficultyN method
    /// sets them and CurrentColors copies them into the working counters below.
    /// </summary>
    private int _whiteColorCanBe;
    private int _redColorCanBe;
    private int _greenColorCanBe;
    private int _blueColorCanBe;
    private int _purpleColorCanBe;
    private int _blackColorCanBe;
    private int _yellowColorCanBe;
    private int _coloredColorCanBe;
    private int _jackpotCanBe;

    /// <summary>
    /// Working counters for the current roll. RotationOfColors decrements one of them for each zone
    /// it fills, and a state with 0 left is skipped.
    /// </summary>
    private int _currentCanBeOfWhiteColor;
    private int _currentCanBeOfRedColor;
    private int _currentCanBeOfGreenColor;
    private int _currentCanBeOfBlueColor;
    private int _currentCanBeOfPurpleColor;
    private int _currentCanBeOfBlackColor;
    private int _currentCanBeOfYellowColor;
    private int _currentCanBeOfColoredColor;
    private int _currentCanBeOfJackpot;
    /// <summary>
    /// Index of the next zone to fill. It runs 0–11 during a roll and ends at 12; Start sets it to
    /// 13 so no roll runs before the first pattern is loaded.
    /// </summary>
    private int _nowBlock;
    /// <summary>
    /// State currently being tried, 1–8. It is kept across frames because a search that wraps past
    /// 8 finishes on the next frame.
    /// </summary>
    private int _randomColor;

    //Changes the level of difficulty:
    private int difficulty;                                 // 0 Easy / 1 Medium / 2 Hard

    /// <summary>
    /// When true, the next RotationOfColors call draws a new state. It stays false while a draw is
    /// still searching for a state with quota left.
    /// </summary>
    private bool canMakeRandom;
    /// <summary>
    /// Latched by Update once the score reaches 3000.
    /// </summary>
    public bool canUpMinSpeedOfBall;
    /// <summary>
    /// Score at which Endless adds the next level. It starts where each difficulty's table ends and
    /// rises by 400 per endless level.
    /// </summary>
    private int nextLevelUP;

    /// <summary>
    /// Set when level 22 first starts the combo, so later hits in that band do not start it again.
    /// </summary>
    private bool comboActivated;

    [SerializeField]
    private GameObject[] pickups;

    [SerializeField]
    private GameObject pickupsImageInGame;              //GameManager/Pickups-Image
    [SerializeField]
    private GameObject pickupsTextCounterInGame;        //GameManager/Pickups-TextCounter
    /// <summary>
    /// Rises by 200 after each activation. Easy starts it at 3900, the same score at which the Easy
    /// table reaches level 16 and turns on the pickup UI.
    /// </summary>
    private int _scoreForPickups;                       //Activates pickups randomly every few points score.
    
    //COMBO
    private bool checkBoxFull1;
    /// <summary>
    /// Flags for boxes 1–4 (the first one is declared just above). True means the box is matched or
    /// closed, and Combo only evaluates the first box whose flag is false. The coroutines set them
    /// all true while animating, so hits are ignored during that time.
    /// </summary>
    private bool checkBoxFull2;
    private bool checkBoxFull3;
    private bool checkBoxFull4;

    /// <summary>
    /// Required state code (1–7) for each box, loaded by WhichIsTheComboNow. A value of 0 means
    /// unset and matches no hit.
    /// </summary>
    private int comboCheckBox1;
    private int comboCheckBox2;
    private int comboCheckBox3;
    private int comboCheckBox4;

    /// <summary>
    /// Code of the latest hit, set by FromStateCollider1–7 just before they call Combo.
    /// </summary>
    private int currentColorForCombo;

    /// <summary>
    /// Points added to _score when a pattern completes: 100 for pattern 1 and 200 for every later
    /// pattern.
    /// </summary>
    private int rewardForCombo;

    [Header("Combo")]
    [SerializeField]
    private GameObject comboLockImage;                 //GameManager/Combo-LockImage
    [SerializeField]
    private TextMeshProUGUI comboTextNumber22;         //GameManager/Combo-TextNumber22
    [SerializeField]
    private TextMeshProUGUI comboUnlocked;             //GameManager/Combo-TextUnlocked

    [SerializeField]
    private TextMeshProUGUI comboWord;                 //GameManager/Combo-Word
    [SerializeField]
    private TextMeshProUGUI comboScore;                //GameManager/Combo-Score

    [SerializeField]
    private GameObject checkBoxesImageAlfa;            //GameManager/Combo-Alphas/CheckBoxesImageAlfa
    [SerializeField]
    private GameObject checkBoxImage1;                 //GameManager/Combo-Alphas/CheckBox-Image-N1
    [SerializeField]
    private GameObject checkBoxImage2;                 //GameManager/Combo-Alphas/CheckBox-Image-N2
    [SerializeField]
    private GameObject checkBoxImage3;                 //GameManager/Combo-Alphas/CheckBox-Image-N3
    [SerializeField]
    private GameObject checkBoxImage4;                 //GameManager/Combo-Alphas/CheckBox-Image-N4

    private SpriteRenderer sriteRendererCheckBoxImage1;//If you need to change the color of the alpha something.
    /// <summary>
    /// All four are fetched in EnableComboUI and stay null until then.
    /// ChangeColorForComboCheckBoxImages writes to them, so colors can only be applied after that
    /// step.
    /// </summary>
    private SpriteRenderer sriteRendererCheckBoxImage2;
    private SpriteRenderer sriteRendererCheckBoxImage3;
    private SpriteRenderer sriteRendererCheckBoxImage4;

    /// <summary>
    /// Codes 1–6 use the regular sprite with a tint, and code 7 uses the colored sprite with a
    /// white tint.
    /// </summary>
    [SerializeField]
    private Sprite regularSpriteForCheckBox;
    [SerializeField]
    private Sprite coloredSpriteForCheckBox;

    /// <summary>
    /// Check marks for matched boxes. Combo shows one on a match and hides the earlier ones on a
    /// miss, and PreparingForANewCombo hides them all before the next pattern.
    /// </summary>
    [SerializeField]
    private GameObject checkBoxV1;                     //GameManager/Combo-CheckedBoxes/CheckBox-V--
    [SerializeField]
    private GameObject checkBoxV2;
    [SerializeField]
    private GameObject checkBoxV3;
    [SerializeField]
    private GameObject checkBoxV4;


    /// <summary>
    /// Runs before Start, so the level label shows the starting level before the first frame. A
    /// stored difficulty other than 0, 1 or 2 matches no branch, and later hits then select no
    /// level table.
    /// </summary>
    void Awake()
    {
        // PlayerPrefs.GetInt returns 0 when the key is absent, so a missing setting plays as Easy.
        difficulty = PlayerPrefs.GetInt("Difficulty");                              //Getting the difficulty

        if (difficulty == 0)                                                        // 0 - Easy
        {
            viewLevelInGame.text = "1";
            // nextLevelUP is set to the score where each table hands over to Endless: 15900 on
            // Easy, 12000 on Medium and 6400 on Hard.
            _scoreForPickups = 3900;
            nextLevelUP = 15900;
        }
        else if (difficulty == 1)                                                   // 1 - Medium
        {
            // Medium starts at level 16, so its label and tables begin there, and pickups begin at
            // 100 points.
            viewLevelInGame.text = "16";
            _scoreForPickups = 100;
            nextLevelUP = 12000;
        }
        else if (difficulty == 2)                                                   // 2 - Hard
        {
            // Hard starts at level 31, past level 22 where the other modes unlock the combo. For
            // that reason the pickup UI and the combo unlock sequence are started here instead.
            viewLevelInGame.text = "31";
            _scoreForPickups = 100;
            nextLevelUP = 6400;

            EnablePickupsUI();
            StartCoroutine(EnableComboUI());
        }

        //For all levels of difficulty: 
        ifCanPlayAnimationOfLevelUp = new bool[46];                                 //Since there are 45 levels in the game, one flag per level (index 0 unused).
        for (int i=0; i<ifCanPlayAnimationOfLevelUp.Length; i++)
            ifCanPlayAnimationOfLevelUp[i] = true;
    }

    void Start()
    {
        // Both lookups must finish before the first hit, since Endless and CheckForLvlUp call
        // managerFeedbacksScript. Update uses hightScoreScript from the first frame.
        managerFeedbacksScript = managerFeedbacks.GetComponent<ManagerFeedbacksInGame>();
        hightScoreScript = gameObject.GetComponent<HightScore>();

        //GameObject _Ring - InGame
        srRing = ring.GetComponent<SpriteRenderer>();

        //Score in game - InGame
        _score = 0;
        scoreText.text = "" + _score;
        // Any value of 12 or more keeps Update from rolling zones. No pattern is loaded until the
        // first hit calls CurrentColors, so the zones keep their scene state until then.
        _nowBlock = 13;

        // Lets the first RotationOfColors call draw a fresh state.
        canMakeRandom = true;
        canUpMinSpeedOfBall = false;
    }

    void Update()
    {
        // True only after CurrentColors has reset _nowBlock to 0. Each frame fills at most one
        // zone, so a full roll of 12 zones takes at least 12 frames.
        if (_nowBlock < 12)
        {
            RotationOfColors();
        }

        //For hightScore script:
        hightScoreScript.scoreOfCurrentRound = _score;
        hightScoreScript.levelOfCurrentRound = currentLVL;

        // Nothing in this class sets the flag back to false once the score has reached 3000.
        if (_score >= 3000)
        {
            canUpMinSpeedOfBall = true;
        }
    }

    /// <summary>
    /// Handler for state 1. The handlers differ in points and in combo use: 1 and 2 add nothing, 3
    /// adds 20, 4 and 5 add 10, 6 adds 30, 7 adds 50, 8 adds 200 and 0 adds 10. Only 1–7 reach
    /// Combo.
    /// </summary>
    public void FromStateCollider1()
    {
        // Runs even though no points are added. Outside Endless this reloads the level pattern and
        // restarts the zone roll, and it also checks the pickup threshold.
        CurrentLevelOfDifficulty();

        // The hit color must be stored before Combo runs, because Combo compares it with the first
        // open box.
        currentColorForCombo = 1;
        Combo();
    }
    public void FromStateCollider2()
    {
        CurrentLevelOfDifficulty();

        currentColorForCombo = 2;
        Combo();
    }
    public void FromStateCollider3()
    {
        // Points are added before the level check so that the new score selects the band.
        _score += 20;
        scoreText.text = " " + _score;

        CurrentLevelOfDifficulty();

        currentColorForCombo = 3;
        Combo();
    }
    public void FromStateCollider4()
    {
        _score += 10;
        scoreText.text = "" + _score;

        CurrentLevelOfDifficulty();

        currentColorForCombo = 4;
        Combo();
    }
    public void FromStateCollider5()
    {
        _score += 10;
        scoreText.text = "" + _score;

        CurrentLevelOfDifficulty();

        currentColorForCombo = 5;
        Combo();
    }
    public void FromStateCollider6()
    {
        _score += 30;
        scoreText.text = "" + _score;

        CurrentLevelOfDifficulty();

        currentColorForCombo = 6;
        Combo();
    }
    public void FromStateCollider7()
    {
        _score += 50;
        scoreText.text = " " + _score;

        CurrentLevelOfDifficulty();

        currentColorForCombo = 7;
        Combo();
    }
    /// <summary>
    /// Adds 200 points but sets no combo color and skips Combo, so it neither fills nor clears any
    /// combo box.
    /// </summary>
    public void FromStateCollider8()
    {
        _score += 200;
        scoreText.text = " " + _score;

        CurrentLevelOfDifficulty();
    }
    /// <summary>
    /// Same as state 8 but worth 10 points: it scores and reselects the level with no combo effect.
    /// </summary>
    public void FromStateCollider0()
    {
        _score += 10;
        scoreText.text = "" + _score;

        CurrentLevelOfDifficulty();
    }

    /// <summary>
    /// Routes the hit to the table for the stored difficulty and then checks the pickup threshold.
    /// For any other difficulty value neither step runs.
    /// </summary>
    private void CurrentLevelOfDifficulty()
    {

        if (difficulty == 0)
        {
            LevelsOfDifficultyEasy();
            PickupActivation();
        }
        else if (difficulty == 1)
        {
            LevelsOfDifficultyMedium();
            PickupActivation();
        }
        else if (difficulty == 2)
        {
            LevelsOfDifficultyHard();
            PickupActivation();
        }
    }

    //Lvl up - 1,2,3... - Max  // Endless
    //LvL up - 16,17,18... - Min/  // Endless
    //LvL up - 31,32,33... - Min/Max  // Endless
    
    //With the 'Endless', the levels of difficulty have been repeated in a loop.
    

    // LEVELS OF DIFFICULTY - EASY
    private void LevelsOfDifficultyEasy() 
    {
        // Each band loads its level's quotas (which restarts the zone roll), stores currentLVL and
        // lets CheckForLvlUp announce it once. Bands are 100 points wide for levels 1–2, 200 for
        // 3–8, 300 for 9–11 and 400 from 12 on. For example, a score of 450 falls in 400–599 and
        // loads level 4. Band 1 neither sets currentLVL nor calls CheckForLvlUp; the label already
        // reads 1 from Awake.
        if (_score >= 0 && _score < 100)                //StandartLvLDifficulty
        {
            LevelOfDifficulty1();
            return;
        }
        else if (_score >= 100 && _score < 200)
        {
            LevelOfDifficulty2();

            // currentLVL must be set before CheckForLvlUp, which looks up the flag for this value.
            currentLVL = 2;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 200 && _score < 400)
        {
            LevelOfDifficulty3();

            currentLVL = 3;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 400 && _score < 600)
        {
            LevelOfDifficulty4();

            currentLVL = 4;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 600 && _score < 800)
        {
            LevelOfDifficulty5();

            currentLVL = 5;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 800 && _score < 1000)
        {
            LevelOfDifficulty6();

            currentLVL = 6;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1000 && _score < 1200)
        {
            LevelOfDifficulty7();

            currentLVL = 7;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1200 && _score < 1400)
        {
            LevelOfDifficulty8();

            currentLVL = 8;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1400 && _score < 1700)
        {
            // Here the bands widen to 300 points for levels 9 to 11.
            LevelOfDifficulty9();

            currentLVL = 9;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1700 && _score < 2000)
        {
            LevelOfDifficulty10();

            currentLVL = 10;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2000 && _score < 2300)
        {
            LevelOfDifficulty11();

            currentLVL = 11;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2300 && _score < 2700)
        {
            LevelOfDifficulty12();

            currentLVL = 12;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2700 && _score < 3100)
        {
            LevelOfDifficulty13();

            currentLVL = 13;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3100 && _score < 3500)
        {
            LevelOfDifficulty14();

            currentLVL = 14;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3500 && _score < 3900)
        {
            LevelOfDifficulty15();

            currentLVL = 15;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3900 && _score < 4300)
        {
            // From 3900 on, Easy uses the same level numbers as Medium in 400-point bands. Level
            // 16 also shows the pickup UI, and pickups start at this score because Awake set the
            // Easy threshold to 3900.
            LevelOfDifficulty16();

            currentLVL = 16;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4300 && _score < 4700)
        {
            LevelOfDifficulty17();

            currentLVL = 17;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4700 && _score < 5100)
        {
            LevelOfDifficulty18();

            currentLVL = 18;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5100 && _score < 5500)
        {
            LevelOfDifficulty19();

            currentLVL = 19;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5500 && _score < 5900)
        {
            LevelOfDifficulty20();

            currentLVL = 20;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5900 && _score < 6300)
        {
            LevelOfDifficulty21();

            currentLVL = 21;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6300 && _score < 6700)
        {
            // On Easy, scores 6300–6699 reach level 22, which is where the combo unlocks for this
            // difficulty.
            LevelOfDifficulty22();

            currentLVL = 22;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6700 && _score < 7100)
        {
            LevelOfDifficulty23();

            currentLVL = 23;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 7100 && _score < 7500)
        {
            LevelOfDifficulty24();

            currentLVL = 24;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 7500 && _score < 7900)
        {
            LevelOfDifficulty25();

            currentLVL = 25;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 7900 && _score < 8300)
        {
            LevelOfDifficulty26();

            currentLVL = 26;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 8300 && _score < 8700)
        {
            LevelOfDifficulty27();

            currentLVL = 27;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 8700 && _score < 9100)
        {
            LevelOfDifficulty28();

            currentLVL = 28;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 9100 && _score < 9500)
        {
            LevelOfDifficulty29();

            currentLVL = 29;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 9500 && _score < 9900)
        {
            LevelOfDifficulty30();

            currentLVL = 30;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 9900 && _score < 10300)
        {
            LevelOfDifficulty31();

            currentLVL = 31;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 10300 && _score < 10700)
        {
            LevelOfDifficulty32();

            currentLVL = 32;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 10700 && _score < 11100)
        {
            LevelOfDifficulty33();

            currentLVL = 33;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 11100 && _score < 11500)
        {
            LevelOfDifficulty34();

            currentLVL = 34;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 11500 && _score < 11900)
        {
            LevelOfDifficulty35();

            currentLVL = 35;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 11900 && _score < 12300)
        {
            LevelOfDifficulty36();

            currentLVL = 36;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 12300 && _score < 12700)
        {
            LevelOfDifficulty37();

            currentLVL = 37;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 12700 && _score < 13100)
        {
            LevelOfDifficulty38();

            currentLVL = 38;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 13100 && _score < 13500)
        {
            LevelOfDifficulty39();

            currentLVL = 39;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 13500 && _score < 13900)
        {
            LevelOfDifficulty40();

            currentLVL = 40;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 13900 && _score < 14300)
        {
            LevelOfDifficulty41();

            currentLVL = 41;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 14300 && _score < 14700)
        {
            LevelOfDifficulty42();

            currentLVL = 42;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 14700 && _score < 15100)
        {
            LevelOfDifficulty43();

            currentLVL = 43;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 15100 && _score < 15500)
        {
            LevelOfDifficulty44();

            currentLVL = 44;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 15500 && _score < 15900)
        {
            LevelOfDifficulty45();

            currentLVL = 45;
            CheckForLvlUp();
            return;
        }
        else  if (_score >= 15900)
        {
            // From 15900 on, a hit no longer reloads a pattern. Endless reloads one only when the
            // score passes nextLevelUP, which Awake set to this same 15900.
            Endless();
        }
    }

    // LEVELS OF DIFFICULTY - MEDIUM
    private void LevelsOfDifficultyMedium()                                  
    {
        // Medium starts at level 16 and advances one level per 400 points, so level n covers
        // scores from (n−16)×400 up to (n−15)×400−1. For example, 5000 falls in 4800–5199 and
        // gives 16+12 = 28. Unlike Easy's first band, this one calls CheckForLvlUp, so level 16 is
        // announced on the first hit.
        if (_score >= 0 && _score < 400)               
        {
            LevelOfDifficulty16();

            currentLVL = 16;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 400 && _score < 800)
        {
            LevelOfDifficulty17();

            currentLVL = 17;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 800 && _score < 1200)
        {
            LevelOfDifficulty18();

            currentLVL = 18;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1200 && _score < 1600)
        {
            LevelOfDifficulty19();

            currentLVL = 19;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1600 && _score < 2000)
        {
            LevelOfDifficulty20();

            currentLVL = 20;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2000 && _score < 2400)
        {
            LevelOfDifficulty21();

            currentLVL = 21;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2400 && _score < 2800)
        {
            // On Medium, scores 2400–2799 reach level 22, which unlocks the combo.
            LevelOfDifficulty22();

            currentLVL = 22;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2800 && _score < 3200)
        {
            LevelOfDifficulty23();

            currentLVL = 23;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3200 && _score < 3600)
        {
            LevelOfDifficulty24();

            currentLVL = 24;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3600 && _score < 4000)
        {
            LevelOfDifficulty25();

            currentLVL = 25;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4000 && _score < 4400)
        {
            LevelOfDifficulty26();

            currentLVL = 26;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4400 && _score < 4800)
        {
            LevelOfDifficulty27();

            currentLVL = 27;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4800 && _score < 5200)
        {
            LevelOfDifficulty28();

            currentLVL = 28;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5200 && _score < 5600)
        {
            LevelOfDifficulty29();

            currentLVL = 29;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5600 && _score < 6000)
        {
            LevelOfDifficulty30();

            currentLVL = 30;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6000 && _score < 6400)
        {
            LevelOfDifficulty31();

            currentLVL = 31;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6400 && _score < 6800)
        {
            LevelOfDifficulty32();

            currentLVL = 32;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6800 && _score < 7200)
        {
            LevelOfDifficulty33();

            currentLVL = 33;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 7200 && _score < 7600)
        {
            LevelOfDifficulty34();

            currentLVL = 34;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 7600 && _score < 8000)
        {
            LevelOfDifficulty35();

            currentLVL = 35;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 8000 && _score < 8400)
        {
            LevelOfDifficulty36();

            currentLVL = 36;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 8400 && _score < 8800)
        {
            LevelOfDifficulty37();

            currentLVL = 37;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 8800 && _score < 9200)
        {
            LevelOfDifficulty38();

            currentLVL = 38;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 9200 && _score < 9600)
        {
            LevelOfDifficulty39();

            currentLVL = 39;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 9600 && _score < 10000)
        {
            LevelOfDifficulty40();

            currentLVL = 40;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 10000 && _score < 10400)
        {
            LevelOfDifficulty41();

            currentLVL = 41;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 10400 && _score < 10800)
        {
            LevelOfDifficulty42();

            currentLVL = 42;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 10800 && _score < 11200)
        {
            LevelOfDifficulty43();

            currentLVL = 43;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 11200 && _score < 11600)
        {
            LevelOfDifficulty44();

            currentLVL = 44;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 11600 && _score < 12000)
        {
            LevelOfDifficulty45();

            currentLVL = 45;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 12000)
        {
            // Medium hands over to Endless at 12000, the value Awake placed in nextLevelUP.
            Endless();
        }
    }

    // LEVELS OF DIFFICULTY - HARD
    private void LevelsOfDifficultyHard()                                 
    {
        // Hard starts at level 31 with 400-point bands. The exception is level 40, which spans
        // 3600–4399, so levels 41–45 each start 400 points later than a steady 400-per-level step
        // would give. For example, 4500 gives level 41 instead of 42.
        if (_score >= 0 && _score < 400)            //StandartLbLDifficulty
        {
            LevelOfDifficulty31();

            currentLVL = 31;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 400 && _score < 800)
        {
            LevelOfDifficulty32();

            currentLVL = 32;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 800 && _score < 1200)
        {
            LevelOfDifficulty33();

            currentLVL = 33;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1200 && _score < 1600)
        {
            LevelOfDifficulty34();

            currentLVL = 34;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 1600 && _score < 2000)
        {
            LevelOfDifficulty35();

            currentLVL = 35;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2000 && _score < 2400)
        {
            LevelOfDifficulty36();

            currentLVL = 36;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2400 && _score < 2800)
        {
            LevelOfDifficulty37();

            currentLVL = 37;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 2800 && _score < 3200)
        {
            LevelOfDifficulty38();

            currentLVL = 38;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3200 && _score < 3600)
        {
            LevelOfDifficulty39();

            currentLVL = 39;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 3600 && _score < 4400)
        {
            // This band is 800 points wide, twice the others in this table.
            LevelOfDifficulty40();

            currentLVL = 40;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4400 && _score < 4800)
        {
            LevelOfDifficulty41();

            currentLVL = 41;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 4800 && _score < 5200)
        {
            LevelOfDifficulty42();

            currentLVL = 42;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5200 && _score < 5600)
        {
            LevelOfDifficulty43();

            currentLVL = 43;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 5600 && _score < 6000)
        {
            LevelOfDifficulty44();

            currentLVL = 44;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6000 && _score < 6400)
        {
            LevelOfDifficulty45();

            currentLVL = 45;
            CheckForLvlUp();
            return;
        }
        else if (_score >= 6400)
        {
            // Hard hands over to Endless at 6400, matching nextLevelUP from Awake.
            Endless();
        }
    }

    /// <summary>
    /// Advances at most one level per call, even if the score has passed several 400-point steps;
    /// the remaining steps are taken on later hits. Example on Medium: a score of 12010 is at least
    /// 12000, so nextLevelUP becomes 12400, currentLVL goes from 45 to 46 and pattern 31 loads.
    /// Hits that do not reach nextLevelUP load no pattern, so the zones keep their current roll.
    /// </summary>
    private void Endless()
    {
        if (_score >= nextLevelUP)
        {
            // Each endless level is 400 points long on every difficulty.
            nextLevelUP += 400;

            currentLVL++;
            // Endless level-ups bypass CheckForLvlUp, whose flags only cover levels 1–45, and
            // announce the new level directly.
            managerFeedbacksScript.CheckForEmptySlot(3);
            viewLevelInGame.text = currentLVL.ToString();
            CheckForLevelInEndless();
        }
    }

    /// <summary>
    /// Counter values 1–15 load patterns 31–45 in order. At 16 the method loads 31 and sets the
    /// counter to 2, so the patterns repeat in a 15-step cycle: 31, 32, …, 45, 31, 32, ….
    /// </summary>
    private void CheckForLevelInEndless()
    {
        if (counterOfLevelsInEndless == 1)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty31();
            return;
        }
        else if (counterOfLevelsInEndless == 2)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty32();
            return;
        }
        else if (counterOfLevelsInEndless == 3)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty33();
            return;
        }
        else if (counterOfLevelsInEndless == 4)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty34();
            return;
        }
        else if (counterOfLevelsInEndless == 5)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty35();
            return;
        }
        else if (counterOfLevelsInEndless == 6)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty36();
            return;
        }
        else if (counterOfLevelsInEndless == 7)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty37();
            return;
        }
        else if (counterOfLevelsInEndless == 8)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty38();
            return;
        }
        else if (counterOfLevelsInEndless == 9)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty39();
            return;
        }
        else if (counterOfLevelsInEndless == 10)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty40();
            return;
        }
        else if (counterOfLevelsInEndless == 11)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty41();
            return;
        }
        else if (counterOfLevelsInEndless == 12)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty42();
            return;
        }
        else if (counterOfLevelsInEndless == 13)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty43();
            return;
        }
        else if (counterOfLevelsInEndless == 14)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty44();
            return;
        }
        else if (counterOfLevelsInEndless == 15)
        {
            counterOfLevelsInEndless++;
            LevelOfDifficulty45();
            return;
        }
        else if (counterOfLevelsInEndless == 16)
        {
            // Set to 2, not 1, because pattern 31 is loaded on this call; the next level-up
            // continues with 32.
            counterOfLevelsInEndless = 2;
            LevelOfDifficulty31();
        }
    }

    //
    // LEVELS OF DIFFICULTY IN THE GAME// - Standart Pattern
    //

    private void LevelOfDifficulty1() 
    {
        // Each LevelOfDifficultyN sets how many of the 12 zones get each state, then calls
        // CurrentColors to restart the roll. In every level the yellow, red, green, blue, purple,
        // black, colored and jackpot counts it assigns add up to 12, one per zone. White is always
        // 0, and RotationOfColors has no white case. Level 1 uses only green and blue, six each.
        _whiteColorCanBe = 0;
        _redColorCanBe = 0;
        _greenColorCanBe = 6;
        _blueColorCanBe = 6;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 0;

        CurrentColors();
    }

    /// <summary>
    /// Levels 1–5 leave _coloredColorCanBe unassigned and levels 1–14 leave _jackpotCanBe
    /// unassigned, so those keep whatever the last loaded level set; both are 0 at the start of a
    /// round.
    /// </summary>
    private void LevelOfDifficulty2()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 5;
        _blueColorCanBe = 6;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty3()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 3;
        _blueColorCanBe = 5;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 3;

        CurrentColors();
    }
    private void LevelOfDifficulty4()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 5;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 3;

        CurrentColors();
    }
    private void LevelOfDifficulty5()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 5;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 3;

        CurrentColors();
    }
    private void LevelOfDifficulty6()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 4;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty7()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 4;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty8()
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty9()                       
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty10()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty11()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty12()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty13()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 3;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty14()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty15()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 0;
        // First level with a jackpot zone. Level 16 sets the jackpot quota back to 0, and levels
        // 17–29 do not change it.
        _jackpotCanBe = 1;

        CurrentColors();
    }
    ///<summary>
    /// GREEN -------
    ///</summary> 
    private void LevelOfDifficulty16()                      
    {
        // Besides the quotas, this shows the pickup UI. It runs on every hit in the level-16 band,
        // and SetActive(true) on an already active object changes nothing.
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();

        // On Easy and Medium this is where the pickup icon and counter first appear; Hard shows
        // them from Awake.
        EnablePickupsUI();
    }
    private void LevelOfDifficulty17()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 3;
        _greenColorCanBe = 3;
        _blueColorCanBe = 1;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty18()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 2;

        CurrentColors();
    }
    private void LevelOfDifficulty19()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 3;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty20()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 4;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty21()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 3;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty22()
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 1;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 1;

        CurrentColors();
        
        //For Combo! ( Evreything here )
        if (!comboActivated)
        {
            // The flag is set before the coroutine starts so later hits in the level-22 band skip
            // this block. Starting the coroutine again would replay the unlock sequence and reset
            // the box flags and pattern.
            comboActivated = true;
            StartCoroutine(EnableComboUI());
        }
    }
    private void LevelOfDifficulty23()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty24()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 3;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty25()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 2;

        CurrentColors();
    }
    private void LevelOfDifficulty26()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty27()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 1;
        _blueColorCanBe = 4;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 3;

        CurrentColors();
    }
    private void LevelOfDifficulty28()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty29()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 1;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;

        CurrentColors();
    }
    private void LevelOfDifficulty30()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        // Jackpot returns for this level only; level 31 sets it back to 0.
        _jackpotCanBe = 1;

        CurrentColors();
    }
    ///<summary>
    /// GREEN -------
    ///</summary>  
    private void LevelOfDifficulty31()                      
    {
        // First level on Hard and the first pattern of the Endless cycle. It assigns the colored
        // and jackpot quotas explicitly, so its roll does not depend on which level ran before.
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty32()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 1;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty33()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 3;
        _greenColorCanBe = 1;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 2;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty34()
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 1;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty35()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 1;
        _purpleColorCanBe = 3;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 2;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty36()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 3;
        _coloredColorCanBe = 2;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty37()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 0;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 3;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty38()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 3;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 0;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty39()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty40()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 0;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty41()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 3;
        _greenColorCanBe = 3;
        _blueColorCanBe = 1;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 1;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty42()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 0;
        _greenColorCanBe = 3;
        _blueColorCanBe = 4;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty43()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 3;
        _blueColorCanBe = 0;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 2;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty44()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 1;
        _greenColorCanBe = 2;
        _blueColorCanBe = 2;
        _purpleColorCanBe = 2;
        _blackColorCanBe = 2;
        _yellowColorCanBe = 1;
        _coloredColorCanBe = 2;
        _jackpotCanBe = 0;

        CurrentColors();
    }
    private void LevelOfDifficulty45()                      
    {
        _whiteColorCanBe = 0;
        _redColorCanBe = 2;
        _greenColorCanBe = 1;
        _blueColorCanBe = 3;
        _purpleColorCanBe = 1;
        _blackColorCanBe = 0;
        _yellowColorCanBe = 2;
        _coloredColorCanBe = 1;
        // Two jackpot zones, the most in any level; jackpot hits add 200 points each.
        _jackpotCanBe = 2;

        CurrentColors();
    }

    /// <summary>
    /// Copies the quotas into the counters that RotationOfColors decrements. If it is called again
    /// during a roll, the roll restarts from zone 0 with full quotas, so a hit before the board is
    /// finished simply begins a new roll.
    /// </summary>
    private void CurrentColors()
    {
        _currentCanBeOfWhiteColor = _whiteColorCanBe;
        _currentCanBeOfRedColor = _redColorCanBe;
        _currentCanBeOfGreenColor = _greenColorCanBe;
        _currentCanBeOfBlueColor = _blueColorCanBe;
        _currentCanBeOfPurpleColor = _purpleColorCanBe;
        _currentCanBeOfBlackColor = _blackColorCanBe;
        _currentCanBeOfYellowColor = _yellowColorCanBe;
        _currentCanBeOfColoredColor = _coloredColorCanBe;
        _currentCanBeOfJackpot = _jackpotCanBe;

        // Setting this to 0 is what makes Update start calling RotationOfColors.
        _nowBlock = 0;
    }
    /// <summary>
    /// Fills at most one zone per call. A drawn state is kept in _randomColor; if its counter is 0,
    /// the value steps to the next state and the following if block tests that one in the same
    /// call. After a success _randomColor still equals the state just used, so none of the later
    /// blocks match. A draw that lands on an exhausted state passes to the next higher state with
    /// quota left, so the choice is not uniform over the remaining zones.
    /// </summary>
    private void RotationOfColors()
    {
        if (canMakeRandom)
        {
            // Random.Range with int arguments excludes the upper bound, so this yields 1–8, one
            // value per state from yellow to jackpot. Example: drawing 5 with purple exhausted and
            // black at 1 steps to 6 and fills the zone black.
            _randomColor = Random.Range(1, 9);
            canMakeRandom = false;
        }

        if (_randomColor == 1)              //YELLOW
        {
            if(_currentCanBeOfYellowColor != 0)
            {
                _currentCanBeOfYellowColor--;
                // All three components of the zone get the same state number. The image also
                // redraws through WhatTheStateZone, while the collider and audio only store the
                // value.
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneImage.stateImageOfZone = 1;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneCollider.stateColliderOfZone = 1;
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();
                scriptZoneAudio.state = 1;
                
                // Moves to the next zone; after the twelfth, _nowBlock is 12 and Update stops
                // calling this method.
                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                // No quota left for yellow, so the red block below is tried within this same call.
                _randomColor++;
            }
        }
        if (_randomColor == 2)             //RED
        {
            if (_currentCanBeOfRedColor != 0)
            {
                _currentCanBeOfRedColor--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 2;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 2;
                scriptZoneAudio.state = 2;
                
                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                _randomColor++;
            }
        }
        if (_randomColor == 3)              //GREEN
        {
            if (_currentCanBeOfGreenColor != 0)
            {
                _currentCanBeOfGreenColor--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 3;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 3;
                scriptZoneAudio.state = 3;
                
                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                _randomColor++;
            }
        }
        if (_randomColor == 4)             //BLUE
        {
            if (_currentCanBeOfBlueColor != 0)
            {
                _currentCanBeOfBlueColor--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 4;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 4;

                scriptZoneAudio.state = 4;

                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                _randomColor++;
            }
        }

        if (_randomColor == 5)              //PURPLE
        {
            if (_currentCanBeOfPurpleColor != 0)
            {
                _currentCanBeOfPurpleColor--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 5;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 5;

                scriptZoneAudio.state = 5;

                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                _randomColor++;
            }
        }
        if (_randomColor == 6)              //BLACK
        {
            if (_currentCanBeOfBlackColor != 0)
            {
                _currentCanBeOfBlackColor--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 6;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 6;
 
                scriptZoneAudio.state = 6;

                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                _randomColor++;
            }
        }
        if (_randomColor == 7)              //COLORED
        {
            if (_currentCanBeOfColoredColor != 0)
            {
                _currentCanBeOfColoredColor--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 7;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 7;

                scriptZoneAudio.state = 7;

                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                _randomColor++;
            }
        }
        if (_randomColor == 8)              //JACKPOT
        {
            if (_currentCanBeOfJackpot != 0)
            {
                _currentCanBeOfJackpot--;
                scriptZoneImage = zones[_nowBlock].GetComponent<ZoneImage>();
                scriptZoneCollider = zones[_nowBlock].GetComponent<ZoneCollider>();
                scriptZoneAudio = zones[_nowBlock].GetComponent<ZoneAudio>();

                scriptZoneImage.stateImageOfZone = 8;
                scriptZoneImage.WhatTheStateZone();
                scriptZoneCollider.stateColliderOfZone = 8;

                scriptZoneAudio.state = 7;

                _nowBlock++;

                canMakeRandom = true;
            }
            else
            {
                // Yellow has already been passed in this call, so the search resumes there on the
                // next frame with canMakeRandom still false. The quotas a level sets add up to at
                // least 12 and only 12 zones are filled, so some state still has quota whenever
                // _nowBlock is below 12.
                _randomColor = 1;   //In case of possible errors, 14,15,16. Loops. 
            }
        }
    }

    /// <summary>
    /// Activates at most one pickup per call. If the score has passed several 200-point steps, the
    /// threshold moves up once and later hits catch up. Example on Medium: with the threshold at
    /// 100, a hit that brings the score to 130 activates one pickup and moves the threshold to 300.
    /// </summary>
    private void PickupActivation()
    {
        if (_score >= _scoreForPickups)
        {
            _scoreForPickups += 200;

            // Random.Range(0, 12) returns an index from 0 to 11, so pickups needs at least 12
            // entries. A pickup that is already active can be picked again.
            pickups[Random.Range(0, 12)].SetActive(true);
        }

    }
    /// <summary>
    /// Called from Awake on Hard and from level 16 on the other difficulties.
    /// </summary>
    private void EnablePickupsUI()
    {
        pickupsImageInGame.SetActive(true);
        pickupsTextCounterInGame.SetActive(true);
    }

    /// <summary>
    /// Announces currentLVL once per round. The flag for a level is cleared the first time it is
    /// seen, so more hits in the same band do nothing. The loop covers 1–45, and only the index
    /// equal to currentLVL can act; values above 45 match nothing.
    /// </summary>
    private void CheckForLvlUp()
    {
        for(int i = 1; i < ifCanPlayAnimationOfLevelUp.Length; i++)
        {
            // Clearing the flag first is what limits the feedback and label update to a single
            // time per level.
            if (currentLVL == i && ifCanPlayAnimationOfLevelUp[i] == true)
            {
                ifCanPlayAnimationOfLevelUp[i] = false;
                managerFeedbacksScript.CheckForEmptySlot(3);
                viewLevelInGame.text = currentLVL.ToString();
            }
        }
    }

    /// <summary>
    /// Plays the unlock sequence and then sets up pattern 1. Before this coroutine loads any codes
    /// they are 0, which no hit color equals, so Combo does nothing with earlier hits. From the
    /// moment the box flags are set true below, hits are ignored until boxes 1 and 2 reopen. Boxes
    /// 3 and 4 stay closed, since pattern 1 uses only two.
    /// </summary>
    private IEnumerator EnableComboUI()
    {
        //COMBO
        comboLockImage.SetActive(false);
        comboTextNumber22.gameObject.SetActive(false);
        // The unlocked text blinks 0.4 s on and 0.1 s off three times, then stays on for 1 s. With
        // the 0.3 s pause this takes 2.8 s, and the box reveal adds 2 s, so boxes open 4.8 s after
        // the start.
        comboUnlocked.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        comboUnlocked.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        comboUnlocked.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        comboUnlocked.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        comboUnlocked.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.4f);
        comboUnlocked.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.1f);
        comboUnlocked.gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        comboUnlocked.gameObject.SetActive(false);
        yield return new WaitForSeconds(0.3f);

        // Closing every box keeps Combo from matching while the pattern is being loaded and
        // revealed.
        checkBoxFull1 = true;
        checkBoxFull2 = true;
        checkBoxFull3 = true;
        checkBoxFull4 = true;

        // Must come before WhichIsTheComboNow, whose color step writes to these renderers.
        sriteRendererCheckBoxImage1 = checkBoxImage1.GetComponent<SpriteRenderer>();
        sriteRendererCheckBoxImage2 = checkBoxImage2.GetComponent<SpriteRenderer>();
        sriteRendererCheckBoxImage3 = checkBoxImage3.GetComponent<SpriteRenderer>();
        sriteRendererCheckBoxImage4 = checkBoxImage4.GetComponent<SpriteRenderer>();

        // Loads the codes and colors of the current pattern, which is pattern 1 the first time
        // this runs in a round.
        WhichIsTheComboNow();
        checkBoxesImageAlfa.SetActive(true);

        yield return new WaitForSeconds(1f);

        checkBoxImage1.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        checkBoxImage2.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        // Only boxes 1 and 2 are opened; flags 3 and 4 stay true until PreparingForANewCombo
        // releases them.
        checkBoxFull1 = false;
        checkBoxFull2 = false;

        yield return null;
    }
    //
    // Method Combo
    //
    private void Combo()
    {
        // Compares the hit color with the first box that is still open. A match fills that box and
        // shows its check mark. A wrong color after at least one filled box clears the filled
        // boxes, while a wrong color on box 1 changes nothing. The box that completes a pattern
        // starts PreparingForANewCombo, and all flags stay true until that coroutine reopens them.
        if (comboSerialNumber == 1)
        {
            // Pattern 1 has two boxes. When both flags are true (during the setup or reward
            // animation) neither branch runs.
            if (!checkBoxFull1)
            {
                if (comboCheckBox1 == currentColorForCombo)
                {
                    checkBoxFull1 = true;
                    checkBoxV1.SetActive(true);
                    return;
                }
            }
            else if(!checkBoxFull2)
            {
                if (comboCheckBox2 == currentColorForCombo)
                {
                    checkBoxFull2 = true;
                    checkBoxV2.SetActive(true);

                    StartCoroutine(PreparingForANewCombo());
                    return;
                }
                else
                {
                    // A miss after box 1 clears it. The missing hit is not tested against box 1
                    // again, so it does not begin a new run even if it has box 1's color.
                    checkBoxFull1 = false;
                    checkBoxV1.SetActive(false);
                    return;
                }
            }
        }
        else if(comboSerialNumber != 1 && comboSerialNumber < 8)           // if comboSerialNumber < 8
        {
            // Patterns 2–7 use three boxes. Example for pattern 3 (codes 4, 4, 3): hits 4, 4, 4
            // fill boxes 1 and 2, then the third hit fails box 3 and clears both, and the run
            // starts over on the next hit.
            if (!checkBoxFull1)
            {
                if (comboCheckBox1 == currentColorForCombo)
                {
                    checkBoxFull1 = true;
                    checkBoxV1.SetActive(true);
                    return;
                }
            }
            else 
            {
                if (!checkBoxFull2)
                {
                    if (comboCheckBox2 == currentColorForCombo)
                    {
                        checkBoxFull2 = true;
                        checkBoxV2.SetActive(true);
                        return;
                    }
                    else
                    {
                        checkBoxFull1 = false;
                        checkBoxV1.SetActive(false);
                        return;
                    }
                }

                // Reached only when box 2 is already filled, since a hit that fills box 2 returns
                // above.
                if (!checkBoxFull3)
                {
                    if (comboCheckBox3 == currentColorForCombo)
                    {
                        checkBoxFull3 = true;
                        checkBoxV3.SetActive(true);
                        StartCoroutine(PreparingForANewCombo());
                        return;
                    }
                    else
                    {
                        // A miss on the last box drops the whole run, including both matched
                        // boxes.
                        checkBoxFull1 = false;
                        checkBoxFull2 = false;
                        checkBoxV1.SetActive(false);
                        checkBoxV2.SetActive(false);
                        return;
                    }
                }
            }
        }
        else if(comboSerialNumber >= 8 && comboSerialNumber <= 24)         // if comboSerialNumber >= 8
        {
            // Patterns 8–24 use four boxes and follow the same rule, where a miss clears every box
            // filled so far.
            if (!checkBoxFull1)
            {
                if (comboCheckBox1 == currentColorForCombo)
                {
                    checkBoxFull1 = true;
                    checkBoxV1.SetActive(true);
                    return;
                }
            }
            else
            {
                if (!checkBoxFull2)
                {
                    if (comboCheckBox2 == currentColorForCombo)
                    {
                        checkBoxFull2 = true;
                        checkBoxV2.SetActive(true);
                        return;
                    }
                    else
                    {
                        checkBoxFull1 = false;
                        checkBoxV1.SetActive(false);
                        return;
                    }
                }

                if (!checkBoxFull3)
                {
                    if (comboCheckBox3 == currentColorForCombo)
                    {
                        checkBoxFull3 = true;
                        checkBoxV3.SetActive(true);
                        return;
                    }
                    else
                    {
                        checkBoxFull1 = false;
                        checkBoxFull2 = false;
                        checkBoxV1.SetActive(false);
                        checkBoxV2.SetActive(false);
                        return;
                    }
                }

                // Only the fourth box starts the reward coroutine here; boxes 1–3 just fill.
                if (!checkBoxFull4)
                {
                    if (comboCheckBox4 == currentColorForCombo)
                    {
                        checkBoxFull4 = true;
                        checkBoxV4.SetActive(true);
                        StartCoroutine(PreparingForANewCombo());
                        return;
                    }
                    else
                    {
                        checkBoxFull1 = false;
                        checkBoxFull2 = false;
                        checkBoxFull3 = false;
                        checkBoxV1.SetActive(false);
                        checkBoxV2.SetActive(false);
                        checkBoxV3.SetActive(false);
                        return;
                    }
                }
            }
        }
        else if(comboSerialNumber >= 25)
        {
            // From 25 on, the counter goes back to 8 and this hit is not matched.
            // WhichIsTheComboNow is not called here, so the box codes stay as last loaded.
            comboSerialNumber = 8;
            return;
        }
        else
        {
            // Reached only for counter values below 1. The counter is private, starts at 1 and is
            // only raised or set to 8 in this class.
            Debug.Log("The Combo() hase problems.");
        }

    }
    /// <summary>
    /// This waits, pays the reward, advances comboSerialNumber, loads the next pattern, and reopens
    /// the boxes. The branch is chosen from the counter value before it is incremented, so the step
    /// from 7 to 8 runs the three-box sequence and then shows and releases the fourth box.
    /// </summary>
    private IEnumerator PreparingForANewCombo()
    {
        // Both branches wait 2 s first so the final check mark stays visible. Every box flag is
        // still true at that point, which keeps Combo inactive until the end of the coroutine.
        if (comboSerialNumber < 8)
        {
            yield return new WaitForSeconds(2f);

            checkBoxImage1.SetActive(false);
            checkBoxImage2.SetActive(false);
            checkBoxImage3.SetActive(false);
            checkBoxV1.SetActive(false);
            checkBoxV2.SetActive(false);
            checkBoxV3.SetActive(false);

            // The reward goes straight into _score without calling CurrentLevelOfDifficulty, so
            // the level band and the pickup threshold only catch up on the next hit.
            _score += rewardForCombo;
            scoreText.text = "" + _score;
            comboScore.text = "+" + rewardForCombo;

            // The increment must come before WhichIsTheComboNow so the next pattern's codes and
            // colors load. For example, going from 1 to 2 loads the three-box pattern 4, 4, 4 with
            // reward 200.
            comboSerialNumber++;
            WhichIsTheComboNow();

            //Animation
            checkBoxesImageAlfa.SetActive(false);

            // The reward text blinks like the unlock text: 0.4 s on and 0.1 s off three times,
            // then 1 s on, 2.5 s in all.
            comboScore.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.4f);
            comboScore.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            comboScore.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.4f);
            comboScore.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            comboScore.gameObject.SetActive(true);
            yield return new WaitForSeconds(0.4f);
            comboScore.gameObject.SetActive(false);
            yield return new WaitForSeconds(0.1f);
            comboScore.gameObject.SetActive(true);
            yield return new WaitForSeconds(1f);
            comboScore.gameObject.SetActive(false);

            checkBoxesImageAlfa.SetActive(true);

            yield return new WaitForSeconds(0.4f);

            checkBoxImage1.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            checkBoxImage2.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            checkBoxImage3.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            // True only right after the step from 7 to 8. Box 4 is shown and opened for the first
            // time; its flag has stayed true since EnableComboUI.
            if (comboSerialNumber >= 8)
            {
                checkBoxImage4.SetActive(true);
                yield return new WaitForSeconds(0.5f);
                checkBoxFull4 = false;
            }

            // Opening the boxes last means hits are ignored for about 2 + 2.5 + 0.4 + 1.5 = 6.4 s
            // after a completion, or 6.9 s on the step to pattern 8.
            checkBoxFull1 = false;
            checkBoxFull2 = false;
            checkBoxFull3 = false;
            yield return null;
        }
        else if (comboSerialNumber >= 8)
        {
            // Four-box patterns wait 2 s, show the reward for 3 s without blinking and then reveal
            // the boxes at 0.5 s steps, so hits are ignored for 2 + 3 + 2 = 7 s. The alpha
            // container is left as it is.
            yield return new WaitForSeconds(2f);

            checkBoxImage1.SetActive(false);
            checkBoxImage2.SetActive(false);
            checkBoxImage3.SetActive(false);
            checkBoxImage4.SetActive(false);
            checkBoxV1.SetActive(false);
            checkBoxV2.SetActive(false);
            checkBoxV3.SetActive(false);
            checkBoxV4.SetActive(false);

            _score += rewardForCombo;
            scoreText.text = "" + _score;
            comboScore.text = "+" + rewardForCombo;
            comboScore.gameObject.SetActive(true);

            // Going from 24 to 25 loads nothing, because WhichIsTheComboNow has no case for 25;
            // Combo then moves the counter to 8 on the next hit.
            comboSerialNumber++;
            WhichIsTheComboNow();
            yield return new WaitForSeconds(3f);
            comboScore.gameObject.SetActive(false);
            
            checkBoxImage1.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            checkBoxImage2.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            checkBoxImage3.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            checkBoxImage4.SetActive(true);

            yield return new WaitForSeconds(0.5f);

            // All four boxes reopen together only after the last one is shown.
            checkBoxFull1 = false;
            checkBoxFull2 = false;
            checkBoxFull3 = false;
            checkBoxFull4 = false;
            yield return null;
        }

        yield return null;
    }

    /// <summary>
    /// Loads the required codes and the reward for the current counter. Counter 1 sets two codes
    /// with reward 100, 2–7 set three and 8–24 set four, all with reward 200. Codes a pattern does
    /// not set keep their earlier values, and Combo never checks those boxes for that counter.
    /// Counter values without a case change nothing.
    /// </summary>
    private void WhichIsTheComboNow()
    {
        // Checked from 24 downward. Each case applies its colors and returns.
        if (comboSerialNumber == 24)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 3;
            comboCheckBox3 = 4;
            comboCheckBox4 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 23)
        {
            comboCheckBox1 = 7;
            comboCheckBox2 = 7;
            comboCheckBox3 = 4;
            comboCheckBox4 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 22)
        {
            comboCheckBox1 = 3;
            comboCheckBox2 = 6;
            comboCheckBox3 = 7;
            comboCheckBox4 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 21)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 5;
            comboCheckBox3 = 4;
            comboCheckBox4 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 20)
        {
            comboCheckBox1 = 3;
            comboCheckBox2 = 3;
            comboCheckBox3 = 3;
            comboCheckBox4 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 19)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 5;
            comboCheckBox3 = 4;
            comboCheckBox4 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 18)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 3;
            comboCheckBox3 = 6;
            comboCheckBox4 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 17)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 6;
            comboCheckBox4 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 16)
        {
            comboCheckBox1 = 3;
            comboCheckBox2 = 3;
            comboCheckBox3 = 6;
            comboCheckBox4 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 15)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 4;
            comboCheckBox4 = 4;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 14)
        {
            comboCheckBox1 = 6;
            comboCheckBox2 = 7;
            comboCheckBox3 = 5;
            comboCheckBox4 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 13)
        {
            comboCheckBox1 = 6;
            comboCheckBox2 = 6;
            comboCheckBox3 = 6;
            comboCheckBox4 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 12)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 4;
            comboCheckBox4 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 11)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 3;
            comboCheckBox3 = 7;
            comboCheckBox4 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 10)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 6;
            comboCheckBox4 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 9)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 3;
            comboCheckBox3 = 4;
            comboCheckBox4 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 8)
        {
            // First four-box pattern, reached from PreparingForANewCombo when the counter goes
            // from 7 to 8.
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 6;
            comboCheckBox4 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 7)
        {
            comboCheckBox1 = 3;
            comboCheckBox2 = 3;
            comboCheckBox3 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 6)
        {
            comboCheckBox1 = 7;
            comboCheckBox2 = 7;
            comboCheckBox3 = 7;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 5)
        {
            comboCheckBox1 = 3;
            comboCheckBox2 = 6;
            comboCheckBox3 = 5;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 4)
        {
            comboCheckBox1 = 6;
            comboCheckBox2 = 4;
            comboCheckBox3 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 3)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 3;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 2)
        {
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;
            comboCheckBox3 = 4;

            ChangeColorForComboCheckBoxImages();

            rewardForCombo = 200;
            return;
        }
        else if (comboSerialNumber == 1)
        {
            // Pattern 1 sets only boxes 1 and 2. At the start of a round codes 3 and 4 are still
            // 0, which ChangeColorForComboCheckBoxImages skips.
            comboCheckBox1 = 4;
            comboCheckBox2 = 4;

            ChangeColorForComboCheckBoxImages();

            // The only pattern with reward 100.
            rewardForCombo = 100;
            return;
        }
    }
    /// <summary>
    /// Gives each box the look of its required code. Codes 1–6 use the regular sprite with a fixed
    /// RGBA tint, and code 7 uses the colored sprite with a white tint, which leaves the sprite's
    /// own colors unchanged. Any other code, such as 0, leaves that renderer as it was. Vector4
    /// converts implicitly to Unity's Color, and 255f/255f gives full opacity.
    /// </summary>
    private void ChangeColorForComboCheckBoxImages()
    {
        //comboCheckBox1
        if (comboCheckBox1 == 1)
        {
            sriteRendererCheckBoxImage1.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(0.919791f, 1f, 0f, (255f / 255f));
        }
        else if (comboCheckBox1 == 2)
        {
            sriteRendererCheckBoxImage1.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(1f, 0.2245959f, 0f, (255f / 255f));
        }
        else if (comboCheckBox1 == 3)
        {
            sriteRendererCheckBoxImage1.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(0f, 1f, 0.4339464f, (255f / 255f));
        }
        else if (comboCheckBox1 == 4)
        {
            sriteRendererCheckBoxImage1.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(0f, 0.4862685f, 1f, (255f / 255f));
        }
        else if (comboCheckBox1 == 5)
        {
            sriteRendererCheckBoxImage1.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(1f, 0f, 0.8227806f, (255f / 255f));
        }
        else if (comboCheckBox1 == 6)
        {
            sriteRendererCheckBoxImage1.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(138f / 255f, 138f / 255f, 138f / 255f, (255f / 255f));
        }
        else if (comboCheckBox1 == 7)
        {
            // Code 7 is the only one that swaps the sprite; a later code 1–6 on the same box swaps
            // it back to the regular one.
            sriteRendererCheckBoxImage1.sprite = coloredSpriteForCheckBox;
            sriteRendererCheckBoxImage1.color = new Vector4(1f, 1f, 1f, (255f / 255f));
        }

        //comboCheckBox2
        if (comboCheckBox2 == 1)
        {
            // The same code-to-look mapping is repeated for boxes 2, 3 and 4, so a change to one
            // color has to be made in all four blocks.
            sriteRendererCheckBoxImage2.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(0.919791f, 1f, 0f, (255f / 255f));
        }
        else if (comboCheckBox2 == 2)
        {
            sriteRendererCheckBoxImage2.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(1f, 0.2245959f, 0f, (255f / 255f));
        }
        else if (comboCheckBox2 == 3)
        {
            sriteRendererCheckBoxImage2.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(0f, 1f, 0.4339464f, (255f / 255f));
        }
        else if (comboCheckBox2 == 4)
        {
            sriteRendererCheckBoxImage2.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(0f, 0.4862685f, 1f, (255f / 255f));
        }
        else if (comboCheckBox2 == 5)
        {
            sriteRendererCheckBoxImage2.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(1f, 0f, 0.8227806f, (255f / 255f));
        }
        else if (comboCheckBox2 == 6)
        {
            sriteRendererCheckBoxImage2.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(138f / 255f, 138f / 255f, 138f / 255f, (255f / 255f));
        }
        else if (comboCheckBox2 == 7)
        {
            sriteRendererCheckBoxImage2.sprite = coloredSpriteForCheckBox;
            sriteRendererCheckBoxImage2.color = new Vector4(1f, 1f, 1f, (255f / 255f));
        }

        //comboCheckBox3
        if (comboCheckBox3 == 1)
        {
            sriteRendererCheckBoxImage3.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(0.919791f, 1f, 0f, (255f / 255f));
        }
        else if (comboCheckBox3 == 2)
        {
            sriteRendererCheckBoxImage3.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(1f, 0.2245959f, 0f, (255f / 255f));
        }
        else if (comboCheckBox3 == 3)
        {
            sriteRendererCheckBoxImage3.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(0f, 1f, 0.4339464f, (255f / 255f));
        }
        else if (comboCheckBox3 == 4)
        {
            sriteRendererCheckBoxImage3.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(0f, 0.4862685f, 1f, (255f / 255f));
        }
        else if (comboCheckBox3 == 5)
        {
            sriteRendererCheckBoxImage3.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(1f, 0f, 0.8227806f, (255f / 255f));
        }
        else if (comboCheckBox3 == 6)
        {
            sriteRendererCheckBoxImage3.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(138f / 255f, 138f / 255f, 138f / 255f, (255f / 255f));
        }
        else if (comboCheckBox3 == 7)
        {
            sriteRendererCheckBoxImage3.sprite = coloredSpriteForCheckBox;
            sriteRendererCheckBoxImage3.color = new Vector4(1f, 1f, 1f, (255f / 255f));
        }

        //comboCheckBox4
        if (comboCheckBox4 == 1)
        {
            sriteRendererCheckBoxImage4.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(0.919791f, 1f, 0f, (255f / 255f));
        }
        else if (comboCheckBox4 == 2)
        {
            sriteRendererCheckBoxImage4.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(1f, 0.2245959f, 0f, (255f / 255f));
        }
        else if (comboCheckBox4 == 3)
        {
            sriteRendererCheckBoxImage4.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(0f, 1f, 0.4339464f, (255f / 255f));
        }
        else if (comboCheckBox4 == 4)
        {
            sriteRendererCheckBoxImage4.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(0f, 0.4862685f, 1f, (255f / 255f));
        }
        else if (comboCheckBox4 == 5)
        {
            sriteRendererCheckBoxImage4.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(1f, 0f, 0.8227806f, (255f / 255f));
        }
        else if (comboCheckBox4 == 6)
        {
            sriteRendererCheckBoxImage4.sprite = regularSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(138f / 255f, 138f / 255f, 138f / 255f, (255f / 255f));
        }
        else if (comboCheckBox4 == 7)
        {
            sriteRendererCheckBoxImage4.sprite = coloredSpriteForCheckBox;
            sriteRendererCheckBoxImage4.color = new Vector4(1f, 1f, 1f, (255f / 255f));
        }
    }

}
