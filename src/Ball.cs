/*
 * Moves the main ball at a constant speed along its own negative up axis, and re-aims it toward a
 * middle target on every collision. An outside caller sets stateBall and then calls
 * ChangeEqualToState, which swaps the sprite and applies an effect: a speed change, a hand-off to
 * the two mini balls, or a one-second black-hole hide at the origin. Escape toggles pause through
 * ManagerUI's pause panels. While ManagerUI reports the game stopped, the ball freezes and fades
 * out. ReturnToGameAfterLose undoes that fade when the player continues.
 */
using UnityEngine;
using TMPro;

public class Ball : MonoBehaviour
{
    public int stateBall;

    private Rigidbody2D rb2d;
    private CircleCollider2D cc2d;

    [SerializeField] private GameObject effectBlackHoleStartPoint;
    [SerializeField] private GameObject effectBlackHoleEndPoint;

    [SerializeField] private Sprite[] spriteOfState;

    /// <summary>
    /// Speed in units per second; it is shown on speedText with one decimal, so 6.5 displays as
    /// "6.5".
    /// </summary>
    [SerializeField] private float _speed;
    private float _flipDirection;
    [SerializeField] private GameObject targetForLookToMidlle;

    [SerializeField] private GameObject trailEffectObject;
    private ParticleSystem particlesOftrailEffect;

    [SerializeField] private GameObject ringObject;
    private RandomStates ringScript;

    [SerializeField] private GameObject miniBall1Object;
    private MiniBall miniBall1Script;

    [SerializeField] private GameObject miniBall2Object;
    private MiniBall miniBall2Script;

    [SerializeField] private GameObject managerUiObject;
    private ManagerUI managerUiScript;

    private ZoneCollider scriptZoneCollider;

    [SerializeField] private TextMeshProUGUI speedText;

    //for animation, when animationOfBlackHole == true
    private float timerForBlackHole = 0;
    /// <summary>
    /// Gates the per-frame velocity write in Update; the pause, black-hole, mini-ball and game-over
    /// paths clear it.
    /// </summary>
    private bool _canMove;

    //other
    private bool animationOfBlackHole;

    private SpriteRenderer sr;

    private Color currentColorOfBallForGameOver;
    /// <summary>
    /// Alpha used for the game-over fade, starting at 1.
    /// </summary>
    private float alfa;

    // Set of colors
    [SerializeField] private Color white;
    [SerializeField] private Color yellow;
    [SerializeField] private Color red;
    [SerializeField] private Color green;
    [SerializeField] private Color blue;
    [SerializeField] private Color purple;
    [SerializeField] private Color black;

    //public
    public bool canToBePaused;
    public bool pause;

    void Start()
    {
        timerForBlackHole = 0;
        animationOfBlackHole = false;
        _canMove = true;

        pause = false;
        canToBePaused = true;

        _flipDirection = 1f;

        rb2d = GetComponent<Rigidbody2D>();
        cc2d = GetComponent<CircleCollider2D>();

        ringScript = ringObject.GetComponent<RandomStates>();

        miniBall1Script = miniBall1Object.GetComponent<MiniBall>();
        miniBall2Script = miniBall2Object.GetComponent<MiniBall>();

        managerUiScript = managerUiObject.GetComponent<ManagerUI>();

        particlesOftrailEffect = trailEffectObject.GetComponent<ParticleSystem>();

        sr = GetComponent<SpriteRenderer>();

        currentColorOfBallForGameOver = new Vector4(1, 1, 1, 1);
        alfa = 1;
    }

    void Update()
    {

        speedText.text = _speed.ToString("F1");

        if (_canMove)
        {
            // Velocity is overwritten every frame, so any bounce the physics engine applies is
            // replaced by the current facing; with _speed 6.5 the ball moves 6.5 units per second
            // opposite transform.up.
            rb2d.velocity = transform.up * -_speed;
        }

        // Pausing is blocked after game over and while canToBePaused is false, which is the case
        // during the mini-ball phase.
        if (!managerUiScript.gameStoped && canToBePaused && Input.GetKeyDown(KeyCode.Escape))
        {
            PauseInGame();
        }

        if(managerUiScript.gameStoped)
        {
            _canMove = false;
            rb2d.velocity = Vector2.zero;
            cc2d.enabled = false;
            // Alpha drops 0.34 per second, so it goes from 1 to 0 in about 2.9 seconds; it keeps
            // falling below 0 until ReturnToGameAfterLose resets it.
            alfa -= 0.34f * Time.deltaTime;
            currentColorOfBallForGameOver.a = alfa;
            sr.color = currentColorOfBallForGameOver;
        }

        if (animationOfBlackHole)
        {
            // The timer keeps running while paused, but the ball only reappears once it is
            // unpaused and at least 1 second has passed.
            timerForBlackHole += 1 * Time.deltaTime;
            if (!pause && timerForBlackHole >= 1)
            {
                animationOfBlackHole = false;
                timerForBlackHole = 0;
                sr.enabled = true;
                _canMove = true;
            }
        }

    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        // Every collision re-aims the ball, whatever it hit, before the tag is checked.
        LookToMiddle();

        if (collision.gameObject.tag == "Zones")
        {
            scriptZoneCollider = collision.gameObject.GetComponent<ZoneCollider>();

            int stateOfZone = scriptZoneCollider.stateColliderOfZone;

            // Only state 6 does anything here: it spawns the shrinking effect at the zone and the
            // growing effect at the world origin, which is where BlackHole places the ball.
            switch (stateOfZone)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
                case 6:
                    Instantiate(effectBlackHoleStartPoint, collision.transform.position, Quaternion.identity);
                    Instantiate(effectBlackHoleEndPoint, Vector2.zero, Quaternion.identity);
                    break;
            }

        }

            
    }

    /// <summary>
    /// Each branch returns, so exactly one state is applied; spriteOfState must hold at least 8
    /// sprites for states 0 to 7, and any other value changes nothing.
    /// </summary>
    public void ChangeEqualToState()
    {
               
        if (stateBall == 1)
        {
            sr.sprite = spriteOfState[1];

            return;
        }
        if (stateBall == 2)
        {
            sr.sprite = spriteOfState[2];

            return;
        }
        if (stateBall == 3)
        {
            _speed += 0.4f;
            sr.sprite = spriteOfState[3];

            return;
        }
        if (stateBall == 4)
        {
            sr.sprite = spriteOfState[4];


            // The floor is 6.5 when the ring's flag is set and 5.0 otherwise; for example, 6.6
            // drops to 6.4 and is clamped back up to 6.5, while a speed already at or below the
            // floor is left unchanged.
            if(ringScript.canUpMinSpeedOfBall)
            {
                if(_speed > 6.5f)
                {
                    _speed -= 0.2f;

                    if(_speed < 6.5f)
                    {
                        _speed = 6.5f;
                    }
                }
            }
            else
            {
                if(_speed > 5.0f)
                {
                    _speed -= 0.2f;
                    if (_speed < 5.0f)
                    {
                        _speed = 5.0f;
                    }
                }
            }
            return;
        }


        if (stateBall == 5)
        {
            sr.sprite = spriteOfState[5];

            ActiveMiniBalls();

            return;
        }

        if (stateBall == 6)
        {
            sr.sprite = spriteOfState[6];

            BlackHole();

            return;
        }

        if (stateBall == 0)
        {
            sr.sprite = spriteOfState[0];
            return;
        }


        if (stateBall == 7)
        {
            sr.sprite = spriteOfState[7];
            return;
        }




    }

    /// <summary>
    /// Hides the ball, turns off its collider and trail, and blocks pausing; the mini balls bring
    /// it back through one of the two activation methods below.
    /// </summary>
    private void ActiveMiniBalls()
    {
        canToBePaused = false;
        _canMove = false;
        sr.enabled = false;

        cc2d.enabled = false;

        miniBall1Script.ActivationMiniBall();
        miniBall2Script.ActivationMiniBall();

        particlesOftrailEffect.Stop();
    }

    public void ActivationBallFromMiniBall1()
    {
        // The miniBall1 variant places the ball at miniBall2's position; the miniBall2 variant
        // below does the reverse.
        gameObject.transform.position = miniBall2Object.transform.position;

        LookToMiddle();

        sr.enabled = true;
        cc2d.enabled = true;

        _canMove = true;

        particlesOftrailEffect.Play();
        canToBePaused = true;
    }

    public void ActivationBallFromMiniBall2()
    {
        gameObject.transform.position = miniBall1Object.transform.position;

        LookToMiddle();

        sr.enabled = true;
        cc2d.enabled = true;

        _canMove = true;

        particlesOftrailEffect.Play();
        canToBePaused = true;
    }

    void LookToMiddle()
    {
        Vector3 vectorToTarget = targetForLookToMidlle.transform.position - transform.position;

        // Atan2 gives the angle to the target in degrees; for example, a target straight to the
        // right gives 0.
        float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;

        // The integer Random.Range returns 45 to 134. Because the ball travels along negative up,
        // which is 90 degrees behind the rotation angle, it ends up heading between 45 degrees to
        // one side of the target and 44 to the other.
        transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
    }

    /// <summary>
    /// Freezes the ball, hides it and moves it to the origin; Update re-enables it once the
    /// one-second black-hole timer runs out.
    /// </summary>
    void BlackHole()
    {
        _canMove = false;
        animationOfBlackHole = true;
        rb2d.velocity = Vector2.zero;
        gameObject.transform.position = Vector2.zero;
        sr.enabled = false;
    }

    public void PauseInGame()
    {
        if (pause)
        {
            pause = false;
            // On resume, movement and visibility stay off while the black-hole animation is still
            // running, so the black-hole timer in Update remains the only thing that re-enables
            // them.
            _canMove = !animationOfBlackHole;
            cc2d.enabled = true;
            sr.enabled = !animationOfBlackHole;
            managerUiScript.DeactiveUiForPause();
        }
        else
        {
            if (!pause)
            {
                pause = true;
                _canMove = false;
                rb2d.velocity = Vector2.zero;
                cc2d.enabled = false;
                sr.enabled = false;
                managerUiScript.ActiveUiForPause();
            }
        }
    }

    /// <summary>
    /// Puts the ball back at the origin, fully opaque and collidable. The caller must clear
    /// ManagerUI's gameStoped flag, or the next Update freezes and fades the ball again.
    /// </summary>
    public void ReturnToGameAfterLose()
    {
        gameObject.transform.position = Vector2.zero;

        alfa = 1;
        currentColorOfBallForGameOver.a = alfa;
        sr.color = currentColorOfBallForGameOver;
        cc2d.enabled = true;

        _canMove = true;
    }

}
