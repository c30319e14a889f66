/*
 * Wraps the ironSource agent: Start initialises it with MyAdsManager's ID_IronSource and routes
 * the rewarded event to MyAdsManager.RewardVideoSuccess. Request_Interstitial loads and sets
 * Is_IronSourceRequestDone. Show_Interestital needs both MyAdsManager's
 * IsIronSourceInterstitialCanShow gate and a loaded ad, clears both flags, shows, then calls
 * IronSource_CheckAdDelayShowInterstitial.
 */
using UnityEngine;
/// <summary>
/// ironSource: interstitial and reward video.
/// </summary>
public class AdsInit_IronSource : MonoBehaviour
{
    public static AdsInit_IronSource myScript;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        IronSource.Agent.init(MyAdsManager.myScript.ID_IronSource);
        IronSourceEvents.onRewardedVideoAdRewardedEvent += (_placement) => MyAdsManager.myScript.RewardVideoSuccess();
    }
    public void Request_Interstitial()
    {
        IronSource.Agent.loadInterstitial();
        MyAdsManager.Is_IronSourceRequestDone = true;
    }
    public bool IsIronInterstitialReady()
    {
        return IronSource.Agent.isInterstitialReady();
    }
    public bool Show_Interestital()
    {
        if (!MyAdsManager.IsIronSourceInterstitialCanShow || !IsIronInterstitialReady())
        {
            return false;
        }
        // With the gate cleared first, later calls return false until the gate is set true again.
        MyAdsManager.IsIronSourceInterstitialCanShow = false;
        MyAdsManager.Is_IronSourceRequestDone = false;
        IronSource.Agent.showInterstitial();
        MyAdsManager.myScript.IronSource_CheckAdDelayShowInterstitial();
        return true;
    }
    public bool IsRewardVideoReady()
    {
        return IronSource.Agent.isRewardedVideoAvailable();
    }
    public bool Show_RewardVideo()
    {
        if (!IsRewardVideoReady())
        {
            return false;
        }
        IronSource.Agent.showRewardedVideo();
        return true;
    }
}
