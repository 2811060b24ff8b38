using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pulses an Image's alpha down for one second and then up for one second, forever, starting from
/// the Image's own colour.
/// </summary>
public class BlinkingForButtons : MonoBehaviour //Мерцание кнопок аутлайнов
{
    private Image img;
    private Color clr;
    private float alfa;

    void Start()
    {
        img = GetComponent<Image>();
        clr = img.color;
        // The coroutines are started and stopped by string name, so renaming Glow, Fading or
        // Burning breaks them silently.
        StartCoroutine("Glow");//Запуск таймера
    }

    private IEnumerator Glow() //Мерцание в общем
    {
        while (true)
        {
            // Stopping one phase before starting the other keeps only one of Fading and Burning
            // changing alpha at a time.
            StopCoroutine("Burning"); //Остановка первой стадии
            StartCoroutine("Fading");//Старт второй
            yield return new WaitForSeconds(1f);
            StopCoroutine("Fading");//Остановка второй стадии
            StartCoroutine("Burning"); //Старт первой     
            yield return new WaitForSeconds(1f);//Пауза
        }
    }

    private IEnumerator Fading()//Мерцание-затухание аутлайна
    {
        while (true)
        {
            // 0.01 every 0.05 seconds gives about 0.2 alpha over each 1-second phase, so the alpha
            // swings roughly between its start value and 0.2 below it.
            clr.a = clr.a - 0.01f;//Уменьшение альфы
            img.color = clr;
            yield return new WaitForSeconds(0.05f);//Пауза
        }
    }

    private IEnumerator Burning()//Мерцание-зажигание аутлайна
    {
        while (true)
        {
            clr.a = clr.a + 0.01f;//Увеличение альфы
            img.color = clr;
            yield return new WaitForSeconds(0.05f);//Пауза
        }
    }
}
