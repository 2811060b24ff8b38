/*
 * Runs the main menu scene. Awake counts game launches in PlayerPrefs and shows the tutorial
 * question only when no earlier launch was stored. Start hooks four buttons to their handlers and
 * shows the saved high score. Update quits on Escape. Scenes load by build index: 1 for the game,
 * 2 for the tutorial, and 3 for both the first-launch tutorial and ForTestingTour. The public
 * methods get no listener here, so whatever calls them must be wired elsewhere.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;

public class MainMenu : MonoBehaviour //1 сцена - главное меню
{
    [SerializeField]
    private Button buttonTutorial;//Кнопка обучения
    [SerializeField]
    private Button buttonStart;//Кнопка старта
    [SerializeField]
    private Button buttonQuit;//Кнопка выхода
    [SerializeField]
    private Button buttonSettings;//Кнопка параметров
    [SerializeField]
    private Button buttonBackSettings;//Кнопка Возвращения к главному меню из параметров
    [SerializeField]
    private GameObject panelSettings;//Параметры
    [SerializeField]
    private TextMeshProUGUI textHightScoreAndPickupsAmount;//Текст в параметрах, который показывает рекорд
    private int highScore;//Рекорд
    private int HowManyTimesHasTheGameBeenLaunched;
    [SerializeField]
    private GameObject questionAboutTutorial;

    void Awake()
    {
        // A missing key reads as 0, so a zero count means no launch has been saved yet.
        HowManyTimesHasTheGameBeenLaunched = PlayerPrefs.GetInt("HowManyTimesRunTheGame", 0); //Проверка на запуск игры
        // Both branches add one and save it; they differ only in showing the question. For
        // example, the first run reads 0, shows the question and stores 1, and the next run reads
        // 1 and stores 2.
        if (HowManyTimesHasTheGameBeenLaunched == 0)
        {
            questionAboutTutorial.SetActive(true);
            HowManyTimesHasTheGameBeenLaunched = HowManyTimesHasTheGameBeenLaunched + 1;
            PlayerPrefs.SetInt("HowManyTimesRunTheGame", HowManyTimesHasTheGameBeenLaunched);
        }
        else
        {
            HowManyTimesHasTheGameBeenLaunched = HowManyTimesHasTheGameBeenLaunched + 1;
            PlayerPrefs.SetInt("HowManyTimesRunTheGame", HowManyTimesHasTheGameBeenLaunched);
        }
    }
    void Start()
    {
        buttonQuit.onClick.AddListener(Escape);//Кнопки
        buttonStart.onClick.AddListener(StartGame);
        buttonSettings.onClick.AddListener(Settings);
        buttonBackSettings.onClick.AddListener(BackInSettings);

        // Reads HighScore with a default of 0, so a fresh install shows "High score: 0".
        highScore = PlayerPrefs.GetInt("HighScore", 0);//Сохранённый рекорд
        textHightScoreAndPickupsAmount.text = "High score: " + highScore;//Текст
    }
    void Update()
    {
        // GetKey stays true for every frame the key is held, so Escape may be called more than
        // once before the quit takes effect.
        if (Input.GetKey(KeyCode.Escape))
        {
            Escape();
        }
    }
    public void StartTutorial()//Запуск обучения
    {
        SceneManager.LoadScene(2);
    }
    public void StartTutorialOfFirstLaunching()//Запуск обучения при включении игры изначально
    {
        SceneManager.LoadScene(3);
    }

    private void StartGame() //Запуск игры
    {
        SceneManager.LoadScene(1);
    }

    private void Settings()//Параметры
    {
        panelSettings.SetActive(true);
    }
    private void BackInSettings()//Вернуться из параметров
    {
        panelSettings.SetActive(false);
    }

    private void Escape()//Выйти из игры
    {
        Application.Quit();
    }
    public void SaveAmountPickups()//Обновить содержимое параметров
    {   
        // Reads the key again so the text picks up any value written after Start.
        highScore = PlayerPrefs.GetInt("HighScore", 0);
        textHightScoreAndPickupsAmount.text = "High score: " + highScore;
    }

    public void ForTestingTour()
    {
        SceneManager.LoadScene(3);
    }
}
