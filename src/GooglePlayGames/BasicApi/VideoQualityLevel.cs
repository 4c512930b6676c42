using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Describes the video quality.  We do not recommend making this option configurable for users.  In
    /// our experiments, higher resolution and higher bit rates may cause the stream to freeze.
    ///
    /// Changing the video quality setting does not affect any currently active capture session.  Any new
    /// (subsequent) video capture session will be affected.
    /// </summary>
    public enum VideoQualityLevel
    {
        /// <summary>
        /// The quality level is not known.  Typically, video capture is not available for the current user
        /// when this is returned.
        /// </summary>
        Unknown = -1,


        /// <summary>
        /// Low resolution. This level is best suited for players experiencing connectivity issues and may
        /// optimize for stream quality (but may result in lower visual fidelity).
        /// </summary>
        SD = 0,

        /// <summary>
        /// Medium resolution. This level balances stream quality and visual fidelity.
        /// </summary>
        HD = 1,

        /// <summary>
        /// High resolution. This level is best suited for players connected on high speed networks and may
        /// optimize for visual fidelity (but may result in lower stream quality).
        /// </summary>
        XHD = 2,

        /// <summary>
        /// Super-high (FULL) resolution, 1080P wide screen.  This level is best suited for players
        /// connecting over high speed networks who prioritize visual fidelity over network connectivity.
        /// </summary>
        FullHD = 3,
    }
}
