// Host side of the stand-ins (not Unity API): returns the other libraries' in-memory state to a
// new run when EngineHost.Reset is called.
namespace UnityEngine
{
    internal static class LibraryState
    {
        internal static void Reset()
        {
            LeanTween.Reset();
            PathologicalGames.PoolManager.Pools.Reset();
            EasyTouch.SetEnabled(true);
            GoogleMobileAds.Api.MobileAds.Reset();
            GoogleMobileAds.Api.RewardBasedVideoAd.Instance = new GoogleMobileAds.Api.RewardBasedVideoAd();
            Firebase.Analytics.FirebaseAnalytics.Reset();
            GoogleAnalyticsV4.events.Clear();
            UnityEngine.Advertisements.Advertisement.gameId = null;
        }
    }
}
