/*
 * Checks the remote services. JsonServer fetches a config from a LocalServer, saves its values to
 * PlayerPrefs and may open the update dialog. DownloadImage fills a texture from a served file,
 * the ad classes request the unit ids saved in PlayerPrefs, and analytics calls are read back as
 * formatted strings. Fetches finish asynchronously, so tests poll with EngineHost.RunUntil and
 * then allow a 0.1 s run for the dialog to react. JsonServer.isDone is static and shared, so a
 * test that fetches again clears it first.
 */
using System.Linq;
using Firebase.Analytics;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>Jobs 16 and 17: remote config and update, ads, analytics.</summary>
public class ServiceTests : EngineTest
{
    /// <summary>
    /// VersionCode 5 is treated as newer and opens the update dialog. The second test swaps it for
    /// 1, and then no dialog opens.
    /// </summary>
    const string Config = "{\"info\":[{\"name\":\"VersionCode\",\"data\":\"5\"},{\"name\":\"VersionName\",\"data\":\"1.5\"},"
        + "{\"name\":\"ContentUpdate\",\"data\":\"New levels\"},{\"name\":\"LinkStore\",\"data\":\"market://new\"}]}";

    /// <summary>
    /// Builds an update dialog with the dialog manager's shadow and root, plus the two labels the
    /// config fills in.
    /// </summary>
    DialogUpdate UpdateDialog()
    {
        GameObject dialog = new GameObject("DialogUpdate");
        DialogManager manager = dialog.AddComponent<DialogManager>();
        manager.shadown = new GameObject("Shadow");
        manager.root = new GameObject("Root");
        DialogUpdate update = dialog.AddComponent<DialogUpdate>();
        update.versionText = new GameObject("Version").AddComponent<UILabel>();
        update.content1 = new GameObject("Content").AddComponent<UILabel>();
        return update;
    }

    /// <summary>
    /// The tests only set url and never call a fetch method, so creating the component is expected
    /// to start the request.
    /// </summary>
    JsonServer Fetch(string url)
    {
        JsonServer server = new GameObject("JsonServer").AddComponent<JsonServer>();
        server.url = url;
        return server;
    }

    [Fact]
    public void RemoteConfigLandsAndANewerVersionOpensTheUpdateDialog()
    {
        using (LocalServer server = new LocalServer())
        {
            server.Add("/config", Config);
            StartLevel(0);
            DialogUpdate update = UpdateDialog();
            Fetch(server.Url("/config"));
            EngineHost.Frame();
            // Just after the first frame the dialog is still inactive. It opens only after the
            // response has arrived.
            Assert.False(update.gameObject.activeSelf);
            Assert.True(EngineHost.RunUntil(() => update.gameObject.activeSelf));
            EngineHost.Run(0.1f);
            Assert.Equal("5", PlayerPrefs.GetString("VersionCode"));
            Assert.Equal("Version 1.5:", update.versionText.text);
            Assert.Equal("New levels", update.content1.text);
            update.ButtonUpdate();
            Assert.Equal("market://new", EngineHost.openedUrls.Single());
            update.ButtonNo();
            Assert.False(update.gameObject.activeSelf);
            // After closing, isFirstTime is true. A second dialog and fetch of the same config
            // then end with no DialogUpdate found.
            Assert.True(DialogUpdate.isFirstTime);

            UpdateDialog();
            Fetch(server.Url("/config"));
            EngineHost.RunUntil(() => JsonServer.isDone);
            EngineHost.Run(0.1f);
            Assert.Null(Find("DialogUpdate"));
        }
    }

    [Fact]
    public void SameVersionOrAFailedFetchOpensNothing()
    {
        using (LocalServer server = new LocalServer())
        {
            // Replacing the quoted 5 changes only VersionCode to 1, because no other value in
            // Config is exactly "5".
            server.Add("/config", Config.Replace("\"5\"", "\"1\""));
            StartLevel(0);
            UpdateDialog();
            Fetch(server.Url("/config"));
            Assert.True(EngineHost.RunUntil(() => JsonServer.isDone));
            EngineHost.Run(0.1f);
            Assert.Null(Find("DialogUpdate"));

            // Preferences and the static isDone flag are cleared, so the failed fetch is judged on
            // its own.
            PlayerPrefs.DeleteAll();
            JsonServer.isDone = false;
            Fetch(server.Url("/missing"));
            // A failed fetch never sets isDone, so this waits up to 2 s for no WWW request to be
            // pending instead.
            EngineHost.RunUntil(() => WwwPending() == 0, 2);
            EngineHost.Run(0.1f);
            Assert.False(JsonServer.isDone);
            Assert.Equal("", PlayerPrefs.GetString("VersionCode"));
            Assert.Null(Find("DialogUpdate"));

            JsonServer json = Object.FindObjectOfType<JsonServer>();
            Assert.True(json.isValid(server.Url("/config")));
            Assert.False(json.isValid(server.Url("/missing")));
        }
    }

    /// <summary>
    /// Reads the non-public static pending field of WWW through reflection and casts it to int.
    /// </summary>
    static int WwwPending()
    {
        return (int)typeof(WWW).GetField("pending", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).GetValue(null);
    }

    [Fact]
    public void DownloadImagePutsTheFetchedImageIntoItsTexture()
    {
        byte[] png = { 0x89, 0x50, 0x4E, 0x47, 1, 2, 3 };
        using (LocalServer server = new LocalServer())
        {
            server.Add("/image.png", png);
            DownloadImage download = LevelScene.Make("Banner", Vector3.zero, typeof(UITexture)).AddComponent<DownloadImage>();
            // Disabled, so only the explicit GetImage calls below fetch anything.
            download.enabled = false;
            download.textureImage = download.GetComponent<UITexture>();
            download.GetImage(server.Url("/image.png"));
            Assert.True(EngineHost.RunUntil(() => download.textureImage.mainTexture != null));
            // The texture's raw data must equal the served bytes exactly.
            Assert.Equal(png, ((Texture2D)download.textureImage.mainTexture).GetRawTextureData());

            download.GetImage(server.Url("/none.png"));
            // A missing image must not raise anything: wait up to 1 s for an exception and expect
            // none.
            EngineHost.RunUntil(() => EngineHost.exceptions.Count > 0, 1);
            Assert.Empty(EngineHost.exceptions);
        }
    }

    [Fact]
    public void AdRequestsUseTheSavedIdsAndAFailedPopupMovesOnToTheNext()
    {
        PlayerPrefs.SetString("AdmobPopup", "popup1,popup2");
        PlayerPrefs.SetString("AdmobReward", "reward1");
        StartLevel(5);
        new GameObject("Admob").AddComponent<AdmobBase>();
        new GameObject("AdmobVideo").AddComponent<AdmobVideo>();
        EngineHost.Run(0.2f);
        // Expected request order: the first popup id, the reward id, then the second popup id
        // after the first popup fails, which leaves countPopup at 1. Without fill, the reward is
        // not ready.
        Assert.Equal(new[] { "popup1", "reward1", "popup2" }, MobileAds.requests);
        Assert.Equal(1, AdmobBase.Instance.countPopup);
        Assert.False(AdmobBase.Instance.IsRewardReady());

        AdmobBase.Instance.RequestBanner();
        AdmobBase.Instance.ShowInterstitial();
        EngineHost.Frame();
        // The banner request uses the built-in unit id and is the last one recorded.
        Assert.Equal("YOUR_BANNER_AD_UNIT_ID", MobileAds.requests.Last());
    }

    [Fact]
    public void AFilledInterstitialShowsAndIsRequestedAgain()
    {
        // With fill on, the first popup loads and is shown, and then popup1 is requested again
        // rather than moving on to popup2.
        MobileAds.SetFillForTest(true);
        PlayerPrefs.SetString("AdmobPopup", "popup1,popup2");
        new GameObject("Admob").AddComponent<AdmobBase>();
        EngineHost.Run(0.1f);
        AdmobBase.Instance.ShowInterstitial();
        Assert.Equal(new[] { "popup1", "popup1" }, MobileAds.requests);
    }

    [Fact]
    public void AnalyticsEventsAreRecorded()
    {
        StartLevel(5);
        LevelScene.Make("GA", Vector3.zero, typeof(GoogleAnalyticsV4), typeof(GAManager));
        EngineHost.Frame();
        FirebaseManager.EventLevelStart(3);
        FirebaseManager.EventLevelUp(2, 3);
        GAManager.LogEvent("Level", "Win", "Level01");
        GAManager.LogScreen("Menu");
        Assert.Contains("level_start(level_name=3)", FirebaseAnalytics.events);
        Assert.Contains("level_up(score=2, level_name=3)", FirebaseAnalytics.events);
        // The analytics record joins category, action and label with slashes and ends with a value
        // of 1.
        Assert.Equal(new[] { "event Level/Win/Level01/1", "screen Menu" }, GoogleAnalyticsV4.events);
    }
}
