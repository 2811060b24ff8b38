/*
 * Each frame, turns this object about the z axis so its local x axis points at ballObject, using
 * the atan2 angle in degrees.
 */
using UnityEngine;

public class Spawns : MonoBehaviour
{
    [SerializeField]
    private GameObject ballObject;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 rotation = ballObject.transform.position - this.transform.position;
        float angle = Mathf.Atan2(rotation.y, rotation.x) * Mathf.Rad2Deg; //угол
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
