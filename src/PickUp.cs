/*
 * Counts a collectible when a ball object, matched by name, enters its trigger. It adds one to a
 * total saved in PlayerPrefs, updates the on-screen counter and deactivates itself, so it counts
 * only once.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class PickUp : MonoBehaviour
{
    private GameObject gj;
    [SerializeField] private TextMeshProUGUI textForPickupsInGame;

    private int pickupsAmount;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        gj = collision.gameObject;
        if (gj.name == "Ball" || gj.name == "MiniBall1" || gj.name == "MiniBall2")
        {
            // GetInt returns 0 when the key has never been saved, so the first pickup stores 1.
            pickupsAmount = PlayerPrefs.GetInt("PickupsTotal");
            pickupsAmount = pickupsAmount + 1;
            PlayerPrefs.SetInt("PickupsTotal", pickupsAmount);
            textForPickupsInGame.text = "x " + pickupsAmount;
            gameObject.SetActive(false);
        }
    }
}
