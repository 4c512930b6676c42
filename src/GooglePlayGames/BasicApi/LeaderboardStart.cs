using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Used to indicate if the leaderboard should be centered at the player's current score or if
	/// it should start at the top of the scores.
	/// </summary>
	public enum LeaderboardStart
	{
		/// <summary>
		/// Default, show the top scores on the leaderboard.
		/// </summary>
		TopScores = 1,

		/// <summary>
		/// Show results around the player's current score.
		/// </summary>
		PlayerCentered = 2,
	}
}
