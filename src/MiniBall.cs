/*
 * Controls one of two paired mini balls. While _canMove is set, the ball moves along its local
 * down axis at _speed. When it hits teeth or zones, it turns toward a target with a random offset.
 * Its look and effects follow stateBall when ChangeEqualToState is called. Deactivating one ball
 * also shuts down its partner and calls the Ball activation method that matches this object's
 * name. PauseInGame freezes and hides the ball and asks ManagerUI to show or hide the pause
 * overlay. Escape triggers it only while canToBePaused is set and the game is not over.
 */
using UnityEngine;

public class MiniBall : MonoBehaviour
{
    private Rigidbody2D rb2d;
    private CircleCollider2D cc2d;
    /// <summary>
    /// Chooses the branch in ChangeEqualToState. Values 0 to 7 index spriteOfState directly, so
    /// that array needs at least eight sprites.
    /// </summary>
    public int stateBall;
    [SerializeField] private GameObject effectBlackHoleStartPoint;
    [SerializeField] private GameObject effectBlackHoleEndPoint;
    [SerializeField] private Sprite[] spriteOfState;
    [SerializeField] private GameObject targetForLookToMidlle;

    [SerializeField] private GameObject spawnsObject;

   
    [SerializeField] private float _speed;
    private bool _canMove;
    public bool canToBePaused;
    public bool pause;
    /// <summary>
    /// Latched from ManagerUI.gameStoped and never cleared here, so Escape pausing stays off for
    /// the rest of the scene.
    /// </summary>
    private bool signalAboutGameOver;

    [SerializeField] private GameObject spawn1Object;
    [SerializeField] private GameObject spawn2Object;

    [SerializeField] private GameObject trailEffectObject;
    private ParticleSystem particlesOftrailEffect;

    [SerializeField] private GameObject anotherMiniBallObject;
    private MiniBall anotherMiniBallScript;

    [SerializeField] private GameObject ballObject;
    private Ball ballScript;

    [SerializeField] private GameObject ringObject;
    private RandomStates ringScript;

    [SerializeField] private GameObject managerUiObject;
    private ManagerUI managerUiScript;

    private ZoneCollider scriptZoneCollider;

    private bool animationOfBlackHole;
    private float timerForBlackHole;

    private SpriteRenderer sr;

    private Color white;
    private Color red;
    private Color green;
    private Color blue;
    private Color purple;
    private Color yellow;

    void Start()
    {

        _canMove = false;
        canToBePaused = false;
        pause = false;
        signalAboutGameOver = false;

        rb2d = GetComponent<Rigidbody2D>();
        cc2d = GetComponent<CircleCollider2D>();

        ringScript = ringObject.GetComponent<RandomStates>();
        ballScript = ballObject.GetComponent<Ball>();
        anotherMiniBallScript = anotherMiniBallObject.GetComponent<MiniBall>();
        particlesOftrailEffect = trailEffectObject.GetComponent<ParticleSystem>();
        managerUiScript = managerUiObject.GetComponent<ManagerUI>();

        sr = GetComponent<SpriteRenderer>();

        white = new Vector4(1, 1, 1, 1);
        red = new Vector4(1, 0, 0, 1);
        green = new Vector4(0, 1, 0, 1);
        blue = new Vector4(0, 0, 1, 1);
        purple = new Vector4(1, 0, 1, 1);
        yellow = new Vector4(1, 1, 0, 1);
    }

    void Update()
    {
        if (managerUiScript.gameStoped)
        {
            signalAboutGameOver = true;
        }
        if (!signalAboutGameOver && canToBePaused && Input.GetKeyDown(KeyCode.Escape))
        {
            PauseInGame();
        }
        // Velocity is rewritten every frame along the local down axis, so once LookToMiddle turns
        // the ball, the new heading takes effect on the next frame.
        if (_canMove)
        {
            rb2d.velocity = transform.up * -_speed;
        }
        if (animationOfBlackHole)
        {
            // The timer keeps counting while paused, but the black hole only ends once the ball is
            // unpaused. For example, if the ball is paused at 0.5 seconds for 2 seconds, it
            // reappears on the first frame after unpausing.
            timerForBlackHole += 1 * Time.deltaTime;
            if (pause == false && timerForBlackHole >= 1)
            {
                animationOfBlackHole = false;
                timerForBlackHole = 0;
                sr.enabled = true;
                _canMove = true;
            }
        }
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Theeth")
        {
            LookToMiddle();
        }
        if (collision.gameObject.tag == "Zones")
        {
            LookToMiddle();
            scriptZoneCollider = collision.gameObject.GetComponent<ZoneCollider>();
            int localState = scriptZoneCollider.stateColliderOfZone;
            // State 6 is the same value that makes ChangeEqualToState call BlackHole. The
            // end-point effect is placed at the origin, where BlackHole moves the ball.
            if (localState == 6)
            {
                Instantiate(effectBlackHoleStartPoint, collision.transform.position, Quaternion.identity);
                Instantiate(effectBlackHoleEndPoint, Vector2.zero, Quaternion.identity);
            }
        }
    }
    public void ChangeEqualToState()
    {
        if (stateBall == 1)
        {
            sr.color = yellow;
            sr.sprite = spriteOfState[1];
        }
        else if (stateBall == 2)
        {
            sr.color = red;
            sr.sprite = spriteOfState[2];
            DeactivationMiniBall();
        }
        else if (stateBall == 3)
        {
            sr.color = green;
            sr.sprite = spriteOfState[3];
            // Each call in state 3 adds 0.6 with no cap, for example 3.0 becomes 3.6.
            _speed = _speed + 0.6f;
        }
        else if (stateBall == 4)
        {
            sr.color = blue;
            sr.sprite = spriteOfState[4];
            // Slows only while above 3, so speed settles just under 3: 3.1 drops to 2.9 and then
            // stays there.
            if (_speed > 3)
            {
                _speed = _speed - 0.2f;
            }
        }
        else if (stateBall == 5)
        {
            DeactivationMiniBall();
            sr.color = purple;
            sr.sprite = spriteOfState[5];
        }
        else if (stateBall == 6)
        {
            sr.color = white;
            sr.sprite = spriteOfState[6];
            BlackHole();
        }
        else if (stateBall == 0)
        {
            sr.color = white;
            sr.sprite = spriteOfState[0];
        }
        else if (stateBall == 7)
        {
            sr.color = white;
            sr.sprite = spriteOfState[7];
        }
    }
    public void ActivationMiniBall()
    {
        // The spawn point depends on the exact object name. Any other name keeps the current
        // position but still activates the ball.
        if (gameObject.name == "MiniBall1")
        {
            transform.position = spawn1Object.transform.position;
            LookToMiddle();
        }
        else if (gameObject.name == "MiniBall2")
        {
            transform.position = spawn2Object.transform.position;
            LookToMiddle();
        }
        sr.enabled = true;
        cc2d.enabled = true;
        _canMove = true;
        particlesOftrailEffect.Play();
        canToBePaused = true;
    }
    private void DeactivationMiniBall()
    {
        canToBePaused = false;
        if (gameObject.name == "MiniBall1")
        {
            _canMove = false;
            sr.enabled = false;
            cc2d.enabled = false;
            // Calls the partner's DeactivationAnotherMiniBall rather than DeactivationMiniBall, so
            // the partner neither calls back here nor activates the main ball a second time.
            anotherMiniBallScript.DeactivationAnotherMiniBall();
            particlesOftrailEffect.Stop();
            ballScript.ActivationBallFromMiniBall1();
        }
        else if (gameObject.name == "MiniBall2")
        {
            _canMove = false;
            sr.enabled = false;
            cc2d.enabled = false;
            anotherMiniBallScript.DeactivationAnotherMiniBall();
            particlesOftrailEffect.Stop();
            ballScript.ActivationBallFromMiniBall2();
        }
    }
    public void DeactivationAnotherMiniBall()
    {
        canToBePaused = false;
        _canMove = false;
        sr.enabled = false;
        cc2d.enabled = false;
        particlesOftrailEffect.Stop();
    }
    /// <summary>
    /// Works out the angle to the target, then adds 45 to 134 degrees. Movement runs along
    /// -transform.up, which points 90 degrees behind the rotation, so the heading lands within
    /// about 45 degrees either side of the target. For a target straight to the right (angle 0) and
    /// an offset of 90, the rotation is 90 and the ball moves right.
    /// </summary>
    private void LookToMiddle()
    {
        var lookDir = targetForLookToMidlle.transform.position - transform.position;

        var angle = Mathf.Atan2(lookDir.y, lookDir.x) * Mathf.Rad2Deg;

        transform.rotation = Quaternion.AngleAxis(angle + Random.Range(45, 135), Vector3.forward);
    }
    private void BlackHole()
    {
        _canMove = false;
        sr.enabled = false;
        animationOfBlackHole = true;
        // Zeroed here because Update stops writing velocity once _canMove is false, and the body
        // would otherwise keep its last velocity.
        rb2d.velocity = Vector2.zero;
        gameObject.transform.position = Vector2.zero;
    }
    public void PauseInGame()
    {
        if (pause)
        {
            pause = false;
            // Unpausing during the black hole keeps the ball hidden and still. Update reveals it
            // when the timer finishes.
            _canMove = !animationOfBlackHole;
            cc2d.enabled = true;
            sr.enabled = !animationOfBlackHole;
            managerUiScript.DeactiveUiForPause();
        }
        else if (pause == false)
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
