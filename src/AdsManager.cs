/*
 * Shows Google Mobile Ads interstitials and rewarded videos, and turns a finished rewarded video
 * into an in-game grant. Awake publishes the instance through the static field and reads a VIP
 * flag from PlayerPrefs. It requests an interstitial only for non-VIP users, but requests a
 * rewarded video whatever the flag says. Each show call requests the next ad right away, whether
 * or not one was shown. A reward spans two callbacks: the rewarded event sets checkReward, and the
 * closed event consumes it once and calls GameSave.rewardWatchVideo.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so if several managers wake, the last one overwrites it and other scripts
    /// reach that one.
    /// </summary>
    public static AdsManager adsManager;

    /// <summary>
    /// Static, so one interstitial reference is shared by every manager; each RequestInterstitial
    /// call replaces it with a new object.
    /// </summary>
    public static InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    /// <summary>
    /// Raised by the rewarded callback and cleared by the closed callback, so a grant happens at
    /// most once per view. A video closed without the rewarded event leaves it false and grants
    /// nothing.
    /// </summary>
    public bool checkReward;
    /// <summary>
    /// Set after each interstitial shown; nothing in this class sets it back to false.
    /// </summary>
    public bool isShowInterstitial;
    /// <summary>
    /// Mirrors the VIP_user preference. VIP users get no interstitial requests or shows, but
    /// rewarded videos still load.
    /// </summary>
    public bool isUserVIP;

    void Awake()
    {
        adsManager = this;

        // Any nonzero stored value counts as VIP; a missing key reads as 0, so a fresh install is
        // non-VIP.
        isUserVIP = PlayerPrefs.GetInt("VIP_user") == 0 ? false : true;
        if (!isUserVIP)
        {
            callStart();
        }

        if (rewardBasedVideo == null || !rewardBasedVideo.IsLoaded())
        {
            RequestRewardBasedVideo();
        }
    }

    public void setUserVIP()
    {
        // Persists the flag so later Awakes skip interstitial requests. An interstitial already
        // loaded stays loaded, but ShowInterstitial checks isUserVIP and won't show it.
        PlayerPrefs.SetInt("VIP_user", 1);
        isUserVIP = true;
    }

    public void callStart()
    {
        // Requests only when no interstitial exists or the current one reports not loaded; a
        // request still in flight also reports not loaded and gets replaced.
        if (interstitial == null || !interstitial.IsLoaded())
        {
            RequestInterstitial();
        }
    }


    public void initializeFullAds()
    {
        if (interstitial == null || !interstitial.IsLoaded())
        {
            RequestInterstitial();
        }
    }

    public void initializeRewardAds()
    {
        if (rewardBasedVideo == null || !rewardBasedVideo.IsLoaded())
        {
            RequestRewardBasedVideo();
        }
    }

    /// <summary>
    /// False while a request is pending or after it failed; true only once loading has completed.
    /// </summary>
    public bool isAdmobFullReady()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            return true;
        }
        return false;
    }


    public void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
            // Each call makes a new ad object with fresh handlers. The previous object keeps its
            // own handlers but is no longer held by the field.
            interstitial = new InterstitialAd(adUnitId);
            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.OnAdClosed += HandleInterstitialClosed;
            interstitial.OnAdLeavingApplication += HandleInterstitialLeftApplication;


            interstitial.LoadAd(createAdRequest());
    }

    /// <summary>
    /// Every interstitial request carries the same fixed targeting: the simulator test device, one
    /// keyword, demographic values and one extra.
    /// </summary>
    private AdRequest createAdRequest()
    {
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }

    /// <summary>
    /// Shows only a loaded ad, then requests another in every non-VIP case, so a call with nothing
    /// loaded still starts a load.
    /// </summary>
    public void ShowInterstitial()
    {
        if (!isUserVIP)
        {
            if (interstitial != null && interstitial.IsLoaded())
            {
                interstitial.Show();
                isShowInterstitial = true;
            }
            RequestInterstitial();
        }
    }

    #region Interstitial callback handlers
    /// <summary>
    /// Interstitial Ad Loaded 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
        Debug.LogError("Ads HandleInterstitialLoaded Full-Ads event received.");
    }
    /// <summary>
    /// Interstitial Ad failed To Load
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("Ads HandleInterstitialFailedToLoad Full-Ads event received with message: "
                            + args.Message);
    }
    /// <summary>
    /// Interstitial Ad Opened 
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleInterstitialOpened(object sender, EventArgs args)
    {
        print("Ads HandleInterstitialOpened Full-Ads event received");
        // Freezes time-scaled updates while the ad is open; HandleInterstitialClosed sets the
        // scale back to 1.
        Time.timeScale = 0;
    }

    /// <summary>
    /// Interstitial Closing
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    void HandleInterstitialClosing(object sender, EventArgs args)
    {
        print("Ads HandleInterstitialClosing Full-Ads event received");
    }
    /// <summary>
    /// Handle Interstitial Ad Closed
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
        // Sets the scale to 1 whatever it was before the ad, so a game already paused at 0 resumes
        // on close.
        Time.timeScale = 1;
        print("Ads HandleInterstitialClosed Full-Ads event received");


    }
    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
        print("Ads HandleInterstitialLeftApplication Full-Ads event received");
    }

    #endregion

    #region Banner callback handlers

    /// <summary>
    /// Handles the ad loaded event.
    /// </summary>
    /// <param name="sender">Sender.</param> 
    /// <param name="args">EventArgs.</param> 
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("Ads HandleAdLoaded Banner event received.");
    }
    /// <summary>
    /// Handles the ad failed to load event.
    /// </summary>
    /// <param name="sender">Sender.</param> 
    /// <param name="args">AdFailedToLoadEventArgs</param> 
    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        // args.Message carries the SDK's failure text for the banner request.
        print("Ads HandleFailedToReceiveAd Banner event received with message: "
                            + args.Message);
    }
    /// <summary>
    /// Handles the ad opened event.
    /// </summary>
    /// <param name="sender">Sender.</param> 
    /// <param name="args">EventArgs.</param> 
    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("Ads HandleAdOpened  Banner event received");
    }


    /// <summary>
    /// Handles the ad closing event.
    /// </summary>
    /// <param name="sender">Sender.</param> 
    /// <param name="args">EventArgs.</param> 
    void HandleAdClosing(object sender, EventArgs args)
    {
        print("Ads HandleAdClosing  Banner event received");
    }

    /// <summary>
    /// Handles the ad closed event.
    /// </summary>
    /// <param name="sender">Sender.</param> 
    /// <param name="args">EventArgs.</param> 
    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("Ads HandleAdClosed  Banner event received");
    }
    /// <summary>
    /// Handles the ad left application event.
    /// </summary>
    /// <param name="sender">Sender.</param> 
    /// <param name="args">EventArgs.</param>
    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("Ads HandleAdLeftApplication  Banner event received");
    }

    #endregion

    private void RequestRewardBasedVideo()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";

        // Instance is a singleton, so every request and every manager works on one shared object
        // and its events.
        this.rewardBasedVideo = RewardBasedVideoAd.Instance;
        AdRequest request = new AdRequest.Builder().Build();
        // Off first, so each handler is on once however often a video is requested; OnDestroy
        // could otherwise take off only one of several.
        OnDestroy();
        this.rewardBasedVideo.OnAdFailedToLoad += this.HandleRewardBasedVideoFailedToLoad;
        this.rewardBasedVideo.OnAdOpening += this.HandleRewardBasedVideoOpened;
        this.rewardBasedVideo.OnAdStarted += this.HandleRewardBasedVideoStarted;
        this.rewardBasedVideo.OnAdRewarded += this.HandleRewardBasedVideoRewarded;
        this.rewardBasedVideo.OnAdClosed += this.HandleRewardBasedVideoClosed;
        this.rewardBasedVideo.OnAdLeavingApplication += this.HandleRewardBasedVideoLeftApplication;
        // Uses the untargeted request built above, unlike the interstitial path, which goes
        // through createAdRequest.
        this.rewardBasedVideo.LoadAd(request, adUnitId);
        this.rewardBasedVideo.OnAdLoaded += this.HandleRewardBasedVideoLoaded;
    }

    void OnDestroy()
    {
        // The shared instance outlives this manager; left on it, these handlers would grant every
        // later video a second time through this manager's checkReward.
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= this.HandleRewardBasedVideoFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdOpening -= this.HandleRewardBasedVideoOpened;
        RewardBasedVideoAd.Instance.OnAdStarted -= this.HandleRewardBasedVideoStarted;
        RewardBasedVideoAd.Instance.OnAdRewarded -= this.HandleRewardBasedVideoRewarded;
        RewardBasedVideoAd.Instance.OnAdClosed -= this.HandleRewardBasedVideoClosed;
        RewardBasedVideoAd.Instance.OnAdLeavingApplication -= this.HandleRewardBasedVideoLeftApplication;
        RewardBasedVideoAd.Instance.OnAdLoaded -= this.HandleRewardBasedVideoLoaded;
    }

    public bool adsIsReady()
    {
        // Awake always assigns rewardBasedVideo, either directly or through
        // RequestRewardBasedVideo, so calls made after Awake find it set.
        return this.rewardBasedVideo.IsLoaded();
    }

    public void showRewardVideo()
    {
        // Shows only a video that has finished loading; otherwise the call just moves on to the
        // next request.
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        // Runs even right after Show, reattaching handlers on the shared instance and starting the
        // next load.
        RequestRewardBasedVideo();
    }

    public void HandleRewardBasedVideoLoaded(object sender, EventArgs args)
    {
        print("has been received.");
    }

    public void HandleRewardBasedVideoFailedToLoad(object sender, EventArgs args)
    {
        print("has failed to load.");
    }

    public void HandleRewardBasedVideoOpened(object sender, EventArgs args)
    {
        print("is opened.");
    }

    public void HandleRewardBasedVideoStarted(object sender, EventArgs args)
    {
        print("has started playing.");
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        // Only records the reward; the grant itself waits for HandleRewardBasedVideoClosed.
        checkReward = true;
    }

    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Traced: rewarded then closed means the flag is true, so it is cleared and
        // rewardWatchVideo runs once. A second close with no new reward finds false and does
        // nothing.
        if (checkReward)
        {
            checkReward = false;
            GameSave.rewardWatchVideo();
        }
    }

    public void HandleRewardBasedVideoLeftApplication(object sender, EventArgs args)
    {
        print("is leaving the application.");
    }
}
