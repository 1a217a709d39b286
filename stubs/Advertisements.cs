// Stand-in for the Unity Ads package (legacy UnityEngine.Advertisements API). It shows no ads:
// no placement is ever ready unless a test's own call makes one ready.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public System.Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static readonly Dictionary<string, ShowResult> ready = new Dictionary<string, ShowResult>();
        public static bool isInitialized { get; private set; }
        public static string gameId { get; private set; }

        public static void Initialize(string gameId, bool testMode = false)
        {
            Advertisement.gameId = gameId;
            isInitialized = true;
            Debug.Log("Advertisement.Initialize: " + gameId);
        }

        public static bool IsReady(string placementId) { return isInitialized && ready.ContainsKey(placementId); }

        public static void Show(string placementId, ShowOptions options)
        {
            ShowResult result = ShowResult.Failed;
            if (IsReady(placementId))
            {
                result = ready[placementId];
                ready.Remove(placementId);
            }
            Debug.Log("Advertisement.Show: " + placementId + " -> " + result);
            if (options != null && options.resultCallback != null) options.resultCallback(result);
        }

        /// <summary>Test-only: makes one ad of the placement ready, ending with the given result.</summary>
        public static void SetReadyForTest(string placementId, ShowResult result)
        {
            ready[placementId] = result;
        }

        internal static void ResetForTest()
        {
            ready.Clear();
            isInitialized = false;
        }
    }
}
