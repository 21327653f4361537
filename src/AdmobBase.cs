using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;

public class Variables
{
    public const string URL_REGISTER_GCM = "http://game.example/register.php";
    public const string ADMOB_ID = "YOUR_ADMOB_AD_UNIT_ID";
}
public class AdmobBase : Singleton<AdmobBase>
{

    public static string AdmobAppID = "AdmobAppID";
    public static string AdmobBanner = "AdmobBanner";
    public static string AdmobPopup = "AdmobPopup";
    public static string AdmobNative = "AdmobNative";
    public static string AdmobReward = "AdmobReward";

    private BannerView bannerView;
    private InterstitialAd interstitial;
    private RewardBasedVideoAd rewardBasedVideo;
    private float deltaTime;
    private bool rewardBasedEventHandlersSet;

    public Action OnAdRewarded;
    public Action OnAdClosed;


    private static string outputMessage = string.Empty;

    public static string OutputMessage
    {
        set { outputMessage = value; }
    }



    public int countPopup;
    private int countReward;



    public void Awake()
    {
        DontDestroyOnLoad(this);
        if (FindObjectsOfType(GetType()).Length > 1)
        {
            Destroy(gameObject);
        }
    }
    public void Start()
    {

        string app_id = String.IsNullOrEmpty(PlayerPrefs.GetString(AdmobAppID)) == false ?
       PlayerPrefs.GetString(AdmobAppID) : "YOUR_ADMOB_APP_ID";

        string appId = app_id;

#if UNITY_ANDROID
        MobileAds.Initialize(appId);
#elif UNITY_IPHONE
         MobileAds.Initialize("YOUR_ADMOB_APP_ID");
#else
        MobileAds.Initialize("unexpected_platform");
#endif

        this.RequestInterstitial(this.GetListPopup()[countPopup]);


        Debug.Log("Popup" + this.GetListPopup()[countPopup]);

    }
    // Returns an ad request with custom ad targeting.
    private AdRequest CreateAdRequest()
    {
        return new AdRequest.Builder()
                .AddTestDevice(AdRequest.TestDeviceSimulator)
                .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
                .AddKeyword("game")
                .SetGender(Gender.Male)
                .SetBirthday(new DateTime(1985, 1, 1))
                .TagForChildDirectedTreatment(false)
                .AddExtra("color_bg", "9B30FF")
                .Build();
    }
    //Admob BANNER
    public void RequestBanner()
    {
        string banner_id = String.IsNullOrEmpty(PlayerPrefs.GetString(AdmobBanner)) == false ?
     PlayerPrefs.GetString(AdmobBanner) : "YOUR_BANNER_AD_UNIT_ID";
        string adUnitId = banner_id;
        // Clean up banner ad before creating a new one.
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
        }

        // Create a 320x50 banner at the bottom of the screen.
        this.bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);

        // Register for ad events.
        this.bannerView.OnAdLoaded += this.HandleAdLoaded;
        this.bannerView.OnAdFailedToLoad += this.HandleAdFailedToLoad;
        this.bannerView.OnAdOpening += this.HandleAdOpened;
        this.bannerView.OnAdClosed += this.HandleAdClosed;
        this.bannerView.OnAdLeavingApplication += this.HandleAdLeftApplication;
        // Load a banner ad.
        this.bannerView.LoadAd(this.CreateAdRequest());

    }
    public void ShowBanner()
    {
        this.bannerView.Show();
    }
    public void HideBanner()
    {
        this.bannerView.Hide();
    }

    //Admob POPUP

    public void RequestInterstitial(string id)
    {
        string iter_id = String.IsNullOrEmpty(id) ?
    "YOUR_INTERSTITIAL_AD_UNIT_ID" : id;
        string adUnitId = iter_id;
        // Clean up interstitial ad before creating a new one.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        // Create an interstitial.
        this.interstitial = new InterstitialAd(adUnitId);

        // Register for ad events.
        this.interstitial.OnAdLoaded += this.HandleInterstitialLoaded;
        this.interstitial.OnAdFailedToLoad += this.HandleInterstitialFailedToLoad;
        this.interstitial.OnAdOpening += this.HandleInterstitialOpened;
        this.interstitial.OnAdClosed += this.HandleInterstitialClosed;
        this.interstitial.OnAdLeavingApplication += this.HandleInterstitialLeftApplication;


        // Load an interstitial ad.
        this.interstitial.LoadAd(this.CreateAdRequest());
    }

    public void RemoveAllAction()
    {
        this.OnAdRewarded = null;
        this.OnAdClosed = null;

    }

    // REWARD VIDEO
    public bool IsRewardReady()
    {
        return rewardBasedVideo != null && rewardBasedVideo.IsLoaded();
    }

    public void RequestVideo()
    {
        string reward_id = String.IsNullOrEmpty(PlayerPrefs.GetString(AdmobReward)) ?
          "YOUR_REWARDED_AD_UNIT_ID" : PlayerPrefs.GetString(AdmobReward);

        // Get singleton reward based video ad reference.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        string adUnitId = reward_id;
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rewardBasedVideo.LoadAd(request, adUnitId);


        if (!rewardBasedEventHandlersSet)
        {
            // Called when an ad request has successfully loaded.
            rewardBasedVideo.OnAdLoaded += HandleRewardBasedVideoLoaded;
            // Called when an ad request failed to load.
            rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoFailedToLoad;
            // Called when an ad is shown.
            rewardBasedVideo.OnAdOpening += HandleRewardBasedVideoOpened;
            // Called when the ad starts to play.
            rewardBasedVideo.OnAdStarted += HandleRewardBasedVideoStarted;
            // Called when the user should be rewarded for watching a video.
            rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
            // Called when the ad is closed.
            rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
            // Called when the ad click caused the user to leave the application.
            rewardBasedVideo.OnAdLeavingApplication += HandleRewardBasedVideoLeftApplication;
            rewardBasedEventHandlersSet = true;
        }

    }

    public void ShowVideoReward()
    {
        if (this.rewardBasedVideo != null && this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
    }

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_SECOND_REWARDED_AD_UNIT_ID";



        this.rewardBasedVideo.LoadAd(this.CreateAdRequest(), adUnitId);
    }

    public void ShowInterstitial()
    {
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet");
        }
    }

    private void ShowRewardBasedVideo()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            rewardBasedVideo.Show();
        }
        else
        {
            print("Reward based video ad is not ready yet");
        }
    }

    #region BANNER CALLBACK HANDLERS

    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    #endregion

    #region INTERSTITIAL CALLBACK HANDLERS

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
     
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        if (countPopup + 1 < GetListPopup().Length)
        {
            countPopup++;
            this.RequestInterstitial(GetListPopup()[countPopup]);
        }

        print("HandleInterstitialFailedToLoad event received with message: " + args.Message);

    }

    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        this.RequestInterstitial(this.GetListPopup()[countPopup]);
        print("HandleInterstitialClosed event received");

    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }

    #endregion

    #region NATIVE_EXPRESS AD CALLBACK HANDLERS

    public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLoaded event received");
    }

    public void HandleNativeExpresseAdFailedToLoad(object sender,
                                                    AdFailedToLoadEventArgs args)
    {
        print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);
    }

    public void HandleNativeExpressAdOpened(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdOpened event received");
    }

    public void HandleNativeExpressAdClosed(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdClosed event received");
    }

    public void HandleNativeExpressAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleNativeExpressAdAdLeftApplication event received");
    }

    #endregion

    #region REWARD VIDEO CALLBACK HANDLERS

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLoaded event received");

    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleRewardBasedVideoFailedToLoad event received with message: "
                            + args.Message);

    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoOpened event received");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoStarted event received");

    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {

        Time.timeScale = 1;

        if (this.OnAdClosed != null)
        {
            this.OnAdClosed();


        }

        print("HandleRewardBasedVideoClosed event received");

    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {

        //Actions
        if (this.OnAdRewarded != null)
            OnAdRewarded();



        string type = args.Type;
        double amount = args.Amount;
        print(
                        "HandleRewardBasedVideoRewarded event received for "
                                    + amount.ToString() + " " + type);
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("HandleRewardBasedVideoLeftApplication event received");
    }

    #endregion

    #region GET LIST

    string[] GetListBanner()
    {

        var stringArray = (PlayerPrefs.GetString(AdmobBanner)).ToString().Split(',');
        return stringArray;
    }

    string[] GetListPopup()
    {
        var stringArray = (PlayerPrefs.GetString(AdmobPopup)).ToString().Split(',');
        return stringArray;
    }

    string[] GetListNative()
    {
        var stringArray = (PlayerPrefs.GetString(AdmobNative)).ToString().Split(',');
        return stringArray;
    }

    string[] GetListReward()
    {
        var stringArray = (PlayerPrefs.GetString(AdmobReward)).ToString().Split(',');
        return stringArray;
    }
    #endregion


}
