using UnityEngine;

/// <summary>
/// Removes the effect object two seconds after it appears.
/// </summary>
public class ContactEffect : MonoBehaviour
{
    private float _timer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        _timer += 1 * Time.deltaTime;
        if(_timer >= 2)
        {
            Destroy(gameObject);
        }
    }
}
