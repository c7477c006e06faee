// Stand-in for the Unity Ads service (UnityEngine.Advertisements). No ad is ready unless a test's own
// call sets one; Show records the request and hands the set result to the callback.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        static ShowResult? ready;
        /// <summary>The placements asked to show, in order.</summary>
        public static readonly List<string> shown = new List<string>();

        /// <summary>Makes an ad ready that ends with the given result.</summary>
        public static void SetReady(ShowResult result) => ready = result;
        public static bool IsReady(string placementId) => ready.HasValue;

        public static void Show(string placementId, ShowOptions options = null)
        {
            shown.Add(placementId);
            if (ready.HasValue) options?.resultCallback?.Invoke(ready.Value);
        }

        internal static void Reset()
        {
            ready = null;
            shown.Clear();
        }
    }
}
