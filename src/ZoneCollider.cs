using UnityEngine;

/// <summary>
/// Holds the zone's current colour state and applies its effect when the ball or a mini ball hits:
/// health change, ring behaviour, score popup and feedback.
/// </summary>
public class ZoneCollider : MonoBehaviour //Скрипт зоны для "дополнительных" проверок и алгоритма и сохранения текущего состояния
{
    public int stateColliderOfZone;//Состояние цвета зоны
    [SerializeField]
    private GameObject scorePointsTextForGreenColor;//Текст очков за зелёный цвет
    [SerializeField]
    private GameObject scorePointsTextForBlackColor;//Текст очков за чёрный
    [SerializeField]
    private GameObject scorePointsTextForAnotherColors;//Текст очков за какой-то стандартный цвет, кроме жёлтого
    [SerializeField]
    private GameObject scorePointsTextForColoredColors;//Текст очков за сочетающиеся цветовые
    [SerializeField]
    private GameObject scorePointsTextForJackpot;//Текст очков за богатый бонус
    [SerializeField]
    private GameObject healthObject;//Объект здоровья/аптечки
    private Health healthScript;//Скрипт здоровья
    [SerializeField]
    private GameObject ballObject;
    private Ball ballScript;
    [SerializeField]
    private GameObject miniBall1Object;//Первый объект из двух мини-шариков
    private MiniBall miniBall1Script;//Первый Скрипт миниШарика
    [SerializeField]
    private GameObject miniBall2Object;//Второй объект из двух мини-шариков
    private MiniBall miniBall2Script;//Второй Скрипт миниШарика
    [SerializeField]
    private GameObject ringObject;//Кольцо на сцене
    private RandomStates ringScript;//Скрипт случайных состояний кольца
    [SerializeField]
    private GameObject effectOnCollisionTest;//Эффект на касании
    private GameObject colorOfEffect;//Цвет эффекта
    [SerializeField]
    private GameObject managerFeedbacks;
    private ManagerFeedbacksInGame managerFeedbacksScript;

    void Start()
    {
        healthScript = healthObject.GetComponent<Health>();
        ballScript = ballObject.GetComponent<Ball>();
        ringScript = ringObject.GetComponent<RandomStates>();
        miniBall1Script = miniBall1Object.GetComponent<MiniBall>();
        miniBall2Script = miniBall2Object.GetComponent<MiniBall>();
        managerFeedbacksScript = managerFeedbacks.GetComponent<ManagerFeedbacksInGame>();
        // Every zone starts yellow (state 1) regardless of the value set in the Inspector.
        stateColliderOfZone = 1;//Первый раз - жёлтая зона
    }

    private void OnCollisionEnter2D(Collision2D collision)//На коллизию
    {
        // The ball, MiniBall1 and MiniBall2 branches are separate ifs, so each is handled on its
        // own and only the tag that matches runs.
        if (collision.gameObject.tag == "Ball")//Если она была с шариком
        {
            // The effect is spawned for every hit; its name is what marks its colour, so state 0
            // or any value outside 1 to 8 leaves the prefab's default name.
            colorOfEffect = Instantiate(effectOnCollisionTest, transform.position, transform.rotation);//Создаётся эффект на коллизии
            if (stateColliderOfZone == 1)//Если состояние жёлтое
            {
                colorOfEffect.name = "YellowEffect";//Подходящий эффект жёлтого состояния
            }
            else if (stateColliderOfZone == 2)//Если состояние красное
            {
                colorOfEffect.name = "RedEffect";
            }
            else if (stateColliderOfZone == 3)//Если состояние зелёное
            {
                colorOfEffect.name = "GreenEffect";
            }
            else if (stateColliderOfZone == 4)//Если состояние синее
            {
                colorOfEffect.name = "BlueEffect";
            }
            else if (stateColliderOfZone == 5)//Если состояние фиолетовое
            {
                colorOfEffect.name = "PurpleEffect";
            }
            else if (stateColliderOfZone == 6)//Если состояние чёрное
            {
                colorOfEffect.name = "BlackEffect";
            }
            else if (stateColliderOfZone == 7)//Если состояние цветовое
            {
                colorOfEffect.name = "ColoredEffect";
            }
            else if (stateColliderOfZone == 8)//Если состояние цветовое
            {
                colorOfEffect.name = "ColoredEffect";//На данный момент такой же, как и выше (т.к. состояний больше, но добавление сложного эффекта нецелесообразно
            }

            // The ball must receive the state before the ring handlers below run, so the ball's
            // own mini-mode is set from the same colour that triggered this hit.
            ballScript.stateBall = stateColliderOfZone; //Передать состояние зоны через коллизию в объект
            ballScript.ChangeEqualToState();//Выполняется определённый мини-режим для указанного цвета       

            // Exactly one ring handler runs per hit; any state outside 1 to 8, including 0, falls
            // to the reset branch and shows the standard score text.
            if (stateColliderOfZone == 1)//Если состояние жёлтое
            {
                healthScript.PlusHP();//Прибавляется здоровье
                // Yellow gives health but shows no score popup.
                ringScript.FromStateCollider1();//Кольцо готовится к "выключению"
            }
            else if (stateColliderOfZone == 2)//Если состояние красное
            {
                // Only a hit by the main ball on red costs health and plays feedback slot 1; the
                // mini-ball red branches change the ring only.
                healthScript.MinusHP();//Убавляется здоровье
                ringScript.FromStateCollider2();//Кольцо готовится к "включению"
                // Feedback slot numbers used here: 1 for red, 2 for state 7, 4 for state 8.
                managerFeedbacksScript.CheckForEmptySlot(1);//Проигрывается фидбек
            }
            else if (stateColliderOfZone == 3)//Если состояние зелёное
            {
                ringScript.FromStateCollider3();//Кольцо меняет скорость вращения
                Instantiate(scorePointsTextForGreenColor, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 4)//Если состояние синее
            {
                ringScript.FromStateCollider4();//Кольцо готовится к созданию мини-шариков
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 5)//Если состояние фиолетовое
            {
                ringScript.FromStateCollider5();//Кольцо готовится к движению
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 6)//Если состояние чёрное
            {
                ringScript.FromStateCollider6();//Кольцо готовится к тряске
                Instantiate(scorePointsTextForBlackColor, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 7)//Если состояние цветовое
            {
                ringScript.FromStateCollider7();//Кольцо готовится к большому таймеру
                Instantiate(scorePointsTextForColoredColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
                managerFeedbacksScript.CheckForEmptySlot(2);//Проигрывается фидбек  
            }
            else if (stateColliderOfZone == 8)//Если состояние цветовое
            {
                ringScript.FromStateCollider8();//Кольцо готовится к выпадению фрейма
                Instantiate(scorePointsTextForJackpot, transform.position, Quaternion.identity);//Появляется текст с указанием очков                
                managerFeedbacksScript.CheckForEmptySlot(4);//Проигрывается фидбек
            }   
            else
            {
                ringScript.FromStateCollider0();//Кольцо готовится к сбросу
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
        }
        // Same handling as the main ball but writes to the first mini ball; red here neither
        // removes health nor plays feedback.
        if (collision.gameObject.tag == "MiniBall1")//Если она была с первым миниШариком 
        {
            colorOfEffect = Instantiate(effectOnCollisionTest, transform.position, transform.rotation);//Создаётся эффект на коллизии
            if (stateColliderOfZone == 1)//Если состояние жёлтое
            {
                colorOfEffect.name = "YellowEffect";//Подходящий эффект жёлтого состояния
            }
            else if (stateColliderOfZone == 2)//Если состояние красное
            {
                colorOfEffect.name = "RedEffect";
            }
            else if (stateColliderOfZone == 3)//Если состояние зелёное
            {
                colorOfEffect.name = "GreenEffect";
            }
            else if (stateColliderOfZone == 4)//Если состояние синее
            {
                colorOfEffect.name = "BlueEffect";
            }
            else if (stateColliderOfZone == 5)//Если состояние фиолетовое
            {
                colorOfEffect.name = "PurpleEffect";
            }
            else if (stateColliderOfZone == 6)//Если состояние чёрное
            {
                colorOfEffect.name = "BlackEffect";
            }
            else if (stateColliderOfZone == 7 || stateColliderOfZone == 8)//Если состояние цветовое
            {
                colorOfEffect.name = "ColoredEffect";
            }
            // The state is handed to this mini ball only, not to the main ball.
            miniBall1Script.stateBall = stateColliderOfZone; //Передать состояние зоны через коллизию в объект
            miniBall1Script.ChangeEqualToState();//Выполняется определённый мини-режим для указанного цвета       

            if (stateColliderOfZone == 1)//Если состояние жёлтое
            {
                healthScript.PlusHP();//Прибавляется здоровье
                ringScript.FromStateCollider1();//Кольцо готовится к "выключению"
            }
            else if (stateColliderOfZone == 2)//Если состояние красное
            {
                // Red from a mini ball only prepares the ring; no health is lost.
                ringScript.FromStateCollider2();//Кольцо готовится к "включению"
            }
            else if (stateColliderOfZone == 3)//Если состояние зелёное
            {
                ringScript.FromStateCollider3();//Кольцо меняет скорость вращения
                Instantiate(scorePointsTextForGreenColor, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 4)//Если состояние синее
            {
                ringScript.FromStateCollider4();//Кольцо готовится к созданию мини-шариков
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 5)//Если состояние фиолетовое
            {
                ringScript.FromStateCollider5();//Кольцо готовится к движению
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 6)//Если состояние чёрное
            {
                ringScript.FromStateCollider6();//Кольцо готовится к тряске
                Instantiate(scorePointsTextForBlackColor, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 7)//Если состояние цветовое
            {
                ringScript.FromStateCollider7();//Кольцо готовится к большому таймеру
                Instantiate(scorePointsTextForColoredColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
                managerFeedbacksScript.CheckForEmptySlot(2);//Проигрывается фидбек  
            }
            else if (stateColliderOfZone == 8)//Если состояние цветовое
            {
                ringScript.FromStateCollider8();//Кольцо готовится к выпадению фрейма
                Instantiate(scorePointsTextForJackpot, transform.position, Quaternion.identity);//Появляется текст с указанием очков               
                managerFeedbacksScript.CheckForEmptySlot(4);//Проигрывается фидбек
            }    
            else//Любые другие цвета
            {
                ringScript.FromStateCollider0();//Кольцо готовится к сбросу
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
        }
        // Mirror of the MiniBall1 branch for the second mini ball, with the same differences from
        // the main ball on state 2.
        if (collision.gameObject.tag == "MiniBall2")//Если она была со вторым миниШариком 
        {
            colorOfEffect = Instantiate(effectOnCollisionTest, transform.position, transform.rotation);//Создаётся эффект на коллизии
            if (stateColliderOfZone == 1)//Если состояние жёлтое
            {
                colorOfEffect.name = "YellowEffect";//Подходящий эффект жёлтого состояния
            }
            else if (stateColliderOfZone == 2)//Если состояние красное
            {
                colorOfEffect.name = "RedEffect";
            }
            else if (stateColliderOfZone == 3)//Если состояние зелёное
            {
                colorOfEffect.name = "GreenEffect";
            }
            else if (stateColliderOfZone == 4)//Если состояние синее
            {
                colorOfEffect.name = "BlueEffect";
            }
            else if (stateColliderOfZone == 5)//Если состояние фиолетовое
            {
                colorOfEffect.name = "PurpleEffect";
            }
            else if (stateColliderOfZone == 6)//Если состояние чёрное
            {
                colorOfEffect.name = "BlackEffect";
            }
            else if (stateColliderOfZone == 7 || stateColliderOfZone == 8)//Если состояние цветовое
            {
                colorOfEffect.name = "ColoredEffect";
            }
            // The state is handed to the second mini ball only.
            miniBall2Script.stateBall = stateColliderOfZone; //Передать состояние зоны через коллизию в объект
            miniBall2Script.ChangeEqualToState();//Выполняется определённый мини-режим для указанного цвета       

            if (stateColliderOfZone == 1)//Если состояние жёлтое
            {
                healthScript.PlusHP();//Прибавляется здоровье
                ringScript.FromStateCollider1();//Кольцо готовится к "выключению"
            }
            else if (stateColliderOfZone == 2)//Если состояние красное
            {
                ringScript.FromStateCollider2();//Кольцо готовится к "включению"
            }
            else if (stateColliderOfZone == 3)//Если состояние зелёное
            {
                ringScript.FromStateCollider3();//Кольцо меняет скорость вращения
                Instantiate(scorePointsTextForGreenColor, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 4)//Если состояние синее
            {
                ringScript.FromStateCollider4();//Кольцо готовится к созданию мини-шариков
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 5)//Если состояние фиолетовое
            {
                ringScript.FromStateCollider5();//Кольцо готовится к движению
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 6)//Если состояние чёрное
            {
                ringScript.FromStateCollider6();//Кольцо готовится к тряске
                Instantiate(scorePointsTextForBlackColor, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
            else if (stateColliderOfZone == 7)//Если состояние цветовое
            {
                ringScript.FromStateCollider7();//Кольцо готовится к большому таймеру
                Instantiate(scorePointsTextForColoredColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
                managerFeedbacksScript.CheckForEmptySlot(2);//Проигрывается фидбек  
            }
            else if (stateColliderOfZone == 8)//Если состояние цветовое
            {
                ringScript.FromStateCollider8();//Кольцо готовится к выпадению фрейма
                Instantiate(scorePointsTextForJackpot, transform.position, Quaternion.identity);//Появляется текст с указанием очков               
                managerFeedbacksScript.CheckForEmptySlot(4);//Проигрывается фидбек
            }
            else//Любые другие цвета
            {
                ringScript.FromStateCollider0();//Кольцо готовится к сбросу
                Instantiate(scorePointsTextForAnotherColors, transform.position, Quaternion.identity);//Появляется текст с указанием очков
            }
        }
    }
}
