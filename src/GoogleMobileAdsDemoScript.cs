/*
 * Drives AdMob, reading ad unit ids from MyAdsManager and sharing its static flags. Start
 * initialises the SDK and hooks the single RewardBasedVideoAd instance, so a reward calls
 * MyAdsManager.RewardVideoSuccess and a close or a failed load clears Is_AdMobVideoRequest. An
 * interstitial goes from request, to the load callback that sets the done and can-show flags, to a
 * show that clears them. The show methods return whether an ad went up.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using MySystem;
/// <summary>
/// AdMob: interstitial, reward video and banner, with MyAdsManager's ids and flags.
/// </summary>
public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public static GoogleMobileAdsDemoScript myScript;
    public BannerView bannerView;
    InterstitialAd interstitial;
    RewardBasedVideoAd rewardBasedVideo;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        MobileAds.Initialize(MyAdsManager.myScript.ID_AdmobAppId);
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoDone;
        rewardBasedVideo.OnAdFailedToLoad += HandleRewardBasedVideoDone;
    }
    public void RequestBanner(AdSize _size, AdPosition _position)
    {
        // Only one banner lives at a time: the old view is destroyed before a new one with the
        // given size and position loads.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(MyAdsManager.myScript.ID_AdMobBanner, _size, _position);
        bannerView.LoadAd(new AdRequest.Builder().Build());
    }
    public void RequestInterstitial()
    {
        // Is_AdMobRequestDone turns true in the load callback and false again at show, so while a
        // loaded ad waits, further requests do nothing.
        if (MyAdsManager.Is_AdMobRequestDone)
        {
            return;
        }
        interstitial = new InterstitialAd(MyAdsManager.myScript.ID_AdmobInterstitial);
        interstitial.OnAdLoaded += (sender, args) =>
        {
            MyAdsManager.Is_AdMobRequestDone = true;
            MyAdsManager.IsAdMobInterstitialCanShow = true;
        };
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }
    public bool IsAdmobInterstitialReady()
    {
        return interstitial != null && interstitial.IsLoaded() && MyAdsManager.IsAdMobInterstitialCanShow;
    }
    public bool ShowInterstitial()
    {
        if (!IsAdmobInterstitialReady())
        {
            return false;
        }
        // Clearing both flags before Show lets the next RequestInterstitial build a fresh ad and
        // keeps this one from passing IsAdmobInterstitialReady again.
        MyAdsManager.Is_AdMobRequestDone = false;
        MyAdsManager.IsAdMobInterstitialCanShow = false;
        interstitial.Show();
        return true;
    }
    public void RequestRewardBasedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), MyAdsManager.myScript.ID_AdMobRewardVideo);
    }
    public bool IsRewardVideoReady()
    {
        return rewardBasedVideo != null && rewardBasedVideo.IsLoaded();
    }
    public bool ShowRewardBasedVideo()
    {
        if (!IsRewardVideoReady())
        {
            return false;
        }
        rewardBasedVideo.Show();
        return true;
    }
    void HandleRewardBasedVideoRewarded(object _sender, Reward _reward)
    {
        MyAdsManager.myScript.RewardVideoSuccess();
    }
    // Closed or failed: the next reward video request may go.
    void HandleRewardBasedVideoDone(object _sender, EventArgs _args)
    {
        MyAdsManager.Is_AdMobVideoRequest = false;
    }
}
