/*
 * xUnit tests that drive the ad manager through the Kit helpers and check the lines the engine
 * stub prints together with the ad manager's static fields. They cover the interstitial and
 * reward-video rotations, the time delay between interstitials, the fallback to reward offers or
 * rate and share prompts when no interstitial can show, the reward each video type pays, request
 * gating while offline and the banner's refresh period. Assertions read the accumulated output
 * from Printed(), and a bare Printed() call with its result dropped comes before each step whose
 * output is checked.
 */
using UnityEngine;
using Xunit;

public class AdsTests : Kit
{
    [Fact]
    public void TheMenuShowsTheRotationsNetworkAndInGameAsksForTheNextOne()
    {
        ToMenu();
        Assert.Contains("[ironSource] interstitial shown", Printed());
        Press("MyAdsManager.Call_Interistial InGame", "wait 15");
        // Fifteen seconds after the in-game call the interstitial rotation index stands at one,
        // and AdMob's interstitial is requested and ready.
        Assert.Equal(1, MyAdsManager.InterstitialCount);
        Assert.True(MyAdsManager.Is_AdMobRequestDone);
        Assert.True(GoogleMobileAdsDemoScript.myScript.IsAdmobInterstitialReady());
    }

    [Fact]
    public void WithinTheDelayLevelCompleteShowsNoAdButThePromptsAndAfterItAnAd()
    {
        ToMenu();
        Printed();
        Press("MyAdsManager.Call_Interistial LC 0 4", "wait 2");
        string printed = Printed();
        Assert.Contains("ADS : INTERESTITAL TIME DELAY IS NOT YET DONE", printed);
        Assert.Contains("[shown] PopUpShare", printed);
        // Once the PopUpShare line is removed, no other line may contain " shown", so no ad
        // network showed anything inside the delay.
        Assert.DoesNotContain(" shown", printed.Replace("[shown] PopUpShare", ""));
        // After 31 more seconds the same level-complete call gets past the delay and Unity Ads
        // shows its video.
        Press("wait 31", "MyAdsManager.Call_Interistial LC 0 4", "wait 2");
        Assert.Contains("[Unity Ads] video shown", Printed());
    }

    [Fact]
    public void WithNoInterstitialLevelCompleteOffersTheDoubleRewardOrElseThePrompts()
    {
        ToMenu();
        // With the Unity skippable video switched off, level complete falls back to the
        // double-reward offer.
        MyAdsManager.IsUnitySkippableCanShow = false;
        Press("wait 31", "MyAdsManager.Call_Interistial LC 0 3", "wait 2");
        Assert.Contains("[shown] PopUp2XLCReward", Printed());
        Assert.Equal(MyAdsManager.RewardVideoTypes.DoubleReward, Ads.RewardVideoType);
        // Offline, no interstitial can be requested, so the same call ends in case 2 and leaves
        // the rate prompt visible.
        Press("Application.internetReachability NotReachable", "wait 31", "MyAdsManager.Call_Interistial LC 0 3", "wait 2");
        Assert.Contains("ALL INTERESTITALS ARE NOT AVAILABLE : CASE 2", Printed());
        Assert.True(RateSharePopUpHandler.myScript.PopUpRate.activeSelf);
    }

    [Theory]
    [InlineData("wait 0.05")]
    [InlineData("wait 0.1")]
    public void AMenuReachedWhileTheConfigComesInRunsWithoutErrors(string beforeMenu)
    {
        Press(beforeMenu, "MyAdsManager.LoadMenu", "wait 2", "MyAdsManager.ShowRewardVideo");
        string printed = Printed();
        Assert.DoesNotContain("[exception]", printed);
        Assert.Contains("[text] Coins: 200", printed);
    }

    [Fact]
    public void BothRotationIndexesWrapAroundTheirOrders()
    {
        Press("wait 3");
        Assert.Equal(0, MyAdsManager.InterstitialCount);
        // Three increments bring the interstitial index back to zero.
        Ads.InterestitalCountIncreament();
        Ads.InterestitalCountIncreament();
        Ads.InterestitalCountIncreament();
        Assert.Equal(0, MyAdsManager.InterstitialCount);
        Config.AdRotaionOrder_RewardVideo = new[] { 1, 2 };
        Ads.RewardVideoCountIncreament();
        Ads.RewardVideoCountIncreament();
        Ads.RewardVideoCountIncreament();
        Assert.Equal(0, MyAdsManager.RewardVideoCount);
    }

    [Fact]
    public void EachRotationCaseTriesItsOwnNetworkFirst()
    {
        Press("wait 3");
        string[] interstitials = { "[AdMob] interstitial", "[Unity Ads] video", "[ironSource] interstitial" };
        string[] videos = { "[AdMob] reward video", "[Unity Ads] rewardedVideo", "[ironSource] reward video" };
        // Each pass re-requests all three networks and marks Unity and ironSource ready, so the
        // first printed line shows which network that rotation case tries first.
        for (int order = 0; order < 3; order++)
        {
            MyAdsManager.Is_AdMobRequestDone = MyAdsManager.Is_AdMobVideoRequest = false;
            GoogleMobileAdsDemoScript.myScript.RequestInterstitial();
            GoogleMobileAdsDemoScript.myScript.RequestRewardBasedVideo();
            AdsInit_IronSource.myScript.Request_Interstitial();
            MyAdsManager.IsUnitySkippableCanShow = MyAdsManager.IsIronSourceInterstitialCanShow = true;
            Printed();
            Ads.Interstital_ShowCalls(order);
            Assert.StartsWith(interstitials[order], Printed());
            // A one-entry reward order with the index at zero makes ShowRewardVideo start from
            // that order's network.
            Config.AdRotaionOrder_RewardVideo = new[] { order };
            MyAdsManager.RewardVideoCount = 0;
            Ads.ShowRewardVideo();
            Assert.StartsWith(videos[order], Printed());
        }
    }

    [Fact]
    public void EachRewardTypePaysItsOwnReward()
    {
        ToMenu();
        (MyAdsManager.RewardVideoTypes type, string paid)[] rewards =
        {
            (MyAdsManager.RewardVideoTypes.FreeCoins, "[text] Coins: 50"),
            (MyAdsManager.RewardVideoTypes.DoubleReward, "[text] Coins: 150"),
            (MyAdsManager.RewardVideoTypes.Welcome2x, "[text] Coins: 350"),
            (MyAdsManager.RewardVideoTypes.DailyBonusDouble, "[text] Coins: 500"),
            (MyAdsManager.RewardVideoTypes.Upgrade, "[text] Hints: 1"),
            (MyAdsManager.RewardVideoTypes.GameResume, "[Answers] RewardVideo_Revive"),
        };
        foreach (var reward in rewards)
        {
            Printed();
            Press("MyAdsManager.RewardVideoType " + reward.type, "MyAdsManager.ShowRewardVideo");
            Assert.Contains(reward.paid, Printed());
        }
        // Only the Upgrade row adds a hint, so exactly one hint is stored in PlayerPrefs at the
        // end.
        Assert.Equal(1, PlayerPrefs.GetInt("NumberOfHints"));
    }

    [Fact]
    public void WithRotationOffAndNoVideoLoadedTheToastSaysSo()
    {
        // With no menu reached and no time run, no video is loaded, and the toast's text goes to
        // Java as a new String.
        Ads.ShowRewardVideo();
        string printed = Printed();
        Assert.Contains("ALL VIDEOS ARE NOT AVAILABLE : CASE 000", printed);
        Assert.Contains("[java] new java.lang.String(Video Ads are Not Available, Please Try After Some Time)", printed);
    }

    [Fact]
    public void RequestsGoOneAtATimeAndNoneOffline()
    {
        ToMenu();
        // The second interstitial request, one second after the first, is refused as already
        // requested.
        Press("wait 31", "MyAdsManager.Request_Interstitial", "wait 1", "MyAdsManager.Request_Interstitial");
        Assert.Contains("Already Requested : True", Printed());
        Press("MyAdsManager.AdMob_RequestRewardVideo");
        Assert.Contains("ADMOB : Reward Video Already Requested", Printed());
        Press("MyAdsManager.RewardVideoType FreeCoins", "MyAdsManager.ShowRewardVideo");
        Assert.Contains("[AdMob] reward video shown", Printed());
        // Showing the AdMob reward video clears its request flag.
        Assert.False(MyAdsManager.Is_AdMobVideoRequest);
        Press("Application.internetReachability NotReachable", "MyAdsManager.AdMob_RequestRewardVideo", "MyAdsManager.Call_Interistial InGame", "wait 1");
        // Offline, neither the video request nor the in-game interstitial call prints a request
        // line, and the flag stays false.
        Assert.DoesNotContain("Requseted", Printed());
        Assert.False(MyAdsManager.Is_AdMobVideoRequest);
    }

    [Fact]
    public void TheBannerComesOncePerRefreshPeriodAndGoesOnFalse()
    {
        Press("wait 3", "MyAdsManager.ShowBannerAd true", "MyAdsManager.ShowBannerAd true");
        // The second call inside the refresh period prints the not-yet-done line instead of a
        // second banner.
        Assert.Contains("[AdMob] banner 1080x50 at Bottom shown: ca-app-pub-0000000000000000/3333333333\nRequesting Banner\nRequesting Banner : BUT REFRESH TIME NOT YET DONE", Printed());
        // Within 21 seconds the refresh period has passed, so the banner is destroyed and shown
        // again.
        Press("wait 21");
        Assert.Contains("[AdMob] banner destroyed\n[AdMob] banner 1080x50 at Bottom shown", Printed());
        Press("MyAdsManager.ShowBannerAd false");
        Assert.Contains("[AdMob] banner destroyed\nDestroying Banner", Printed());
        // After ShowBannerAd false, a further 21 seconds bring no new banner until ShowBannerAd
        // true is called again.
        Press("wait 21");
        Assert.DoesNotContain("banner 1080x50", Printed());
        Press("MyAdsManager.ShowBannerAd true");
        Assert.Contains("[AdMob] banner 1080x50 at Bottom shown", Printed());
    }
}
