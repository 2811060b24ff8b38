/*
 * Loads the ring speed, sound volume and difficulty from PlayerPrefs into the settings UI, with
 * defaults 5, 1 and 0, and writes UI changes back under the same keys.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
    [SerializeField] private Slider sliderSpeedOfRing;
    [SerializeField] private Slider sliderVolumeSound;
    [SerializeField] private Dropdown changeDifficultyDropdown;
    private float speed;
    private float volumeSound;
    private int difficulty;

    
    // Start is called before the first frame update
    void Start()
    {
        speed = PlayerPrefs.GetFloat("SpeedOfRing", 5);
        volumeSound = PlayerPrefs.GetFloat("VolumeOfSound", 1);
        difficulty = PlayerPrefs.GetInt("Difficulty", 0);

        sliderSpeedOfRing.value = speed;
        sliderVolumeSound.value = volumeSound;
        changeDifficultyDropdown.value = difficulty;
    }

    void Update()
    {
        // Volume is written to PlayerPrefs every frame, so it is stored even if SaveSettings is
        // never called; ring speed is stored only by SaveSettings.
        volumeSound = sliderVolumeSound.value;
        PlayerPrefs.SetFloat("VolumeOfSound", volumeSound);
    }

    public void Difficulty()
    {
        difficulty = changeDifficultyDropdown.value;
        PlayerPrefs.SetInt("Difficulty", difficulty);
    }


    public void SaveSettings()
    {
        speed = sliderSpeedOfRing.value;
        PlayerPrefs.SetFloat("SpeedOfRing", speed);

        volumeSound = sliderVolumeSound.value;
        PlayerPrefs.SetFloat("VolumeOfSound", volumeSound);
        
        // Save flushes all modified keys to disk, including a difficulty set earlier by
        // Difficulty.
        PlayerPrefs.Save();
    }
}
