using UnityEngine;

/// <summary>
/// Starts at a quarter scale and grows by 15 units per second, then removes itself after 0.3
/// seconds.
/// </summary>
public class ContactEffectForRed : MonoBehaviour
{

    private Transform tr;
    private float _timer;

    private Vector3 size;

    // Start is called before the first frame update
    void Start()
    {
        tr = GetComponent<Transform>();

        size = new Vector3(0.25f, 0.25f, 0.25f);

        tr.localScale = size;
    }

    // Update is called once per frame
    void Update()
    {
        _timer += 1 * Time.deltaTime;

        // size times 60 per second gives 0.25 × 60 = 15 units per second on each axis.
        tr.localScale = tr.localScale + size * Time.deltaTime * 60;

        if (_timer >= 0.3)
        {
            Destroy(gameObject);
        }
    }
}
