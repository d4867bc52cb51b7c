// Stand-in for Unity's engine (UnityEngine): Social, the sign-in service with leaderboards and achievements, recorded here and printed when a UI is shown.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public static class Social
    {
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        // Best score reported per leaderboard id, and best progress reported per achievement id.
        public static IReadOnlyDictionary<string, long> reportedScores { get { return scores; } }
        public static IReadOnlyDictionary<string, double> reportedProgress { get { return progress; } }

        public static LocalUser localUser { get; } = new LocalUser();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!scores.TryGetValue(board, out long best) || score > best) scores[board] = score;
            callback?.Invoke(true);
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            if (!Social.progress.TryGetValue(achievementID, out double best) || progress > best) Social.progress[achievementID] = progress;
            callback?.Invoke(true);
        }

        public static void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> s in scores) Console.WriteLine("leaderboard " + s.Key + " " + s.Value);
        }

        public static void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> p in progress) Console.WriteLine("achievement " + p.Key + " " + p.Value);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public sealed class LocalUser
    {
        public bool authenticated { get; private set; }

        public void Authenticate(Action<bool> callback)
        {
            // Sign-in succeeds at once, every time. With Unity the result comes from the
            // platform's service and can be false.
            authenticated = true;
            callback?.Invoke(true);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public sealed class GameCenterPlatform { }
}
