/*
 * Drives the game's music and UI sounds from flags owned by other components, polling them every
 * frame rather than being called. The in-game track is muted while the main ball or either mini
 * ball reports pause, and it stays muted for good once ManagerUI reports the game stopped. Three
 * seconds after that, the lose-menu track starts, and it starts only once. Volume comes from the
 * saved "VolumeOfSound" preference, defaulting to 1, and is applied once in Start.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    [SerializeField] private GameObject ball;
    private Ball ballScript;

    [SerializeField] private GameObject miniBall1;
    [SerializeField] private GameObject miniBall2;
    private MiniBall miniBall1Script;
    private MiniBall miniBall2Script;

    [SerializeField] private GameObject managerUI;
    private ManagerUI managerUIScript;

    [SerializeField] private GameObject bagroundAudioInGameObject;
    private AudioSource backgroundTrackInGame;

    [SerializeField] private GameObject bagroundAudioInLoseMenuObject;
    private AudioSource backgroundTrackInLoseMenu;

    //only with sound, that was played not through PlayOneShot
    [SerializeField] private AudioSource[] AudioArray;

    private float volumeSound;

    /// <summary>
    /// Seconds elapsed since the game-stopped flag was first seen; it stays 0 until then.
    /// </summary>
    private float timer;

    private bool signalAboutGameOver;
    private bool playBackgroundTrackInLoseMenu;
    // Start is called before the first frame update
    void Start()
    {
        signalAboutGameOver = false;
        ballScript = ball.GetComponent<Ball>();
        miniBall1Script = miniBall1.GetComponent<MiniBall>();
        miniBall2Script = miniBall2.GetComponent<MiniBall>();
        timer = 0;

        volumeSound = PlayerPrefs.GetFloat("VolumeOfSound", 1.0f);

        managerUIScript = managerUI.GetComponent<ManagerUI>();

        backgroundTrackInGame = bagroundAudioInGameObject.GetComponent<AudioSource>();
        backgroundTrackInLoseMenu = bagroundAudioInLoseMenuObject.GetComponent<AudioSource>();
        backgroundTrackInGame.volume = volumeSound;
        backgroundTrackInLoseMenu.volume = volumeSound;

        AudioArray[0].volume = volumeSound;
        AudioArray[1].volume = volumeSound;

        backgroundTrackInGame.mute = false;
        //for important if you didn't restart the game
        backgroundTrackInLoseMenu.Stop();
        // Lets Update call Play on the lose-menu track exactly once; Update clears it after that
        // call.
        playBackgroundTrackInLoseMenu = true;

    }

    // Update is called once per frame
    void Update()
    {
        // Any one of the three balls being paused is enough to mute the in-game track.
        if (ballScript.pause || miniBall1Script.pause || miniBall2Script.pause)
        {
            backgroundTrackInGame.mute = true;
        }
        else
        {
            if (!signalAboutGameOver)
            {
                if (!ballScript.pause || !miniBall1Script.pause || !miniBall2Script.pause)
                {
                    backgroundTrackInGame.mute = false;
                }

            }
        }

        // Once set, signalAboutGameOver is never cleared here, so the unmute branch above stays
        // blocked even after gameStoped goes back to false.
        if (managerUIScript.gameStoped)
        {
            signalAboutGameOver = true;
            backgroundTrackInGame.mute = true;

        }

        if (signalAboutGameOver)
        {
            timer+= 1 * Time.deltaTime;

            // For example, at 60 frames per second the timer passes 3 after about 180 frames, and
            // only then does the lose-menu track start.
            if (timer >= 3 && playBackgroundTrackInLoseMenu)
            {
                backgroundTrackInLoseMenu.Play();
                
                backgroundTrackInLoseMenu.mute = false;
                playBackgroundTrackInLoseMenu = false;
            }
        }
    }

    public void PlaySoundOnEnterPointerOfMouse()
    {
        AudioArray[0].Play();
    }

    public void PlaySoundOnClick()
    {
        AudioArray[1].Play();
    }
}
