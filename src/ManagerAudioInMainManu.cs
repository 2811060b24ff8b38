using UnityEngine;
using TMPro;
using UnityEngine.UI;

/// <summary>
/// Menu audio; volume is reread from "VolumeOfSound" every frame so changes from the settings panel
/// apply at once.
/// </summary>
public class ManagerAudioInMainManu : MonoBehaviour
{
    [SerializeField]
    private AudioSource soundBackground;//Фоново музскребя
    [SerializeField]
    private AudioSource[] AudioArray;//Массив звуков музскребнения
    private float volumeSound;//Громкость звуков

    void Start()
    {
        volumeSound = PlayerPrefs.GetFloat("VolumeOfSound", 1.0f);//Подгрузка громкости звука
        soundBackground.volume = volumeSound;//Установление громкости  
        AudioArray[0].volume = volumeSound;
        AudioArray[1].volume = volumeSound;
    }
    void Update()
    {
        // Reading the preference each frame keeps menu audio in step with the slider without any
        // callback linking them.
        volumeSound = PlayerPrefs.GetFloat("VolumeOfSound", 1.0f);//Подгрузка громкости звука
        soundBackground.volume = volumeSound;//Установление громкости  
        AudioArray[0].volume = volumeSound;
        AudioArray[1].volume = volumeSound;
    }

    public void PlaySoundOnEnterPointerOfMouse()//Проигрывание звука при касании мышкой 
    {
        AudioArray[0].Play();
    }
    public void PlaySoundOnClick()//Проигрывание звука при клике 
    {
        AudioArray[1].Play();
    }
}
