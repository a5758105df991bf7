// Stand-in for the ad service (UnityEngine.Advertisements). No ad is ready until the host or a
// test says so; Show hands the result that was set to the resultCallback.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        static bool ready;
        static ShowResult result = ShowResult.Finished;
        /// <summary>Stand-in only: how many ads were shown.</summary>
        public static int ShownCount { get; private set; }

        /// <summary>Stand-in only: whether an ad is ready, and the result the next ones give.</summary>
        public static void SetReady(bool isReady, ShowResult showResult = ShowResult.Finished) { ready = isReady; result = showResult; }

        public static bool IsReady(string placementId) => ready;
        public static void Show(string placementId, ShowOptions options)
        {
            ShownCount++;
            options?.resultCallback?.Invoke(result);
        }
        internal static void Reset() { ready = false; result = ShowResult.Finished; ShownCount = 0; }
    }
}
