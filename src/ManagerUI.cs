/*
 * Runs the in-game pause and game-over overlays and passes pause and resume requests on to the
 * ball objects. Start caches the Ball and MiniBall components, wires up the button clicks, and
 * applies the saved sound volume. Coroutines reveal the overlays in timed steps. The pause overlay
 * is switched by MiniBall.PauseInGame calling ActiveUiForPause or DeactiveUiForPause, so the menu
 * follows the balls' pause flags. MiniBall polls the public gameStoped flag every frame, and once
 * it is set Escape no longer pauses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManagerUI : MonoBehaviour
{
    [SerializeField] private GameObject pausePanel;
    [SerializeField] private GameObject textPause;
    [SerializeField] private GameObject effectForTextPause;
    [SerializeField] private Button resumeButton;
    [SerializeField] private Button mainMenuButtonInPause;
    [SerializeField] private Button quitButtonInPause;

    [SerializeField] private GameObject panelLoseMenu;
    [SerializeField] private GameObject textGameOver;
    [SerializeField] private GameObject effectForTextGameOver;
    [SerializeField] private Button returntButton;
    [SerializeField] private Button restartButton;
    [SerializeField] private Button mainMenuButtonInGameOver;
    [SerializeField] private Button quitButtonInGameOver;
    [SerializeField] private GameObject fireEffectOnGameOverBeforLoseMenu;

    /// <summary>
    /// Set true at the start of StopGame. MiniBall.Update latches it and ignores Escape from then
    /// on.
    /// </summary>
    public bool gameStoped;
    private bool inTimerDoing;
    private float _timerInCode;

    [SerializeField] private GameObject ring;
    private HightScore hightScoreScript;

    [SerializeField] private GameObject ball;
    [SerializeField] private GameObject miniBall1;
    [SerializeField] private GameObject miniBall2;
    private Ball ballScript;
    private MiniBall miniBall1Script;
    private MiniBall miniBall2Script;

    [SerializeField] private AudioSource audioLoseEffect;

    private float _volume;
    void Start()
    {
        hightScoreScript = ring.GetComponent<HightScore>();
        ballScript = ball.GetComponent<Ball>();
        miniBall1Script = miniBall1.GetComponent<MiniBall>();
        miniBall2Script = miniBall2.GetComponent<MiniBall>();

        resumeButton.onClick.AddListener(ResumeToCurrentGame);
        mainMenuButtonInPause.onClick.AddListener(GoToMainMenu);
        quitButtonInPause.onClick.AddListener(EscapeFromTheGame);

        restartButton.onClick.AddListener(RestartGame);
        mainMenuButtonInGameOver.onClick.AddListener(GoToMainMenu);
        quitButtonInGameOver.onClick.AddListener(EscapeFromTheGame);

        gameStoped = false;
        inTimerDoing = true;
        _timerInCode = 3f;

        // Falls back to full volume 1 when no "VolumeOfSound" value has been saved.
        _volume = PlayerPrefs.GetFloat("VolumeOfSound", 1);
        audioLoseEffect.volume = _volume;
    }
    /// <summary>
    /// Game-over sequence: the panel shows at once. After 3 seconds the sound, title, high-score
    /// check and return button appear, then the restart and main-menu buttons follow 0.25 seconds
    /// apart.
    /// </summary>
    IEnumerator StopGame()
    {
        gameStoped = true;
        panelLoseMenu.gameObject.SetActive(true);
        yield return new WaitForSeconds(3);
        audioLoseEffect.Play();
        textGameOver.gameObject.SetActive(true);
        effectForTextGameOver.gameObject.SetActive(true);
        hightScoreScript.CheckForNewHighScore();
        // The fire effect stays on through the three 0.25 second waits, about 0.75 seconds, and is
        // switched off at the end.
        fireEffectOnGameOverBeforLoseMenu.SetActive(true);
        returntButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        restartButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        mainMenuButtonInGameOver.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        fireEffectOnGameOverBeforLoseMenu.SetActive(false);
        yield return null;
    }
    public void ClosePanelLoseMenu()
    {
        panelLoseMenu.gameObject.SetActive(false);
        returntButton.gameObject.SetActive(false);
        restartButton.gameObject.SetActive(false);
        mainMenuButtonInGameOver.gameObject.SetActive(false);
    }

    IEnumerator PauseMenu()
    {
        pausePanel.gameObject.SetActive(true);
        textPause.gameObject.SetActive(true);
        effectForTextPause.gameObject.SetActive(true);
        resumeButton.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        mainMenuButtonInPause.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        quitButtonInPause.gameObject.SetActive(true);
        yield return new WaitForSeconds(0.25f);
        yield return null;
    }
    /// <summary>
    /// The main ball takes precedence. The mini balls are toggled only when the main ball cannot be
    /// paused, and then both together so their pause flags change in step.
    /// </summary>
    public void ButtonPauseInGame()
    {
        if (ballScript.canToBePaused || miniBall1Script.canToBePaused || miniBall2Script.canToBePaused)
        {
            if (ballScript.canToBePaused)
            {
                ballScript.PauseInGame();
            }
            else if (miniBall1Script.canToBePaused || miniBall2Script.canToBePaused)
            {
                miniBall1Script.PauseInGame();
                miniBall2Script.PauseInGame();
            }
        }
    }
    public void ActiveUiForPause()
    {
        // Started by name so that StopCoroutine("PauseMenu") in DeactiveUiForPause can stop it.
        // The string form and the method form of these calls cannot be mixed.
        StartCoroutine("PauseMenu");
    }
    public void DeactiveUiForPause()
    {
        // Stopping the coroutine first keeps a pending reveal step from showing a pause button
        // again after it is hidden below.
        StopCoroutine("PauseMenu");
        textPause.gameObject.SetActive(false);
        effectForTextPause.gameObject.SetActive(false);
        pausePanel.SetActive(false);
        resumeButton.gameObject.SetActive(false);
        mainMenuButtonInPause.gameObject.SetActive(false);
        quitButtonInPause.gameObject.SetActive(false);
    }
    /// <summary>
    /// Mirrors ButtonPauseInGame but chooses by the pause flags. Calling PauseInGame on a paused
    /// ball unpauses it, and that call also hides the pause overlay.
    /// </summary>
    private void ResumeToCurrentGame()
    {
        if (ballScript.pause || miniBall1Script.pause || miniBall2Script.pause)
        {
            if (ballScript.pause)
            {
                ballScript.PauseInGame();
            }
            else if (miniBall1Script.pause || miniBall2Script.pause)
            {
                miniBall1Script.PauseInGame();
                miniBall2Script.PauseInGame();
            }
        }
        else if (ballScript.pause == false || miniBall1Script.pause == false || miniBall2Script.pause == false)
        {
            print("Massage frome NanagerUI: All pauses false");
        }
    }
    void RestartGame()
    {
        // Loads by build index, so the scene order in the build settings decides which scene
        // opens.
        SceneManager.LoadScene(1);
    }
    void GoToMainMenu()
    {
        SceneManager.LoadScene(0);
    }
    void EscapeFromTheGame()
    {
        Application.Quit();
    }

}
