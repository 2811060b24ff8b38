using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same alpha pulse as UiGlowBlinking but written to the Image, so this object needs an Image
/// component.
/// </summary>
public class BlinkingForNameOfGame : MonoBehaviour//Перелив картинок
{
    private SpriteRenderer sr;
    private Image img;
    private Color white;
    private float alfa;
    private bool check;
    [SerializeField]
    private float speed;//Скорость перелива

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
        img.color = white;
        // Alpha moves between about 0.75 and 1; with speed 1 each direction takes 5 seconds.
        if (alfa <= 0.75) check = true;//Если альфа минимальна, то чек становится тру
        else if (alfa >= 1f) check = false;//Если альфа максимальна, то чек становится не чек

        if (check) Plus();//Если чек тру, то альфа повышается 
        else if (!check) Minus();//Если чек нет, то альфа уменьшается
    }

    private void Minus()
    {
        alfa -= 0.05f * Time.deltaTime * speed;//Уменьшение
    }
    private void Plus()
    {
        alfa += 0.05f * Time.deltaTime * speed;//Увеличение
    }
}
