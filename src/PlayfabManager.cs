/*
 * Logs in to PlayFab with this device's identifier, creating an account on first use, and after a
 * successful login keeps the leaderboards in sync. Every 30 seconds the CallToServer loop uploads
 * the locally saved HighScore and HighLevel as player statistics. It also requests the top four
 * HighScore entries to fill the place labels and shows the local high score. All requests are
 * asynchronous, and login, upload and fetch failures all go to the same OnError logger.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using TMPro;

public class PlayfabManager : MonoBehaviour
{
    /// <summary>
    /// Indexed by leaderboard position in OnLeaderboardGet, so it needs at least four labels to
    /// hold positions 0 to 3.
    /// </summary>
    [SerializeField] private TextMeshProUGUI[] places;
    [SerializeField] private TextMeshProUGUI yourScore;

    private int highScore;
    private int highLevel;

    
    // Start is called before the first frame update
    void Start()
    {
         Login();   
    }

    void Login()
    {
        var request = new LoginWithCustomIDRequest { CustomId = SystemInfo.deviceUniqueIdentifier, CreateAccount = true };
        PlayFabClientAPI.LoginWithCustomID(request, OnSuccess, OnError);
    }

    void OnSuccess(LoginResult result)
    {
        Debug.Log("Successful login/account create!");
        // The sync loop starts only from the login success callback, so no statistic request is
        // sent before the session exists.
        StartCoroutine(CallToServer());
    }

    void OnError(PlayFabError error)
    {
        Debug.Log("Error while logging in/creating account!");
        Debug.Log(error.GenerateErrorReport());
    }

    public void SendLeaderboard(int score)
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate>
            {
                new StatisticUpdate{StatisticName = "HighScore", Value = score},

            }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request, OnLeaderboardUpdate, OnError);
    }

    public void SendLeaderboardOfLevels(int level)
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate>
            {
                new StatisticUpdate{StatisticName = "HighLevel", Value = level},

            }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request, OnLeaderboardUpdate, OnError);
    }

    void OnLeaderboardUpdate(UpdatePlayerStatisticsResult result)
    {
        Debug.Log("Successfull leaderboard sent!");
    }

    public void GetLeaderboard()
    {
        var request = new GetLeaderboardRequest
        {
            StatisticName = "HighScore",
            StartPosition = 0,
            MaxResultsCount = 4
        };
        PlayFabClientAPI.GetLeaderboard(request, OnLeaderboardGet, OnError);
    }

    void OnLeaderboardGet(GetLeaderboardResult result)
    {
        foreach(var item in result.Leaderboard)
        {
            Debug.Log(item.Position + " " + item.PlayFabId + " " + item.StatValue);
            // Positions count from 0 because the request starts at position 0, so the top score
            // fills places[0].
            places[item.Position].text = "" + item.StatValue;
        }
    }

    IEnumerator CallToServer()
    {
        while (true)
        {
            highScore = PlayerPrefs.GetInt("HighScore", 0); 
            SendLeaderboard(highScore);
            // Issued right after the upload without waiting for its callback, so the fetched list
            // is not guaranteed to include the score just sent.
            GetLeaderboard();

            highLevel = PlayerPrefs.GetInt("HighLevel", 0); 
            SendLeaderboardOfLevels(highLevel);

            yourScore.text = "" + highScore;

            // Waiting here repeats the whole sync every 30 seconds for as long as this object and
            // its coroutine live.
            yield return new WaitForSeconds(30); 
        }       
    }

}
