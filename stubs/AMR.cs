// Stands in for the AMR ad network SDK: loads succeed at once, and showing a loaded ad plays it
// through its callbacks (show, complete, dismiss).
using System;

namespace AMR
{
    public class AMRSdkConfig
    {
        public string ApplicationIdAndroid, ApplicationIdIOS;
        public string BannerIdAndroid, BannerIdIOS;
        public string InterstitialIdAndroid, InterstitialIdIOS;
        public string RewardedVideoIdAndroid, RewardedVideoIdIOS;
    }

    public static class AMRSDK
    {
        const string Network = "AMR stand-in";
        static bool started, videoLoaded, interstitialLoaded;
        static Action<string> videoReady, videoShow, videoComplete, videoDismiss, videoFail;
        static Action<string> interstitialReady, interstitialShow, interstitialDismiss, interstitialFail;

        public static void startWithConfig(AMRSdkConfig config) { started = true; }
        public static bool initialized() { return started; }

        public static void setOnRewardedVideoReady(Action<string> callback) { videoReady = callback; }
        public static void setOnRewardedVideoShow(Action<string> callback) { videoShow = callback; }
        public static void setOnRewardedVideoComplete(Action<string> callback) { videoComplete = callback; }
        public static void setOnRewardedVideoDismiss(Action<string> callback) { videoDismiss = callback; }
        public static void setOnRewardedVideoFail(Action<string> callback) { videoFail = callback; }
        public static void setOnInterstitialReady(Action<string> callback) { interstitialReady = callback; }
        public static void setOnInterstitialShow(Action<string> callback) { interstitialShow = callback; }
        public static void setOnInterstitialDismiss(Action<string> callback) { interstitialDismiss = callback; }
        public static void setOnInterstitialFail(Action<string> callback) { interstitialFail = callback; }

        public static void loadRewardedVideo()
        {
            videoLoaded = true;
            videoReady?.Invoke(Network);
        }

        public static void loadInterstitial()
        {
            interstitialLoaded = true;
            interstitialReady?.Invoke(Network);
        }

        public static bool isRewardedVideoReady() { return videoLoaded; }
        public static bool isInterstitialReady() { return interstitialLoaded; }

        /// <summary>
        /// All three callbacks run before this call returns, show then complete then dismiss, so
        /// every rewarded video counts as fully watched; a real ad plays over time, and the viewer
        /// may close it before the complete callback.
        /// </summary>
        public static void showRewardedVideo()
        {
            if (!videoLoaded) return;
            videoLoaded = false;
            videoShow?.Invoke("shown");
            videoComplete?.Invoke("completed");
            videoDismiss?.Invoke("dismissed");
        }

        public static void showInterstitial()
        {
            if (!interstitialLoaded) return;
            interstitialLoaded = false;
            interstitialShow?.Invoke("shown");
            interstitialDismiss?.Invoke("dismissed");
        }

        public static void onStart() { }
        public static void onStop() { }
        public static void onPause() { }
        public static void onResume() { }
        public static void onDestroy() { }
    }
}
