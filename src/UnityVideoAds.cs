/*
 * Wraps Unity Ads rewarded video. InitUnityAds runs Advertisement.Initialize, ShowVideo plays the
 * "rewardedVideo" placement, and the result is routed back to the revive dialog.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
/// <summary>
/// Keeps one instance across scene loads; a later copy destroys itself and leaves Instance on the
/// kept one.
/// </summary>
public class UnityVideoAds : MonoBehaviour
{
    public static UnityVideoAds Instance;
    private void Awake()
    {
        DontDestroyOnLoad(this);
        // At this point a first copy finds only itself, so just later copies are destroyed.
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        Instance = this;
    }
    public void InitUnityAds()
    {
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    public void ShowVideo()
    {
        var options = new ShowOptions { resultCallback = HandleShowResult };
        Advertisement.Show("rewardedVideo", options);
    }

    void HandleShowResult(ShowResult result)
    {
        // A finished or a failed video both revive the player through DialogRevival.Revival. Any
        // other result matches no case, nothing happens, and the revive countdown keeps running.
        switch (result)
        {
            case ShowResult.Finished:
                Singleton<DialogRevival>.Instance.Revival();
                break;
            case ShowResult.Failed:
                Singleton<DialogRevival>.Instance.Revival();
                break;
        }
    }
}
