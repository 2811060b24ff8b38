/*
 * Spins the menu's decorative button rings continuously around their z axis.
 */
using UnityEngine;

public class RotationForButtonsRings : MonoBehaviour
{
    [Header("Rings")]
    [SerializeField] private RectTransform startOutside;
    [SerializeField] private RectTransform startMiddle;
    [SerializeField] private RectTransform startInside;
    [SerializeField] private RectTransform marketOutside;
    [SerializeField] private RectTransform marketInside;
    [SerializeField] private RectTransform tuningOutside;
    [SerializeField] private RectTransform tuningInside;
    [SerializeField] private RectTransform tips;
    [SerializeField] private RectTransform quit;


    // Update is called once per frame
    void Update()
    {
        // Multiplying by Time.deltaTime makes these degrees per second, so this ring turns 15
        // degrees each second and a full turn takes 24 seconds regardless of frame rate.
        startOutside.Rotate(0, 0, 15 * Time.deltaTime);
        // Opposite signs make each inner and outer pair turn against each other.
        startMiddle.Rotate(0, 0, (-15) * Time.deltaTime);
        startInside.Rotate(0, 0, 20 * Time.deltaTime);

        marketInside.Rotate(0, 0, 10 * Time.deltaTime);
        marketOutside.Rotate(0, 0, (-10) * Time.deltaTime);

        tuningInside.Rotate(0, 0, 10 * Time.deltaTime);
        tuningOutside.Rotate(0, 0, (-10) * Time.deltaTime);


        tips.Rotate(0, 0, 5 * Time.deltaTime);
        quit.Rotate(0, 0, 5 * Time.deltaTime);
    }

}
