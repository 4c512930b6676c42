// Stand-in for the Unity Ads service (not the service): an ad is always ready, and showing it
// answers Finished, the ad watched to the end. Only a test's own call sets another result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        /// <summary>What the next ads answer; for tests.</summary>
        public static ShowResult result = ShowResult.Finished;

        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options) => options.resultCallback(result);
    }
}
