using UnityEngine;

/// <summary>
/// Leaderboard reporting through the Social API.
/// </summary>
public class PlayGameScript : MonoBehaviour
{
    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, success => Debug.Log("Score " + score + " reported to " + leaderboardId + ": " + success));
    }
}
