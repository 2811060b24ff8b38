using UnityEngine;

/// <summary>
/// Shrinks the black-hole entry effect at 1 unit per second while spinning, and destroys it once
/// the x scale reaches zero or below.
/// </summary>
public class BlackHoleStartPointAnimation : MonoBehaviour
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
        gameObject.transform.Rotate(0, 0, 5);

        if (gameObject.transform.localScale.x > 0)
        {
            gameObject.transform.localScale = gameObject.transform.localScale - new Vector3(0.1f, 0.1f, 0) * Time.deltaTime * speed;
        }

        if (gameObject.transform.localScale.x <= 0)
        {
            Destroy(gameObject);
        }
    }
}
