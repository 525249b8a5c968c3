/*
 * Wraps the Appodeal SDK. A persistent singleton initialises banner, interstitial and rewarded
 * video ads in Awake and registers itself for all three sets of callbacks. Most callbacks only log
 * a message. A finished rewarded video calls reward. Only while TimeController.isTimeOver is set,
 * reward adds 50 to the level's time limit, closes the reward panel, restores time and brings back
 * the controls through GamePlayUIController.Instance.
 */
using UnityEngine;
using AppodealAds.Unity.Api;
using AppodealAds.Unity.Common;

public class adsController : MonoBehaviour, IInterstitialAdListener, IBannerAdListener, IRewardedVideoAdListener
{
    public static adsController instance;

    public string appKey = "YOUR_APPODEAL_APP_KEY";
    public float point = 100;
    public int award;
    /// <summary>
    /// Set by a successful reward; this class never clears it.
    /// </summary>
    public bool awarded;

    void Awake()
    {
        // Unlike GameFlagsManager, a newer instance replaces the old one: the previous object is
        // destroyed, this one is kept, and init runs again.
        if (instance && instance != this)
        {
            Destroy(instance.gameObject);
        }
        DontDestroyOnLoad(this);
        instance = this;
        init();
    }

    //interstitial

    public void onInterstitialLoaded(bool isPrecache)
    {
        print("Interstitial loaded");
    }

    public void onInterstitialFailedToLoad()
    {
        print("Interstitial failed");
    }

    public void onInterstitialShown()
    {
        print("Interstitial opened");
    }

    public void onInterstitialClosed()
    {
        print("Interstitial closed");
    }

    public void onInterstitialClicked()
    {
        print("Interstitial clicked");
    }

    //rewarded

    public void onRewardedVideoLoaded(bool isloaded)
    {
        print("Video loaded");
    }

    public void onRewardedVideoFailedToLoad()
    {
        print("Video failed");
    }

    public void onRewardedVideoShown()
    {
        print("Video shown");
    }

    public void onRewardedVideoClosed(bool finished)
    {
        print("Video closed");
    }
    public void onRewardedVideoFinished(double amount, string name)
    {
        reward();
      
    }


    // banner

    public void onBannerLoaded(bool precache)
    {
        print("banner loaded");
    }

    public void onBannerFailedToLoad()
    {
        print("banner failed");
    }

    public void onBannerShown()
    {
        print("banner opened");
    }

    public void onBannerClicked()
    {
        print("banner clicked");
    }


    // main

    public void init()
    {
        // These network and permission settings are applied before initialize is called.
        Appodeal.disableNetwork("startapp");
        Appodeal.disableLocationPermissionCheck();
        Appodeal.initialize(appKey, Appodeal.BANNER | Appodeal.INTERSTITIAL | Appodeal.REWARDED_VIDEO);
        Appodeal.setRewardedVideoCallbacks(this);
        Appodeal.setBannerCallbacks(this);
        Appodeal.setInterstitialCallbacks(this);
        print("Appodeal initialized.");
    }

    public void showInterstitial()
    {
        print("Show Interstitial function called.");
        Appodeal.show(Appodeal.INTERSTITIAL);
    }

    public void showRewardedVideo()
    {
        print("Rewarded function called.");
        Appodeal.show(Appodeal.REWARDED_VIDEO);
    }

    public void showHideBanner(bool value)
    {
        if (value)
        {
            print("Show Banner function called.");
            // Shown at the top position, while hiding uses the general BANNER type.
            Appodeal.show(Appodeal.BANNER_TOP);
        }
        else
        {
            print("Hide Banner function called.");
            Appodeal.hide(Appodeal.BANNER);
        }
    }

    private void reward()
    {
        if (TimeController.isTimeOver)
        {
            awarded = true;
            Time.timeScale = 1;
            // For example, a limit of 120 becomes 170. isTimeOver is then cleared, so a second
            // reward callback grants nothing more.
            TimeController.timeToCompleteLevel += 50;
            TimeController.isTimeOver = false;
            TimeController.Instance.RewardPannel.SetActive(false);
            GamePlayUIController.Instance.ShowControls();
        }
    }
}
