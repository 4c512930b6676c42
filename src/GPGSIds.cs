/*
 * Holds the high-score leaderboard id as a const string, inlined wherever it is read.
 */
using UnityEngine;

public static class GPGSIds
{
    public const string leaderboard_high_score = "LEADERBOARD_ID_PLACEHOLDER";
}
