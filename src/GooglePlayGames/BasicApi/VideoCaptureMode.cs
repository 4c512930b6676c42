using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Result of requesting the capture state of current video capture,
    /// </summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Capturing state is unknown.  Typically this means video capture is not available for this user/device.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Capturing in file mode.
        /// </summary>
        File = 0,

        /// <summary>
        /// Capturing in stream mode.
        /// </summary>
        Stream = 1,
    }
}
