using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// IntentHandler for the stateChanged function the <see cref="GooglePlayGames.RegisterVideoCaptureOverlayStateChangedListener"/> method. This method
    /// informs the user of an update in the user's capture overlay state for a given
    /// <see cref="GooglePlayGames.IGooglePlayGamesClient"/> object.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// Unknown state of the capture overlay.
        /// </summary>
        Unknown = -1,

        /// <summary>
        /// Overlay has been displayed and animation has completed.
        /// </summary>
        Shown = 1,

        /// <summary>
        /// User has tapped to start recording video capture.
        /// </summary>
        Started = 2,

        /// <summary>
        /// User has stopped video recording.  This does NOT mean capture has stopped since the user can
        /// resume recording after stopping.
        /// </summary>
        Stopped = 3,

        /// <summary>
        /// User is no longer using the overlay.
        /// </summary>
        Dismissed = 4,
    }
}
