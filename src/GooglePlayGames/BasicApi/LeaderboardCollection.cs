using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	/// <summary>
	/// Possible collections that a leaderboard can belong to.
	/// </summary>
	public enum LeaderboardCollection
	{
		/// <summary>
		/// Public collection -- contains leaderboards that are visible
		/// to everyone.
		/// </summary>
		Public = 1,

		/// <summary>
		/// Social collection -- contains leaderboards visible only to
		/// the player's social circle.
		/// </summary>
		Social = 2,
	}
}
