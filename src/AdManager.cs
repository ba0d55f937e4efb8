/*
 * Runs the app's Google Mobile Ads as a single instance that persists across scene loads. Awake
 * loads an interstitial, a rewarded video and a bottom banner. The rewarded event only sets
 * Givehim, and Update consumes it on a later frame. After an interstitial or rewarded ad closes, a
 * new ad is loaded so the next show call has one ready.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
public class AdManager : MonoBehaviour
{
    private InterstitialAd interstitialAd;
    private RewardBasedVideoAd rewardBasedVideo;
    private const string InterstitialAdId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    private const string RewardVideoAdId = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";
    public bool InterstitialLoaded, InterstitialClosed;
    AdRequest request, rewardRequest;
    public static AdManager Instance { get; set; } 
    void Awake()
    {
        // Later copies destroy themselves and return before loading anything, so ads are requested
        // only once.
        if (Instance == null)
        {
            Instance = this;
        }
        else
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
        interstitialAd = new InterstitialAd(InterstitialAdId);
        request= new AdRequest.Builder().Build();
        interstitialAd.LoadAd(request);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardRequest = new AdRequest.Builder().Build();
        rewardBasedVideo.LoadAd(rewardRequest, RewardVideoAdId);
        // The reward handler only raises Givehim; Update prints and clears it.
        rewardBasedVideo.OnAdRewarded+=HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed+=HandleRewardBasedVideoClosed;
        Debug.Log("LOAD");
        RequestBanner();
    }


    public bool Givehim;
    void Update()
    {
        if(Givehim)
        {
            print("player is rewarded");
            Givehim = false;
        }
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        Givehim = true;
    }
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        // Reloads with the same request so IsRewardVideoLoaded turns true again once the new ad
        // arrives.
        rewardBasedVideo.LoadAd(rewardRequest, RewardVideoAdId);
    }
    
    public bool IsRewardVideoLoaded()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            return true;

        }
        else
        {
            return false;
        }
    }
    public void ShowRewardVideo()
    {
        if (this.rewardBasedVideo.IsLoaded())
        {
            this.rewardBasedVideo.Show();
        }
        Debug.Log("reward");
    }
    
    public void ShowInterstitial()
    {
        if(this.interstitialAd.IsLoaded())
        {
            InterstitialLoaded = true;
            this.interstitialAd.Show();
            print("Interstitial Loaded and Showed");
            // This fresh request is the one Interstitial_onAdClosed uses to load the next
            // interstitial.
            request = new AdRequest.Builder().Build();
        }
        else
        {
            print("not Loaded yet");
        }
        // Removing before adding keeps one subscription per ad object across repeated calls; the
        // ad created on close gets its handler on the next ShowInterstitial.
        interstitialAd.OnAdClosed -= Interstitial_onAdClosed;
        interstitialAd.OnAdClosed += Interstitial_onAdClosed;
    }


    private void RequestBanner()
    {
        BannerView bannerView = new BannerView("YOUR_BANNER_AD_UNIT_ID", AdSize.SmartBanner, AdPosition.Bottom);

        bannerView.LoadAd(new AdRequest.Builder().Build());
        bannerView.Show();
        Debug.Log("BANNER");
    }
    void Interstitial_onAdClosed(object sender,EventArgs e)
    {
        // InterstitialClosed is set true here and is not reset anywhere in this class.
        interstitialAd = new InterstitialAd(InterstitialAdId);
        interstitialAd.LoadAd(request);
        print("interstitial is closed");
        InterstitialLoaded = false;
        InterstitialClosed = true;
    }
}
