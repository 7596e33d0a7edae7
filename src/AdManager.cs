/*
 * Configures the AMR ad SDK, logs its rewarded-video and interstitial callbacks as analytics
 * events, and drives two menu buttons from the rewarded-video state. ShowRewardedVideo disables
 * and dims both buttons, and only OnVideoReady enables them again, so they stay off until a video
 * has loaded. A finished video sets reward flags on UGC2.Instance, while a dismissed or failed
 * video resets the "double_coins" preference and requests another load. App pause, resume and quit
 * are passed on to the SDK.
 */
using AMR;
using UnityEngine;
using UnityEngine.UI;

public class AdManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; Instance returns this same field, so both give the newest manager.
    /// </summary>
    public static AdManager instance;

    public static AdManager Instance
    {
        get
        {
            return instance;
        }
    }




    /// <summary>
    /// Each button's first child must carry a Text, whose alpha shows whether a rewarded video is
    /// available.
    /// </summary>
    public Button watchAndEarn, claimx2;



    void Awake()
    {
        // Each load of the menu registers its own manager, which holds that scene's buttons and
        // survives scene loads; the one registered before goes, so no copy is left behind.
        if (instance)
            Destroy(instance.gameObject);
        instance = this;
        DontDestroyOnLoad(gameObject);
        Application.targetFrameRate = 60;
        QualitySettings.vSyncCount = 1;
    }




    private AMRSdkConfig config;

    void Start()
    {

        config = new AMRSdkConfig();

        config.ApplicationIdAndroid = "YOUR_AMR_APPLICATION_ID";
        config.ApplicationIdIOS = "YOUR_AMR_APPLICATION_ID";

        config.BannerIdAndroid = "YOUR_AMR_BANNER_ID_ANDROID";
        config.BannerIdIOS = "YOUR_AMR_BANNER_ID_IOS";

        config.InterstitialIdAndroid = "YOUR_AMR_INTERSTITIAL_ID";
        config.InterstitialIdIOS = "YOUR_AMR_INTERSTITIAL_ID";

        config.RewardedVideoIdAndroid = "YOUR_AMR_REWARDED_VIDEO_ID";
        config.RewardedVideoIdIOS = "YOUR_AMR_REWARDED_VIDEO_ID";

        // The SDK starts once, callbacks are attached after it (to this manager, taking them back
        // from the table's controller), and the load of each ad type comes last so no early ready
        // event is missed.
        if (!AMRSDK.initialized())
            AMRSDK.startWithConfig(config);

        AMRSDK.setOnRewardedVideoReady(OnVideoReady);
        AMRSDK.setOnRewardedVideoShow(OnVideoShow);
        AMRSDK.setOnRewardedVideoDismiss(OnVideoDismiss);
        AMRSDK.setOnRewardedVideoComplete(OnVideoComplete);
        AMRSDK.setOnRewardedVideoFail(OnVideoFail);
        AMRSDK.setOnInterstitialReady(OnInterstitialReady);
        AMRSDK.setOnInterstitialShow(OnInterstitialShow);
        AMRSDK.setOnInterstitialFail(OnInterstitialFail);
        AMRSDK.setOnInterstitialDismiss(OnInterstitialDismiss);
        AMRSDK.loadRewardedVideo();
        AMRSDK.loadInterstitial();




    }

    /// <summary>
    /// Both buttons are disabled before the ready check, so a tap can't start a second request.
    /// When no video is loaded, this only asks for one, and the player must tap again after
    /// OnVideoReady re-enables them. The dimmed alphas are 77 of 255 (about 30%) on claimx2 and 165
    /// (about 65%) on watchAndEarn.
    /// </summary>
    public void ShowRewardedVideo()
    {

        watchAndEarn.GetComponent<Button>().interactable = false;
        claimx2.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 77);        
        claimx2.GetComponent<Button>().interactable = false;
        watchAndEarn.transform.GetChild(0).GetComponent<Text>().color = new Color32(229, 177, 247, 165);

        if (AMRSDK.isRewardedVideoReady())
        {
            AMRSDK.showRewardedVideo();
        }
        else
        {
            AMRSDK.loadRewardedVideo();
        }
    }


    /// <summary>
    /// When nothing is loaded, this only starts a load; OnInterstitialReady just logs, so the ad
    /// appears only on a later call.
    /// </summary>
    public void ShowInterstitial()
    {
        if (AMRSDK.isInterstitialReady())
        {
            AMRSDK.showInterstitial();
        }
        else
        {
            AMRSDK.loadInterstitial();
        }
    }

    /// <summary>
    /// Resume calls onStart then onResume, the reverse of onPause then onStop; nothing is forwarded
    /// before the SDK is initialized.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (!AMRSDK.initialized())
        {
            return;
        }
        if (paused)
        {
            AMRSDK.onPause();
            AMRSDK.onStop();
        }
        else
        {
            AMRSDK.onStart();
            AMRSDK.onResume();
        }
    }

    void OnApplicationQuit()
    {
        AMRSDK.onDestroy();
    }

    /// <summary>
    /// Each interstitial callback only logs an event; its string argument is not used.
    /// </summary>
    public void OnInterstitialReady(string networkName)
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
    .SetEventCategory("Ads")
    .SetEventAction("Interstitial Loaded"));
    }

    public void OnInterstitialShow(string message)
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
    .SetEventCategory("Ads")
    .SetEventAction("Interstitial Opened"));
    }

    public void OnInterstitialFail(string error)
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
    .SetEventCategory("Ads")
    .SetEventAction("Interstitial Failed To Load"));
    }

    public void OnInterstitialDismiss(string message)
    {
        GoogleAnalyticsV3.instance.LogEvent(new EventHitBuilder()
    .SetEventCategory("Ads")
    .SetEventAction("Interstitial Closed"));
    }

    /// <summary>
    /// Restores both labels to alpha 255, undoing the dimming from ShowRewardedVideo.
    /// </summary>
    public void OnVideoReady(string networkName)
    {

        GoogleAnalyticsV3.instance.LogEvent("RewardedVideo", "Loaded", "inMenu", 1);
        watchAndEarn.GetComponent<Button>().interactable = true;
        claimx2.GetComponent<Button>().interactable = true;
        claimx2.transform.GetChild(0).GetComponent<Text>().color = new Color32(255, 255, 255, 255);
        watchAndEarn.transform.GetChild(0).GetComponent<Text>().color = new Color32(229, 177, 247, 255);

    }

    public void OnVideoShow(string message)
    {

        GoogleAnalyticsV3.instance.LogEvent("RewardedVideo", "VideoStarted", "inMenu", 1);
    }

    /// <summary>
    /// Dismiss and fail both reset "double_coins" to 0 and reload, so another video can be shown.
    /// </summary>
    public void OnVideoDismiss(string message)
    {

        GoogleAnalyticsV3.instance.LogEvent("RewardedVideo", "VideoClosed", "inMenu", 1);
        PlayerPrefs.SetInt("double_coins", 0);
        AMRSDK.loadRewardedVideo();
    }

    /// <summary>
    /// watchAndEarn is checked first: if both flags are set, only it is cleared and rewarded set,
    /// and the daily flag waits for the next completed video. Clearing the flag keeps a repeated
    /// callback from granting twice; with neither flag set, nothing is granted.
    /// </summary>
    public void OnVideoComplete(string message)
    {

        if (UGC2.Instance.watchAndEarn)
        {
            UGC2.Instance.rewarded = true;
            UGC2.Instance.watchAndEarn = false;
        }
        else if (UGC2.Instance.daily_Reward)
        {
            UGC2.Instance.dailyRewarded = true;
            UGC2.Instance.daily_Reward = false;
        }

        AMRSDK.loadRewardedVideo();

    }

    /// <summary>
    /// The buttons stay disabled here; they come back only when a reload raises OnVideoReady.
    /// </summary>
    public void OnVideoFail(string reason)
    {
        GoogleAnalyticsV3.instance.LogEvent("RewardedVideo", "FailedToLoad", "inMenu", 1);
        PlayerPrefs.SetInt("double_coins", 0);
        AMRSDK.loadRewardedVideo();

    }

}
