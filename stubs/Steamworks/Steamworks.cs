// Stand-in for the Steam client and Steamworks.NET (Steam can't be had here): achievements kept in memory,
// the overlay and the leaderboard upload printed as event lines.
using System.Collections.Generic;
using UnityEngine;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly HashSet<string> achieved = new HashSet<string>();
        public static bool GetAchievement(string name, out bool achievedIt) { achievedIt = achieved.Contains(name); return SteamManager.Initialized; }
        public static bool SetAchievement(string name)
        {
            if (!SteamManager.Initialized) return false;
            if (achieved.Add(name)) Engine.Event("steam achievement " + name);
            return true;
        }
        /// <summary>
        /// StoreStats sends nothing here and only reports whether Steam is up, while Steamworks
        /// uploads the stored stats and achievements to Steam.
        /// </summary>
        public static bool StoreStats() => SteamManager.Initialized;
    }

    public static class SteamFriends
    {
        public static void ActivateGameOverlay(string dialog) => Engine.Event("steam overlay " + dialog);
    }
}

public enum Leaderboard { Highscores }

public class SteamManager : MonoBehaviour
{
    static SteamManager instance;
    public static bool Initialized => instance != null;
    public static SteamLeaderboards Leaderboards { get; } = new SteamLeaderboards();

    void Awake() => instance = this;

    public class SteamLeaderboards
    {
        public void UploadScore(Leaderboard board, int score) => Engine.Event("steam leaderboard " + board + " " + score);
    }
}
