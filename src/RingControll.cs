using UnityEngine;

public class RingControll : MonoBehaviour  //Управление кольцом
{
    private float _speed;//Скорость кольца
    [SerializeField]
    private GameObject ball;//Шарик
    private Ball ballScript;//Скрипт шарика
    [SerializeField]
    private GameObject miniBall1;//3-Первый из двух миниШариков
    [SerializeField]
    private GameObject miniBall2;//4-Второй из двух миниШариков
    private MiniBall miniBall1Script;//Скрипт первого миниШарика
    private MiniBall miniBall2Script;//Скрипт второго миниШарика
    private Vector2 startPos;//Начальная позиция
    [SerializeField]
    private Camera cam;//Камера сцены
    private float targetPos;//Целевая позиция

    void Start()//Старт работы первый раз
    {
        // Rotation gain comes from the saved "SpeedOfRing" preference, defaulting to 5 when the
        // key has never been set; it is read once, so later changes apply only after the scene
        // reloads.
        _speed = PlayerPrefs.GetFloat("SpeedOfRing", 5.0f);
        ballScript = ball.GetComponent<Ball>();
        miniBall1Script = miniBall1.GetComponent<MiniBall>();
        miniBall2Script = miniBall2.GetComponent<MiniBall>();
    }

    void Update()//Игровой раунд
    {
        // The ring turns only while the ball and both mini balls are all unpaused; if any one of
        // them is paused, input is ignored for the whole frame.
        if (ballScript.pause == false & miniBall1Script.pause == false & miniBall2Script.pause == false)//Если все три шарика не на паузе
        {
            if (ballScript.pause == false | miniBall1Script.pause == false | miniBall2Script.pause == false)
            {
                // On Android the ring turns only while the touch or button is held; elsewhere it
                // follows the pointer axes every frame with no button needed.
                if (Application.platform == RuntimePlatform.Android)//Проверка версии
                {
                    // GetMouseButtonDown is true on the first frame of a press, so that frame is
                    // skipped and the jump in axis value when a touch lands does not spin the
                    // ring.
                    if (Input.GetMouseButton(0) && Input.GetMouseButtonDown(0) == false && Input.GetMouseButton(0) == true)
                    {
                        // Both axes add to the same Z rotation, so horizontal and vertical drags
                        // each turn the ring; an axis value of 0.2 with speed 5 gives 1 degree
                        // from that axis.
                        this.gameObject.transform.Rotate(0, 0, Input.GetAxis("Mouse X") * _speed);//Кольцо будет вращаться из-за оси мыши, но будет умножена на несоотвествие скорости
                        this.gameObject.transform.Rotate(0, 0, Input.GetAxis("Mouse Y") * _speed);//Кольцо будет вращаться из-за оси мыши, но будет умножена на несоотвествие скорости
                        return;
                    }
                }
                else
                {
                    this.gameObject.transform.Rotate(0, 0, Input.GetAxis("Mouse X") * _speed);//Кольцо будет вращаться из-за оси мыши, но будет умножена на несоотвествие скорости
                    this.gameObject.transform.Rotate(0, 0, Input.GetAxis("Mouse Y") * _speed);//Кольцо будет вращаться из-за оси мыши, но будет умножена на несоотвествие скорости
                }
            }               
        }
    }
}
