/*
 * Moves this object up one unit per second and destroys it once its timer reaches two seconds,
 * about two units higher.
 */
using UnityEngine;

public class ScorePointsText : MonoBehaviour
{
    private float _timer;//Общий таймер

    void Start()
    {
    }

    void Update()
    {
        transform.position = transform.position + new Vector3(0, 1, 0) * Time.deltaTime;
        _timer = _timer + 1 * Time.deltaTime;
        if (_timer >= 2.0f)
        {
            Destroy(this.gameObject);
        }
    }
}
