// Stand-in for the PlayFab client and its game server (PlayFab, PlayFab.ClientModels): accounts by
// custom id, each player's latest statistics and a leaderboard, kept in leaderboard.txt in the
// GAME_DATA folder. Each call answers through its callback before it returns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using PlayFab.ClientModels;

namespace PlayFab.ClientModels
{
    /// <summary>
    /// Plain request and result classes carry the fields PlayFabClientAPI reads and fills. Each
    /// call reads the whole file into a list of accounts, changes it and writes it back, with one
    /// line per account and statistic (id, name and value split by tabs) or a bare id for an
    /// account with none. Login sets the current player, and statistic updates and leaderboard
    /// reads need one.
    /// </summary>
    public class LoginWithCustomIDRequest
    {
        public string CustomId;
        public bool? CreateAccount;
    }

    public class LoginResult { }

    public class StatisticUpdate
    {
        public string StatisticName;
        public int Value;
    }

    public class UpdatePlayerStatisticsRequest
    {
        public List<StatisticUpdate> Statistics;
    }

    public class UpdatePlayerStatisticsResult { }

    public class GetLeaderboardRequest
    {
        public string StatisticName;
        public int StartPosition;
        public int? MaxResultsCount;
    }

    public class PlayerLeaderboardEntry
    {
        public int Position;
        public string PlayFabId;
        public int StatValue;
    }

    public class GetLeaderboardResult
    {
        public List<PlayerLeaderboardEntry> Leaderboard;
    }
}

namespace PlayFab
{
    public class PlayFabError
    {
        public string ApiEndpoint;
        public string ErrorMessage;
        public string GenerateErrorReport() => ApiEndpoint + ": " + ErrorMessage;
    }

    public static class PlayFabClientAPI
    {
        /// <summary>The custom id of the player logged in since the game started, or null.</summary>
        static string player;

        internal static void Reset() => player = null;

        static string FilePath => Path.Combine(UnityEngine.PlayerPrefs.Folder, "leaderboard.txt");

        /// <summary>Accounts in the order they were made, each with its statistics.</summary>
        static List<(string id, Dictionary<string, int> stats)> Read()
        {
            var accounts = new List<(string id, Dictionary<string, int> stats)>();
            if (!File.Exists(FilePath)) return accounts;
            foreach (var fields in File.ReadAllLines(FilePath).Select(line => line.Split('\t')))
            {
                if (!accounts.Any(a => a.id == fields[0])) accounts.Add((fields[0], new Dictionary<string, int>()));
                if (fields.Length == 3) accounts.First(a => a.id == fields[0]).stats[fields[1]] = int.Parse(fields[2], CultureInfo.InvariantCulture);
            }
            return accounts;
        }

        static void Write(List<(string id, Dictionary<string, int> stats)> accounts)
        {
            Directory.CreateDirectory(UnityEngine.PlayerPrefs.Folder);
            File.WriteAllLines(FilePath, accounts.SelectMany(a => a.stats.Count == 0
                ? new[] { a.id }
                : a.stats.Select(s => a.id + "\t" + s.Key + "\t" + s.Value.ToString(CultureInfo.InvariantCulture))));
        }

        /// <summary>
        /// Unlike the real service's stored account ids, this one is the account's place in the
        /// file in hexadecimal, counted from 0x1000, so the first account is 1000 and the second
        /// 1001.
        /// </summary>
        static string PlayFabId(List<(string id, Dictionary<string, int> stats)> accounts, string customId)
            => (0x1000 + accounts.FindIndex(a => a.id == customId)).ToString("X");

        static PlayFabError Error(string endpoint, string message) => new PlayFabError { ApiEndpoint = endpoint, ErrorMessage = message };

        public static void LoginWithCustomID(LoginWithCustomIDRequest request, Action<LoginResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (string.IsNullOrEmpty(request.CustomId))
            {
                errorCallback(Error("/Client/LoginWithCustomID", "Invalid input parameters: CustomId is required"));
                return;
            }
            var accounts = Read();
            if (!accounts.Any(a => a.id == request.CustomId))
            {
                if (request.CreateAccount != true)
                {
                    errorCallback(Error("/Client/LoginWithCustomID", "User not found"));
                    return;
                }
                accounts.Add((request.CustomId, new Dictionary<string, int>()));
                Write(accounts);
            }
            player = request.CustomId;
            resultCallback(new LoginResult());
        }

        /// <summary>Keeps the latest value of each statistic for the logged-in player.</summary>
        public static void UpdatePlayerStatistics(UpdatePlayerStatisticsRequest request, Action<UpdatePlayerStatisticsResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (player == null || request.Statistics == null || request.Statistics.Any(s => string.IsNullOrEmpty(s.StatisticName)))
            {
                errorCallback(Error("/Client/UpdatePlayerStatistics", player == null ? "Must be logged in to call this method" : "Invalid input parameters: StatisticName is required"));
                return;
            }
            var accounts = Read();
            if (!accounts.Any(a => a.id == player)) accounts.Add((player, new Dictionary<string, int>()));
            foreach (var statistic in request.Statistics)
                accounts.First(a => a.id == player).stats[statistic.StatisticName] = statistic.Value;
            Write(accounts);
            resultCallback(new UpdatePlayerStatisticsResult());
        }

        /// <summary>The players with the statistic, highest first, from StartPosition, at most MaxResultsCount.</summary>
        public static void GetLeaderboard(GetLeaderboardRequest request, Action<GetLeaderboardResult> resultCallback, Action<PlayFabError> errorCallback)
        {
            if (player == null || string.IsNullOrEmpty(request.StatisticName))
            {
                errorCallback(Error("/Client/GetLeaderboard", player == null ? "Must be logged in to call this method" : "Invalid input parameters: StatisticName is required"));
                return;
            }
            var accounts = Read();
            var ranked = accounts.Where(a => a.stats.ContainsKey(request.StatisticName))
                .OrderByDescending(a => a.stats[request.StatisticName]).ToList();
            var entries = ranked.Skip(request.StartPosition).Take(request.MaxResultsCount ?? 10)
                .Select((a, i) => new PlayerLeaderboardEntry { Position = request.StartPosition + i, PlayFabId = PlayFabId(accounts, a.id), StatValue = a.stats[request.StatisticName] })
                .ToList();
            resultCallback(new GetLeaderboardResult { Leaderboard = entries });
        }
    }
}
