// Stand-in for the Unity Ads service (UnityEngine.Advertisements; the ad service can't be had
// here): ads are ready as soon as the service is initialized, unless ADS_NO_FILL lists "unity"
// (read at each ask), and a shown ad finishes at once.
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
        public static bool isInitialized { get; private set; }
        public static bool isShowing => false;

        public static void Initialize(string gameId, bool testMode)
        {
            isInitialized = true;
            Debug.Log("[ads] unity ads initialized, game " + gameId);
        }

        public static bool IsReady() => IsReady(null);
        public static bool IsReady(string placementId) => isInitialized && !NoFill.Lists("unity");

        public static void Show(string placementId, ShowOptions options)
        {
            if (isInitialized) Debug.Log("[ads] unity ad shown: " + placementId);
            options?.resultCallback?.Invoke(isInitialized ? ShowResult.Finished : ShowResult.Failed);
        }
    }

    /// <summary>The setting ADS_NO_FILL, read at each ask: a comma list of the ad networks ("unity", "admob") that have no ad.</summary>
    static class NoFill
    {
        internal static bool Lists(string network) => ("," + Environment.GetEnvironmentVariable("ADS_NO_FILL")?.Replace(" ", "") + ",").Contains("," + network + ",");
    }
}
