// Plain stand-in for the Appodeal ad SDK. There is no ad network here: nothing ever loads, so
// isLoaded is false and show shows nothing (it says so). The listeners are kept; a finished
// rewarded video reaches the game only when a test plays the SDK's part by calling the listener.
using System;

namespace AppodealAds.Unity.Common
{
    public interface IInterstitialAdListener
    {
        void onInterstitialLoaded(bool isPrecache);
        void onInterstitialFailedToLoad();
        void onInterstitialShown();
        void onInterstitialClosed();
        void onInterstitialClicked();
    }

    public interface IBannerAdListener
    {
        void onBannerLoaded(bool precache);
        void onBannerFailedToLoad();
        void onBannerShown();
        void onBannerClicked();
    }

    public interface IRewardedVideoAdListener
    {
        void onRewardedVideoLoaded(bool isLoaded);
        void onRewardedVideoFailedToLoad();
        void onRewardedVideoShown();
        void onRewardedVideoClosed(bool finished);
        void onRewardedVideoFinished(double amount, string name);
    }
}

namespace AppodealAds.Unity.Api
{
    using AppodealAds.Unity.Common;

    public static class Appodeal
    {
        public const int INTERSTITIAL = 3, BANNER = 4, BANNER_TOP = 16, REWARDED_VIDEO = 128;

        public static IInterstitialAdListener interstitialListener;
        public static IBannerAdListener bannerListener;
        public static IRewardedVideoAdListener rewardedVideoListener;

        public static void disableNetwork(string network) { }
        public static void disableLocationPermissionCheck() { }
        public static void initialize(string appKey, int adTypes) { }
        public static void setInterstitialCallbacks(IInterstitialAdListener listener) => interstitialListener = listener;
        public static void setBannerCallbacks(IBannerAdListener listener) => bannerListener = listener;
        public static void setRewardedVideoCallbacks(IRewardedVideoAdListener listener) => rewardedVideoListener = listener;

        public static bool show(int adTypes)
        {
            Console.WriteLine("Appodeal: no ad loaded, nothing shown");
            return false;
        }

        public static void hide(int adTypes) { }
        public static bool isLoaded(int adTypes) => false;
        public static bool isPrecache(int adTypes) => false;
    }
}
