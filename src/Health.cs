/*
 * Tracks the player's hit points from 0 to 3 and shows them on three feather sprites, which are
 * white when filled and grey when lost. MinusHP starts ManagerUI's stop coroutine when HP reaches
 * 0. The three buttons then revive the player with 1, 2 or 3 HP. Each revive spends one stored
 * battery of that kind, or if there is none, 20, 30 or 50 pickups. A revive closes the lose panel,
 * clears gameStoped and restores the ball. Battery and pickup counts live in PlayerPrefs and are
 * cached in fields that GetAllPlayerPrefs refreshes.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class Health : MonoBehaviour
{
    [SerializeField] private GameObject healthFeatherLeft;
    [SerializeField] private GameObject healthFeatherMid;
    [SerializeField] private GameObject healthFeatherRight;


    [SerializeField] private Button battery1Button;
    [SerializeField] private Button battery2Button;
    [SerializeField] private Button battery3Button;
    [SerializeField] private GameObject panelReturn;


    private SpriteRenderer srLeft;
    private SpriteRenderer srMid;
    private SpriteRenderer srRight;

    private Color grey;
    private Color white;

    [SerializeField] private GameObject managerUiObject;
    private ManagerUI managerUiScript;

    [SerializeField] private GameObject ball;
    private Ball ballScript;

    /// <summary>
    /// HealthLogicChangeColor only handles 0 to 3; MinusHP can push the value below 0, and then the
    /// feather colors stay as they were.
    /// </summary>
    private int _currentHP;

    [SerializeField] private TextMeshProUGUI textForCounterPickupsInGame;

    /// <summary>
    /// The battery counts are 0 until GetAllPlayerPrefs runs. Before that, a button press skips the
    /// battery branch and spends pickups instead.
    /// </summary>
    private int batteryAmountWithOneHealth;
    [SerializeField] private TextMeshProUGUI textForBatteryAmountWithOneHealth;

    private int batteryAmountWithTwoHealth;
    [SerializeField] private TextMeshProUGUI textForBatteryAmountWithTwoHealth;

    private int batteryAmountWithThreeHealth;
    [SerializeField] private TextMeshProUGUI textForBatteryAmountWithThreeHealth;

    private int pickupsAmount;
    // Start is called before the first frame update
    void Start()
    {
        srLeft = healthFeatherLeft.GetComponent<SpriteRenderer>();
        srMid = healthFeatherMid.GetComponent<SpriteRenderer>();
        srRight = healthFeatherRight.GetComponent<SpriteRenderer>();

        grey = new Color(0.4f, 0.4f, 0.4f, 1);
        white = new Color(1, 1, 1, 1);

        _currentHP = 3;

        managerUiScript = managerUiObject.GetComponent<ManagerUI>();
        ballScript = ball.GetComponent<Ball>();

        battery1Button.onClick.AddListener(buttery1Event);
        battery2Button.onClick.AddListener(buttery2Event);
        battery3Button.onClick.AddListener(buttery3Event);

        pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);

        textForCounterPickupsInGame.text = "x " + pickupsAmount;
    }

    /// <summary>
    /// Feathers fill from the right: 1 HP lights only the right feather, 2 HP lights right and
    /// middle, and 3 HP lights all three.
    /// </summary>
    private void HealthLogicChangeColor()
    {
        if(_currentHP == 0)
        {
            srRight.color = grey;
            srMid.color = grey;
            srLeft.color = grey;
        }

        if (_currentHP == 1)
        {
            srRight.color = white;
            srMid.color = grey;
            srLeft.color = grey;
        }

        if (_currentHP == 2)
        {
            srRight.color = white;
            srMid.color = white;
            srLeft.color = grey;
        }

        if (_currentHP == 3)
        {
            srRight.color = white;
            srMid.color = white;
            srLeft.color = white;
        }
    }


    public void MinusHP()
    {
        _currentHP--;

        if (_currentHP <= 0)
        {
            // The coroutine is started by its string name, so ManagerUI must have a coroutine
            // method named exactly StopGame; this can run again on each later hit while HP stays
            // at or below 0.
            managerUiScript.StartCoroutine("StopGame");
        }

        HealthLogicChangeColor();
    }

    public void PlusHP()
    {
        // Healing does nothing at 0 HP, so PlusHP cannot revive the player, and it caps HP at 3.
        if(_currentHP < 3 && _currentHP > 0)
        {
            _currentHP++;
        }

        HealthLogicChangeColor();
    }

    public void GetAllPlayerPrefs()
    {
        batteryAmountWithOneHealth = PlayerPrefs.GetInt("BatteryOne", 0);
        textForBatteryAmountWithOneHealth.text = "x " + batteryAmountWithOneHealth;

        batteryAmountWithTwoHealth = PlayerPrefs.GetInt("BatteryTwo", 0);
        textForBatteryAmountWithTwoHealth.text = "x " + batteryAmountWithTwoHealth;

        batteryAmountWithThreeHealth = PlayerPrefs.GetInt("BatteryThree", 0);
        textForBatteryAmountWithThreeHealth.text = "x " + batteryAmountWithThreeHealth;

        // Unlike Start, this read passes no default, so a missing key gives 0.
        pickupsAmount = PlayerPrefs.GetInt("PickupsTotal");
        textForCounterPickupsInGame.text = "x " + pickupsAmount;
    }

    /// <summary>
    /// Revives with 1 HP; a stored battery is used before any pickups are spent.
    /// </summary>
    void buttery1Event()
    {
        if(batteryAmountWithOneHealth >= 1)
        {
            batteryAmountWithOneHealth--;
            PlayerPrefs.SetInt("BatteryOne", batteryAmountWithOneHealth);

            panelReturn.SetActive(false);
            _currentHP = 1;
            HealthLogicChangeColor();
            managerUiScript.ClosePanelLoseMenu();
            // Clearing gameStoped lets Ball resume moving, and ReturnToGameAfterLose undoes the
            // fade.
            managerUiScript.gameStoped = false;
            ballScript.ReturnToGameAfterLose();
            return;
        }
        else
        {
            // The affordability check uses the cached count, but the subtraction starts from a
            // fresh PlayerPrefs read; for example, a stored total of 45 becomes 25.
            if(batteryAmountWithOneHealth <= 0 && pickupsAmount >= 20)
            {
                pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
                pickupsAmount -= 20;
                PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
                textForCounterPickupsInGame.text = "x " + pickupsAmount;
                panelReturn.SetActive(false);
                _currentHP = 1;
                HealthLogicChangeColor();
                managerUiScript.ClosePanelLoseMenu();
                managerUiScript.gameStoped = false;
                ballScript.ReturnToGameAfterLose();
            }
        }

    }

    void buttery2Event()
    {
        if (batteryAmountWithTwoHealth >= 1)
        {
            batteryAmountWithTwoHealth--;
            PlayerPrefs.SetInt("BatteryTwo", batteryAmountWithTwoHealth);

            panelReturn.SetActive(false);
            _currentHP = 2;
            HealthLogicChangeColor();
            managerUiScript.ClosePanelLoseMenu();
            managerUiScript.gameStoped = false;
            ballScript.ReturnToGameAfterLose();

            return;
        }
        else
        {
            // Same pattern as the 1-HP revive, with a price of 30 pickups; a stored 30 becomes 0.
            if (batteryAmountWithTwoHealth <= 0 && pickupsAmount >= 30)
            {
                pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
                pickupsAmount -= 30;
                PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
                textForCounterPickupsInGame.text = "x " + pickupsAmount;
                panelReturn.SetActive(false);
                _currentHP = 2;
                HealthLogicChangeColor();
                managerUiScript.ClosePanelLoseMenu();
                managerUiScript.gameStoped = false;
                ballScript.ReturnToGameAfterLose();
            }
        }
    }

    void buttery3Event()
    {
        if(batteryAmountWithThreeHealth >= 1)
        {
            batteryAmountWithThreeHealth--;
            PlayerPrefs.SetInt("BatteryThree", batteryAmountWithThreeHealth);

            panelReturn.SetActive(false);
            _currentHP = 3;
            HealthLogicChangeColor();
            managerUiScript.ClosePanelLoseMenu();
            managerUiScript.gameStoped = false;
            ballScript.ReturnToGameAfterLose();

            return;
        }
        else
        {
            // Same pattern for a full 3-HP revive, with a price of 50 pickups.
            if (batteryAmountWithThreeHealth <= 0 && pickupsAmount >= 50)
            {
                pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
                pickupsAmount -= 50;
                PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
                textForCounterPickupsInGame.text = "x " + pickupsAmount;
                panelReturn.SetActive(false);
                _currentHP = 3;
                HealthLogicChangeColor();
                managerUiScript.ClosePanelLoseMenu();
                managerUiScript.gameStoped = false;
                ballScript.ReturnToGameAfterLose();
            }
        }
    }
}
