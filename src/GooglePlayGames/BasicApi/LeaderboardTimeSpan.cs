using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Time span of aggregation considered when returning scores for this leaderboard.
	/// </summary>
	public enum LeaderboardTimeSpan
	{
		/// <summary>
		/// Only consider today's scores
		/// </summary>
		Daily = 1,

		/// <summary>
		/// Consider all of this week's scores.
		/// </summary>
		Weekly = 2,

		/// <summary>
		/// Consider scores from all time.
		/// </summary>
		AllTime = 3,
	}
}
