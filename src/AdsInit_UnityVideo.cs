/*
 * Wraps Unity Ads, initialised in Start with MyAdsManager.ID_UnityVideo outside test mode. The
 * "video" placement plays only behind MyAdsManager.IsUnitySkippableCanShow, which it clears before
 * showing and then hands to Unity_CheckAdDelayShowSkippable. The "rewardedVideo" placement has no
 * gate and pays through HandleShowResult.
 */
using UnityEngine;
using UnityEngine.Advertisements;
/// <summary>
/// Unity Ads: the skippable video serves as an interstitial, the rewarded video as a reward video.
/// </summary>
public class AdsInit_UnityVideo : MonoBehaviour
{
    public static AdsInit_UnityVideo myScript;
    void Awake()
    {
        myScript = this;
    }
    void Start()
    {
        Advertisement.Initialize(MyAdsManager.myScript.ID_UnityVideo, false);
    }
    public bool IsNormalVideoReady()
    {
        return Advertisement.IsReady("video");
    }
    public bool ShowNormalVideo()
    {
        if (!MyAdsManager.IsUnitySkippableCanShow || !IsNormalVideoReady())
        {
            return false;
        }
        MyAdsManager.IsUnitySkippableCanShow = false;
        Advertisement.Show("video", new ShowOptions());
        MyAdsManager.myScript.Unity_CheckAdDelayShowSkippable();
        return true;
    }
    public bool IsRewardVideoReady()
    {
        return Advertisement.IsReady("rewardedVideo");
    }
    public bool ShowRewardedVideo()
    {
        if (!IsRewardVideoReady())
        {
            return false;
        }
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
        return true;
    }
    void HandleShowResult(ShowResult _result)
    {
        // Only a Finished result pays; Skipped or Failed give nothing.
        if (_result == ShowResult.Finished)
        {
            MyAdsManager.myScript.RewardVideoSuccess();
        }
    }
}
