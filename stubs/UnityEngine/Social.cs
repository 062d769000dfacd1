// Stand-in for the sign-in and game services behind Unity's Social (Google Play Games on a
// device): the local player is signed in at once; scores and achievements are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Social
    {
        public class LocalUser
        {
            public bool authenticated;
            public void Authenticate(Action<bool> callback)
            {
                authenticated = true;
                callback(true);
            }
        }

        static readonly Dictionary<string, long> best = new Dictionary<string, long>();
        static readonly List<string> achievements = new List<string>();
        public static LocalUser localUser = new LocalUser();

        internal static void Reset()
        {
            localUser = new LocalUser();
            best.Clear();
            achievements.Clear();
        }

        // Keeps the best score per board; false before sign-in.
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (localUser.authenticated) best[board] = Math.Max(score, best.GetValueOrDefault(board));
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (localUser.authenticated && progress >= 100 && !achievements.Contains(achievementID)) achievements.Add(achievementID);
            callback(localUser.authenticated);
        }

        public static void ShowLeaderboardUI()
        {
            Debug.Log("leaderboards: " + (best.Count == 0 ? "no scores" : string.Join(", ", best.Select(b => b.Key + " best " + b.Value))));
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("achievements: " + (achievements.Count == 0 ? "none" : string.Join(", ", achievements)));
        }
    }
}
