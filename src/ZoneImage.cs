using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Applies the zone's colour and sprite for stateImageOfZone, which is set from outside before
/// WhatTheStateZone is called.
/// </summary>
public class ZoneImage : MonoBehaviour//Скрипт зоны для изображений зоны
{
    public int stateImageOfZone;//Состояние изображения зоны
    private SpriteRenderer sr;//Компонент ренедера спрайта
    [SerializeField]
    private Color white;//Белый цвет объекта
    [SerializeField]
    private Color yellow;//Желтый цвет объекта
    [SerializeField]
    private Color red;//Красный цвет объекта
    [SerializeField]
    private Color green;//Зелёный цвет объекта
    [SerializeField]
    private Color blue;//Синий цвет объекта
    [SerializeField]
    private Color purple;//Фиолетовый цвет объекта
    [SerializeField]
    private Color black;//Чёрный цвет объекта
    private Color currentColor;//Текущий цвет объекта
    private float alfa;//Для мерцания alfy
    private bool check;//Проверка для мерцания
    [SerializeField]
    private Sprite[] zoneSprites;//Массив для спрайтов для зоны
    [SerializeField]
    private Sprite[] framesForJackpotAnimation;//Фреймы при jackpot
    [SerializeField]
    private float speed;//Скорость мерцания

    void Start()
    {
        sr = GetComponent<SpriteRenderer>();
        // Starts as state 1 to match ZoneCollider's yellow starting state.
        stateImageOfZone = 1;
        alfa = 1f;
        check = false;
    }
    void Update()
    {
        
    }
    public void WhatTheStateZone() //Применение изменения ui для зоны
    {
        if (stateImageOfZone == 1)//Если состояние 1
        {
            // Every state except 8 stops the jackpot loop first; without this the running
            // coroutine would keep swapping sprites over the new colour.
            StopAllCoroutines();
            sr.color = yellow;
            sr.sprite = zoneSprites[0];//Меняем спрайт
        }
        else if (stateImageOfZone == 2)//Если состояние 2
        {
            StopAllCoroutines();
            sr.color = red;
            sr.sprite = zoneSprites[0];//Меняем спрайт
        }
        else if (stateImageOfZone == 3)//Если состояние 3
        {
            StopAllCoroutines();
            sr.color = green;
            sr.sprite = zoneSprites[0];//Меняем спрайт
        }
        else if (stateImageOfZone == 4)//Если состояние 4
        {
            StopAllCoroutines();
            sr.color = blue;
            sr.sprite = zoneSprites[0];//Меняем спрайт
        }
        else if (stateImageOfZone == 5)//Если состояние 5
        {
            StopAllCoroutines();
            sr.color = purple;
            sr.sprite = zoneSprites[0];//Меняем спрайт
        }
        else if (stateImageOfZone == 6)//Если состояние 6
        {
            StopAllCoroutines();
            sr.color = black;
            sr.sprite = zoneSprites[0];//Меняем спрайт
        }
        else if (stateImageOfZone == 7)//Если состояние 7
        {
            StopAllCoroutines();
            sr.color = white;
            sr.sprite = zoneSprites[6];//Меняем спрайт
        }
        else if (stateImageOfZone == 8)//Если состояние 8
        {
            sr.color = white;
            sr.sprite = zoneSprites[7];//Меняем спрайт
            StartCoroutine(JackpotAnimation());
        }
    }
    /// <summary>
    /// Same 0.75 to 1 alpha pulse as the UI blinkers, but applied to currentColor; nothing
    /// calls it.
    /// </summary>
    private void Flashing() //Мерцание
    {
        currentColor.a = alfa;
        sr.color = currentColor;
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
    private IEnumerator JackpotAnimation()//Таймер для анимации jackpot
    {
        // Loops until stopped by StopAllCoroutines in WhatTheStateZone, showing each of 5 frames
        // for 1 second, a 5-second cycle.
        while (true)
        {
            sr.sprite = framesForJackpotAnimation[0];//Меняем спрайт
            yield return new WaitForSeconds(1f);//Пауза
            sr.sprite = framesForJackpotAnimation[1];//Меняем спрайт
            yield return new WaitForSeconds(1f);//Пауза
            sr.sprite = framesForJackpotAnimation[2];//Меняем спрайт
            yield return new WaitForSeconds(1f);//Пауза
            sr.sprite = framesForJackpotAnimation[3];//Меняем спрайт
            yield return new WaitForSeconds(1f);//Пауза
            sr.sprite = framesForJackpotAnimation[4];//Меняем спрайт
            yield return new WaitForSeconds(1f);//Пауза
        }
    }
}
