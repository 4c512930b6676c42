using UnityEngine;

namespace GooglePlayGames.BasicApi.Nearby
{
    /**
     * Callback status code for {@link NearbyConnectionClient#initialize}.
     */
	public enum InitializationStatus
    {
        /** Nearby Connections successfully initialized. */
        Success = 0,
        /** Android Nearby Connections API requires the developer to update the Google Play
         * services. */
        VersionUpdateRequired,
        /** We encountered an internal error while initializing Nearby Connections. */
        InternalError
    }
}
