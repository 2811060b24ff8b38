using UnityEngine;

/// <summary>
/// Grows the black-hole exit effect from its starting scale at 1 unit per second while spinning,
/// and destroys it at scale 1.
/// </summary>
public class BlackHoleEndPointAnimation : MonoBehaviour
{
    private float speed;
    // Start is called before the first frame update
    void Start()
    {
        speed = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // Rotation is 5 degrees per frame, so spin speed depends on frame rate.
        gameObject.transform.Rotate(0, 0, 5);

        if(gameObject.transform.localScale.x < 1)
        {
            gameObject.transform.localScale = gameObject.transform.localScale + new Vector3(0.1f, 0.1f, 0) * Time.deltaTime * speed; 
        }

        if(gameObject.transform.localScale.x >= 1)
        {
            Destroy(gameObject);
        }
    }
}
