/*
 * Each frame, sets the alpha of a white SpriteRenderer colour to a value that moves between about
 * 0.75 and 1, at 0.05 times speed per second.
 */
using UnityEngine;
using UnityEngine.UI;

public class UiGlowBlinking : MonoBehaviour
{
    private SpriteRenderer sr;
    private Image img;
    private Color white;
    private float alfa;
    private bool check;
    [SerializeField]
    private float speed;

    void Start()
    {
        sr = this.gameObject.GetComponent<SpriteRenderer>();
        img = this.gameObject.GetComponent<Image>();
        white = new Vector4(1f, 1f, 1f, 1f);
        alfa = 1f;
        check = false;
    }

    void Update()
    {
        white.a = alfa;
        sr.color = white;
        // check flips only at the bounds. With speed 1, each 0.25 swing takes about five seconds.
        if (alfa <= 0.75) check = true;
        else if (alfa >= 1f) check = false;

        if (check) Plus();
        else if (!check) Minus();
    }

    private void Minus()
    {
        alfa -= 0.05f * Time.deltaTime * speed;
    }
    private void Plus()
    {
        alfa += 0.05f * Time.deltaTime * speed;
    }
}
