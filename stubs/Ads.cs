// Stand-ins for the three ad networks' SDKs (AdMob: GoogleMobileAds.Api, Unity Ads:
// UnityEngine.Advertisements, ironSource): only the calls that the kit's ad scripts make. A load
// fills at once; a show prints the ad and raises its closing events, and a reward video's reward.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            Engine.Show("[AdMob] started: " + appId);
        }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class AdFailedToLoadEventArgs : EventArgs
    {
        public string Message;
    }

    public class Reward : EventArgs
    {
        public string Type;
        public double Amount;
    }

    public enum AdPosition
    {
        Top, Bottom
    }

    public class AdSize
    {
        public static AdSize Banner = new AdSize(320, 50);
        public static AdSize MediumRectangle = new AdSize(300, 250);
        public static AdSize IABBanner = new AdSize(468, 60);
        public static AdSize Leaderboard = new AdSize(728, 90);
        public static AdSize SmartBanner = new AdSize(-1, -2);
        int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width < 0 ? "smart" : width + "x" + height;
        }
    }

    public class InterstitialAd
    {
        string adUnitId;
        bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded, OnAdClosed;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // Loading fills at once and raises OnAdLoaded before LoadAd returns, unlike the AdMob
            // SDK, which loads over the network and raises it later.
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            loaded = false;
            Engine.Show("[AdMob] interstitial shown: " + adUnitId);
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Fails to load when the phone is offline.</summary>
    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance = new RewardBasedVideoAd();
        string adUnitId;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            this.adUnitId = Application.internetReachability == NetworkReachability.NotReachable ? null : adUnitId;
            if (this.adUnitId == null)
            {
                OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network" });
            }
        }

        public bool IsLoaded()
        {
            return adUnitId != null;
        }

        public void Show()
        {
            Engine.Show("[AdMob] reward video shown: " + adUnitId);
            adUnitId = null;
            // The reward and the close fire at once inside Show, unlike AdMob, where they follow
            // the user watching and then closing the video.
            OnAdRewarded?.Invoke(this, new Reward { Type = "coins", Amount = 1 });
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class BannerView
    {
        string adUnitId, size;
        AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.size = size.ToString();
            this.position = position;
        }

        public void LoadAd(AdRequest request)
        {
            Engine.Show("[AdMob] banner " + size + " at " + position + " shown: " + adUnitId);
        }

        public void Destroy()
        {
            Engine.Show("[AdMob] banner destroyed");
        }
    }
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    /// <summary>Each placement is ready once started, and again after each show.</summary>
    public static class Advertisement
    {
        static string started;

        public static void Initialize(string gameId, bool testMode)
        {
            started = gameId;
            Engine.Show("[Unity Ads] started: " + gameId);
        }

        public static bool IsReady(string placementId)
        {
            // The placement id is ignored: every placement counts as ready once Initialize got a
            // game id, unlike Unity Ads, which reports each placement's own fill.
            return started != null;
        }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Engine.Show("[Unity Ads] " + placementId + " shown");
            // Every show reports Finished here, unlike Unity Ads, which can also report Skipped or
            // Failed.
            showOptions.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}

public class IronSourcePlacement
{
}

public static class IronSourceEvents
{
    public static event Action<IronSourcePlacement> onRewardedVideoAdRewardedEvent;

    internal static void Rewarded()
    {
        onRewardedVideoAdRewardedEvent?.Invoke(new IronSourcePlacement());
    }
}

/// <summary>The reward video loads itself once started; an interstitial on loadInterstitial.</summary>
public class IronSource
{
    public static IronSource Agent = new IronSource();
    string appKey;
    bool interstitialReady;

    public void init(string appKey)
    {
        this.appKey = appKey;
        Engine.Show("[ironSource] started: " + appKey);
    }

    public void loadInterstitial()
    {
        interstitialReady = appKey != null;
    }

    public bool isInterstitialReady()
    {
        return interstitialReady;
    }

    public void showInterstitial()
    {
        interstitialReady = false;
        Engine.Show("[ironSource] interstitial shown");
    }

    public bool isRewardedVideoAvailable()
    {
        return appKey != null;
    }

    public void showRewardedVideo()
    {
        Engine.Show("[ironSource] reward video shown");
        IronSourceEvents.Rewarded();
    }
}
