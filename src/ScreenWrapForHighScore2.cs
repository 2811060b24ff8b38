/*
 * Moves this object steadily along its local x axis and wraps it to the opposite side once it
 * passes one unit beyond the visible screen edges. Start converts the screen corners into world
 * coordinates at the object's depth. FixedUpdate then compares the position against those bounds
 * on each physics step.
 */
using UnityEngine;

public class ScreenWrapForHighScore2 : MonoBehaviour
{

    /// <summary>
    /// These screen-size values are replaced in Start by world-space bounds computed once, so later
    /// camera moves or resolution changes are not picked up.
    /// </summary>
    private float leftConstraint = Screen.width;
    private float rightConstraint = Screen.width;
    private float bottomConstraint = Screen.height;
    private float topConstraint = Screen.height;
    private float buffer = 1f;

    private Camera cam;
    private float distanceZ;

    // Start is called before the first frame update
    void Start()
    {
        cam = Camera.main;

        distanceZ = Mathf.Abs(cam.transform.position.z - transform.position.z);
        leftConstraint = cam.ScreenToWorldPoint(new Vector3(0, 0, distanceZ)).x;
        rightConstraint = cam.ScreenToWorldPoint(new Vector3(Screen.width, 0, distanceZ)).x;
        bottomConstraint = cam.ScreenToWorldPoint(new Vector3(0, 0, distanceZ)).y;
        topConstraint = cam.ScreenToWorldPoint(new Vector3(0, Screen.height, distanceZ)).y;

    }

    void FixedUpdate()
    {
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so this moves 3 units per second
        // along the object's own x axis.
        transform.Translate(new Vector3(3 * Time.deltaTime, 0, 0));

        if (transform.position.x < leftConstraint - buffer)
        {
            transform.position = new Vector3(rightConstraint + buffer, transform.position.y, transform.position.z);
        }

        // Example: with edges at -8 and 8, a position past 9 jumps to -9. The one-unit buffer lets
        // the object leave the view fully before it reappears on the other side.
        if (transform.position.x > rightConstraint + buffer)
        {
            transform.position = new Vector3(leftConstraint - buffer, transform.position.y, transform.position.z);
        }

        if (transform.position.y < bottomConstraint - buffer)
        {
            transform.position = new Vector3(transform.position.x, topConstraint + buffer, transform.position.z);
        }

        if (transform.position.y > topConstraint + buffer)
        {
            transform.position = new Vector3(transform.position.x, bottomConstraint - buffer, transform.position.z);
        }
    }
}
