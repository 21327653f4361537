/*
 * Wraps the shared AdmobBase singleton to offer a rewarded video that revives the player. Start
 * asks AdmobBase to load a video only if none is ready. ShowVideo installs this class's reward and
 * close callbacks and then plays the video; if no video is ready, it requests one and shows a
 * two-second toast instead. A reward sets a flag and calls the revival dialog, and closing the ad
 * requests the next video.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdmobVideo : Singleton<AdmobVideo>
{
    private bool isRecievedReward;

    void Awake()
    {
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
    void Start()
    {
        this.RequestVideo();
    }

    public void Init()
    {
        print("Init AdmobVideo");
    }



    public void RequestVideo()
    {
        if(!AdmobBase.Instance.IsRewardReady())
        {
            AdmobBase.Instance.RequestVideo();
            print("Request AdmobVideo");
        }
    }
    public void ShowVideo()
    {
        if (AdmobBase.Instance.IsRewardReady())
        {
            // Clearing first stops callbacks left by other callers from firing for this video.
            AdmobBase.Instance.RemoveAllAction();
            AdmobBase.Instance.OnAdRewarded = HandleRewardedVideoGold;
            AdmobBase.Instance.OnAdClosed = HandleClosedVideoGold;
            AdmobBase.Instance.ShowVideoReward();
        }
        else
        {
            this.RequestVideo();
            Toast.Instance.ShowText("Video Unavailable!", 2);
        }

        
        
      
    }

    private void HandleRewardedVideoGold()
    {

        this.isRecievedReward = true;
        Singleton<DialogRevival>.Instance.Revival();
    }

    private void HandleClosedVideoGold()
    {
        if (!this.isRecievedReward)
        {
            this.RequestVideo();
        }
        else
        {
            this.RequestVideo();
            this.isRecievedReward = false;

        }

    }


}
