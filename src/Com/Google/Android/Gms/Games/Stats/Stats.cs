using System;
using UnityEngine;
using GooglePlayGames.OurUtils;
using Com.Google.Android.Gms.Games.Multiplayer;
using Com.Google.Android.Gms.Common.Api;
using Com.Google.Android.Gms.Games.Internal;

namespace Com.Google.Android.Gms.Games.Stats
{
    /**
     * API for managing player total game statistics.
     *
     * This component of the API allows the developer to access
     * player stats.
     *
     * <p>
     * In order to use {@link Games#API} and any associated constants, the application must include the
     * following metadata in the <application> element of AndroidManifest.xml.
     * </p>
     * <pre class="prettyprint">
     * <meta-data android:name="com.google.android.gms.games.APP_ID"
     *            android:value="&#64;string/app_id"/></pre>
     * <p>
     * Where the &lt;string&gt; resource named @string/app_id is a string with the application id found
     * in the <a href="https://developers.google.com/console">Developer Console</a>.
     * </p>
     * <p>
     * <b>Note:</b> By default, any Activity using an API client must override the
     *       {@link Activity#onStart} and {@link Activity#onStop} to call {@link GoogleApiClient#connect}
     *       and {@link GoogleApiClient#disconnect}, respectively. Doing so will ensure that API usage is
     *       tracked appropriately to gain access to developer services such as achievements &
     *       leaderboards for authorized users.
     *
     */
    public interface Stats
    {
        /**
         * Load the aggregate statistics for the player.
         *
         * @return {@link Stats_LoadPlayerStatsResult}
         * {@link Status} codes include:
         * <table>
         * <tr>
         * <td>{@link CommonStatusCodes#SUCCESS}</td>
         * <td>The operation was successful.</td>
         * <td>Callback or pending result was provided with the data</td>
         * </tr>
         * <tr>
         * <td>{@link CommonStatusCodes#SUCCESS_CACHE_STALE}</td>
         * <td>The operation was successful, but the results were from an on-device cache and may be
         * stale.</td>
         * <td>Result is called back or pending result was provided with the data, it is stale. The
         * network will force a refresh once it is available.</td>
         * </tr>
         * <tr>
         * <td>{@link CommonStatusCodes#SUCCESS_CACHE_NOT_AVAILABLE}</td>
         * <td>The operation was successful, but no results were found on the device and the device is
         * offline.</td>
         * <td>Result is called back or pending result was provided with null data. The network will
         * force a refresh when connectivity is established unless {@link StatisticsClient#signOut()} is called
         * before connection. The application will be signed into Games services after this
         * event.</td>
         * </tr>
         * <tr>
         * <td>{@link CommonStatusCodes#NETWORK_ERROR_STALE_DATA}</td>
         * <td>The operation was unable to talk to the server and may have returned stale data where
         * available.</td>
         * <td>Result is called back or pending result was provided with cached data or null in
         * case no cache was available. The caller may now call {@link StatisticsClient#signOut()} to clear
         * the sign in state.</td>
         * </tr>
         * <tr>
         * <td>{@link CommonStatusCodes#NETWORK_ERROR_NO_DATA}</td>
         * <td>The operation was unable to talk to the server and returned no data.</td>
         * <td>Result is called back or pending result was provided with null for data. The caller may
         * now call {@link StatisticsClient#signOut()} to clear the sign in state.</td>
         * </tr>
         * </table>
         */
        PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(GoogleApiClient arg_GoogleApiClient_1,
                                                                         bool arg_bool_2);
    }

    /**
     * Result of making a stats load request.
     */
    public interface Stats_LoadPlayerStatsResult : Result
    {
        /**
         * Returns the player stats object from the response (may be null).
         * @return returns the player stats object if one was available
         */
        PlayerStats getPlayerStats();
    }
}
