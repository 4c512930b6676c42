// Stand-in for the leaderboard service behind Unity's Social API (not the service): it keeps each
// leaderboard's best reported score, so that the host can show it, and answers success.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        static readonly Dictionary<string, long> best = new Dictionary<string, long>();

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            if (!best.TryGetValue(board, out long held) || score > held)
                best[board] = score;
            callback(true);
        }

        /// <summary>The best score reported to the board, 0 when none.</summary>
        public static long BestScore(string board) => best.TryGetValue(board, out long held) ? held : 0;

        internal static void Clear() => best.Clear();
    }
}

namespace UnityEngine.SocialPlatforms { }
