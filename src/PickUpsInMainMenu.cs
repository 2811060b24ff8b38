/*
 * Shows the saved pickup total and three battery counts in the main menu, and sells one battery at
 * a time for pickups. Start reads every value from PlayerPrefs and writes it to its label as "x
 * N". Each purchase method re-reads the pickup total and checks it against the price. If the total
 * covers the price, it lowers the total, raises one battery count and saves both under the same
 * keys Start reads.
 */
using UnityEngine;
using TMPro;

public class PickUpsInMainMenu : MonoBehaviour
{
    private int pickupsAmount;
    [SerializeField] private TextMeshProUGUI textForPickupAmount;
    /// <summary>
    /// Allocated with four slots in Start, and each purchase method writes its price into the slot
    /// matching its number, so purchases must come after Start has run.
    /// </summary>
    private int[] itemPrice;

    /// <summary>
    /// The battery counts are read from PlayerPrefs only in Start; purchases add to these in-memory
    /// values rather than re-reading the stored keys.
    /// </summary>
    private int batteryAmountWithOneHealth;
    [SerializeField] private TextMeshProUGUI textForBatteryAmountWithOneHealth;

    private int batteryAmountWithTwoHealth;
    [SerializeField] private TextMeshProUGUI textForBatteryAmountWithTwoHealth;

    private int batteryAmountWithThreeHealth;
    [SerializeField] private TextMeshProUGUI textForBatteryAmountWithThreeHealth;

    // Start is called before the first frame update
    void Start()
    {
        pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
        textForPickupAmount.text = "x " + pickupsAmount;

        batteryAmountWithOneHealth = PlayerPrefs.GetInt("BatteryOne", 0);
        textForBatteryAmountWithOneHealth.text = "x " + batteryAmountWithOneHealth;

        batteryAmountWithTwoHealth = PlayerPrefs.GetInt("BatteryTwo", 0);
        textForBatteryAmountWithTwoHealth.text = "x " + batteryAmountWithTwoHealth;

        batteryAmountWithThreeHealth = PlayerPrefs.GetInt("BatteryThree", 0);
        textForBatteryAmountWithThreeHealth.text = "x " + batteryAmountWithThreeHealth;

        itemPrice = new int[4];
    }


    public void PurchasingItem1()
    {
        // Re-reading the total here means pickups saved by other code since Start are counted
        // before the price check.
        pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
        itemPrice[1] = 20;
        if(pickupsAmount >= itemPrice[1])
        {
            pickupsAmount -= 20;
            PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
            textForPickupAmount.text = "x " + pickupsAmount;

            batteryAmountWithOneHealth += 1;
            PlayerPrefs.SetInt("BatteryOne", batteryAmountWithOneHealth);
            textForBatteryAmountWithOneHealth.text = "x " + batteryAmountWithOneHealth;
        }
    }

    public void PurchasingItem2()
    {
        pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
        itemPrice[2] = 30;
        if(pickupsAmount >= itemPrice[2])
        {
            pickupsAmount -= 30;
            PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
            textForPickupAmount.text = "x " + pickupsAmount;

            batteryAmountWithTwoHealth += 1;
            PlayerPrefs.SetInt("BatteryTwo", batteryAmountWithTwoHealth);
            textForBatteryAmountWithTwoHealth.text = "x " + batteryAmountWithTwoHealth;
        }
    }

    public void PurchasingItem3()
    {
        pickupsAmount = PlayerPrefs.GetInt("PickupsTotal", 0);
        itemPrice[3] = 50;
        // Below 50 nothing changes. With 35 pickups this check fails and neither key is written,
        // while PurchasingItem2 would accept the same 35, leaving 5 saved and one more BatteryTwo.
        if(pickupsAmount >= itemPrice[3])
        {
            pickupsAmount -= 50;
            PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
            textForPickupAmount.text = "x " + pickupsAmount;

            batteryAmountWithThreeHealth += 1;
            PlayerPrefs.SetInt("BatteryThree", batteryAmountWithThreeHealth);
            textForBatteryAmountWithThreeHealth.text = "x " + batteryAmountWithThreeHealth;
        }
    }
}
