/*
 * Loads the stored best score and level once in Start; CheckForNewHighScore saves the current
 * round's values when they are higher.
 */
using UnityEngine;

public class HightScore : MonoBehaviour
{
    public int scoreOfCurrentRound;
    public int levelOfCurrentRound;

    private int highScore;
    private int highLevel;
    // Start is called before the first frame update
    void Start()
    {
        highScore = PlayerPrefs.GetInt("HighScore", 0);
        highLevel = PlayerPrefs.GetInt("HighLevel", 0);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// The comparison is against the values loaded at Start, which this method does not update
    /// after saving.
    /// </summary>
    public void CheckForNewHighScore()
    {
        if (scoreOfCurrentRound > highScore)
        {
            PlayerPrefs.SetInt("HighScore", scoreOfCurrentRound);
        }

        if (levelOfCurrentRound > highLevel)
        {
            PlayerPrefs.SetInt("HighLevel", levelOfCurrentRound);
        }
    }
}
