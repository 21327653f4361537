// Stand-in for UnityEngine.Advertisements (the Unity Ads service), which can't be had here:
// Initialize records the game id; Show answers ShowResult.Failed, as there is no ad network.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions { public Action<ShowResult> resultCallback; }

    public static class Advertisement
    {
        public static string gameId;
        public static void Initialize(string id) { gameId = id; }
        public static void Show(string placementId, ShowOptions options)
        {
            Debug.Log("Advertisement " + placementId + ": no ad network");
            options.resultCallback?.Invoke(ShowResult.Failed);
        }
    }
}
