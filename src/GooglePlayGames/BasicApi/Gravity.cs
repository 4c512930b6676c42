using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// These are constants used to identify the the position of the natively rendered
    /// UI when using <see cref="GooglePlayGames.BasicApi.IGooglePlayGamesClient"/>. Some are
    /// flags, some are combinations such as 
    /// <see cref="GooglePlayGames.BasicApi.Gravity.LEFT"/> and
    /// <see cref="GooglePlayGames.BasicApi.Gravity.CENTER_HORIZONTAL"/>.
    /// 
    /// <para>
    /// These constants describe where to position a floating rectangle in its container.
    /// The result is that the floating rectangle's <code>domain</code> is set to the region
    /// within the container (also a rectangle) at which the floating rectangle should be
    /// positioned.
    /// </para>
    /// </summary>
    public enum Gravity
    {
        /// <summary>
        /// Put the domain at the top of its container.
        /// </summary>
        TOP = 0x30,

        /// <summary>
        /// Put the domain at the bottom of its container.
        /// </summary>
        BOTTOM = 0x50,

        /// <summary>
        /// Put the domain at the left edge of its container.
        /// </summary>
        LEFT = 0x3,


        /// <summary>
        /// Put the domain at the right edge of its container.
        /// </summary>
        RIGHT = 0x5,

        /// <summary>
        /// Center the domain horizontally within its container.
        /// </summary>
        CENTER_HORIZONTAL = 0x01,
    }
}
