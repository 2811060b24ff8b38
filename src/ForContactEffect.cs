/*
 * Sets the particle system's start color according to the exact name of its GameObject, turns the
 * object 90 degrees about x, and destroys it after 2 seconds. Any name not in the chain keeps the
 * color already configured on the system. "ColoredEffect" uses the serialized gradient instead of
 * a single color.
 */
using UnityEngine;

public class ForContactEffect : MonoBehaviour
{
    private float timer;

    private ParticleSystem ps;

    [SerializeField] private Gradient myGradient;

    // Start is called before the first frame update
    void Start()
    {
        ps = GetComponent<ParticleSystem>();
        // MainModule is a struct handle, but assigning to its properties writes through to the
        // particle system, so setting ma.startColor below takes effect without storing ma back.
        ParticleSystem.MainModule ma = ps.main;
        transform.Rotate(90, 0, 0);
        if (gameObject.name == "YellowEffect")
        {
            ma.startColor = new Color(1, 1, 0, 1);
        }
        else
        {
            if (gameObject.name == "RedEffect")
            {
                ma.startColor = new Color(1, 0.2f, 0, 1);
            }
            else
            {
                if (gameObject.name == "GreenEffect")
                {
                    ma.startColor = new Color(0f, 1f, 0, 1);
                }
                else
                {
                    if (gameObject.name == "BlueEffect")
                    {
                        ma.startColor = new Color(0f, 0.25f, 1f, 1);
                    }
                    else
                    {
                        if (gameObject.name == "PurpleEffect")
                        {
                            ma.startColor = new Color(1, 0f, 1, 1);
                        }
                        else
                        {
                            if (gameObject.name == "BlackEffect")
                            {
                                ma.startColor = new Color(0.75f, 0.75f, 0.75f, 1f);
                            }
                            else
                            {
                                if (gameObject.name == "ColoredEffect")
                                {
                                    // A MinMaxGradient built from a gradient gives each particle a
                                    // start color picked from that gradient.
                                    ma.startColor = new ParticleSystem.MinMaxGradient(myGradient);
                                }

                            }

                        }

                    }

                }

            }

        }
    }

    // Update is called once per frame
    void Update()
    {
        // Counts real frame time, so the effect lives about 2 seconds no matter the frame rate.
        timer += 1 * Time.deltaTime;
        if(timer >= 2) 
        {
            Destroy(gameObject);
        }
    }
}
