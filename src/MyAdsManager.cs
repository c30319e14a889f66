/*
 * Runs the game's ads, rewards, in-app purchases, social links, prompts and analytics from one
 * MonoBehaviour that is kept across scene loads and reached through the lazily found myScript.
 * Screens report their state to Call_Interistial. It checks the remote settings in MyAdsReadXML,
 * then schedules ShowInterstitial, requests the next interstitial or reward video, and runs side
 * checks such as achievements and level tracking. Requests and shows go to the
 * GoogleMobileAdsDemoScript, AdsInit_UnityVideo and AdsInit_IronSource wrappers, either in a
 * rotation order read from MyAdsReadXML or in a fixed fallback chain. Static flags and the last
 * show time rate-limit them. Rewards, purchases, promo codes and rate or share prompts end in
 * coin, hint or unlock updates through UIController and PlayerData, and one-time choices are kept
 * in PlayerPrefs.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using System;
using GooglePlayGames;
using Fabric;
using Fabric.Answers;
using UnityEngine.Purchasing;
using MySystem;
using UnityEngine.SceneManagement;
public class MyAdsManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for myScript. It is public and static, so other code can assign it, but the
    /// getter only fills it while it compares equal to null.
    /// </summary>
    public static MyAdsManager _myScript;
    public static MyAdsManager myScript
    {
        get
        {
            // Searches the loaded scenes for the first MyAdsManager only while the cache is null.
            // Unity's overloaded null check also treats a destroyed instance as null, so after
            // destruction the next access searches again.
            if (_myScript == null)
            {
                _myScript = FindObjectOfType<MyAdsManager>();
            }
            return _myScript;
        }
    }
    public enum PlayStoreProfiles
    {
        LorroMex, TorleRo, TalroLio, BELNEZATelleRa, BELNEZAPuzzleGames
    }
    public PlayStoreProfiles PlayStoreProfile;

    public enum GameCategories
    { Other, Simulation, Action, Match3, Racing, Word, Educational, TapGame, Casual }
    public GameCategories GameCategorie = GameCategories.Other;
    public enum GameOrientations
    {
        Landscape, Portrait
    }
    public GameOrientations GameOrientation = GameOrientations.Landscape;
    public string MainXMLName;
    public string MainXMLLink;
    public string GameXMLName;
    public string GameXMLLink;
    [HideInInspector]
    public bool Is_AdMobBannerAutoRefresh = true;
    public string MenuSceneName;
    /// <summary>
    /// Static, so the ads-off state is shared by every caller and lasts across scene loads. Start
    /// restores it from PlayerPrefs, and purchase index 0 sets it.
    /// </summary>
    public static bool AdsFreeGame = false;
    public static bool UnlckdAllUpgrades = false;
    public static bool UnlckdAllLevels = false;

    /// <summary>
    /// Set once an interstitial request has been issued and cleared by each interstitial show
    /// attempt, so at most one request waits between two shows.
    /// </summary>
    public static bool IsInterstitialRequestDone = false;
    /// <summary>
    /// Set true by each interstitial show attempt; nothing in this class sets it back to false.
    /// </summary>
    public static bool IsInterstitialAdShown = false;
    /// <summary>
    /// Only read here, in the log lines written when every interstitial network fails to show.
    /// </summary>
    public static bool Is_AdMobRequestDone = false;
    public static bool Is_IronSourceRequestDone = false;

    /// <summary>
    /// This class only changes IsIronSourceInterstitialCanShow and IsUnitySkippableCanShow, and
    /// only back to true, after AdDelay_Interstitial through their MakeTrue_ callbacks.
    /// </summary>
    public static bool IsAdMobInterstitialCanShow = true;
    public static bool IsIronSourceInterestitialCanRequest = true;
    public static bool IsIronSourceInterstitialCanShow = true;
    public static bool IsUnitySkippableCanShow = true;

    /// <summary>
    /// -1 means no rotation step has happened yet. The first increment moves it to 0, and the show
    /// methods clamp -1 to 0 when they read the order.
    /// </summary>
    public static int InterstitialCount = -1;
    public static int RewardVideoCount = -1;

    public string ID_AdmobAppId;
    public string ID_AdmobInterstitial;
    public string ID_AdMobRewardVideo;
    public string ID_AdMobBanner;

    public enum BannerAdSizes
    {
        BANNER, MEDIUM_RECTANGLE, FULL_BANNER, LEADERBOARD, SMART_BANNER_90, SMART_BANNER_50, SMART_BANNER_32
    }
    public BannerAdSizes BannerAdSize;
    public AdPosition BannerAdPosition;
    public AdSize BannerSize;
    AdSize BannerAdSizeSel;
    public string ID_UnityVideo;

    public string ID_IronSource;
    [HideInInspector]
    public string ID_OneSignal;
    [Tooltip("It is a Time Delay Between Ad to Ad in Seconds, Minimum Delay will be 30 Sec")]
    public float AdDelay_Interstitial;
    /// <summary>
    /// Seconds passed to Invoke for CheckBannerRefreshRate. It is an int, so only whole seconds can
    /// be set.
    /// </summary>
    public int AdBannerRefreshRate;
    [HideInInspector]
    public float InterstialShownAtTime;

    public enum RewardVideoTypes
    {
        None, FreeCoins, Upgrade, GameResume, DoubleReward, DailyBonusDouble, Welcome2x
    }
    [HideInInspector]
    public RewardVideoTypes RewardVideoType = RewardVideoTypes.None;
    public string IAPPublicKey;
    [Serializable]
    public class IAPProductID
    {
        public string MyProductId;
        public bool Is_Consumable;
    }
    /// <summary>
    /// The position of an entry, not its id, picks the reward branch in IAPSuccess, so reordering
    /// this array changes what each product grants.
    /// </summary>
    public IAPProductID[] MyIAPProductIds;

    /// <summary>
    /// Indexed by UnlockAch; ids at or past the array length are ignored.
    /// </summary>
    public string[] IDs_Achievements;
    public string ID_Leaderboard;
    /// <summary>
    /// Word placed after the amount in the toasts of the toast overload of Set_Coins and of
    /// Set_Gold.
    /// </summary>
    public string RewardType;
    public int SocialReward;
    public int WatchVideoReward;

    public string URL_FBLink;
    public string URL_InstaLink;
    public string URL_TwitLink;
    public string URL_YouTube;
    /// <summary>
    /// Set by the first AdMob reward request and checked by both reward request paths. Once it is
    /// true, no network in the rotation is asked again until the flag is set back to false.
    /// </summary>
    public static bool Is_AdMobVideoRequest = false;
    /// <summary>
    /// Level number last passed for LC or PauseIn. The rate and share checks that follow an
    /// interstitial use it.
    /// </summary>
    public static int CurrentLevel;

    [HideInInspector]
    public GameStates GameStateTrack = GameStates.None;
    /// <summary>
    /// Number of promo entries compared so far in the current CheckFor_PromoCode call; reset at the
    /// start of each call.
    /// </summary>
    int _checkedCodeCount = 0;
    public enum GameStates
    {
        None, Menu, InGame, Upgrade, LevelSelection, LC, LF, PauseIn, PauseOut
    }
    [HideInInspector]
    public TrackingEvents TrackngEvent = TrackingEvents.Installed;
    public enum TrackingEvents
    {
        Installed, ReachedLevel, Click_MenuAd, Click_MiniMoreGames, Click_MoreGames, Click_Share, Click_Rate, RewardVideo_Double,
        RewardVideo_Upgrade, RewardVideo_Revive, RewardVideo_Coins, PromoCodeUsed, IAP
    }
    private void Awake()
    {
      
        PlayerPrefs.SetString("islog", "true");
        // Setting the last show one full delay in the past makes Time.time >=
        // InterstialShownAtTime + AdDelay_Interstitial true from time zero. As a result, the first
        // request and the first show need no wait.
        InterstialShownAtTime = -AdDelay_Interstitial;//allow interestital at first
        Screen.sleepTimeout = SleepTimeout.NeverSleep;//To Never Sleep Function
        // The banner size is resolved once, here. The two fixed-height sizes read Screen.width
        // now, so a later rotation or resize does not change them.
        Check_BannerSize(BannerAdSize);
        // Keeps this object across scene loads, so the Invoke timers and coroutines running on it
        // survive scene changes.
        DontDestroyOnLoad(this.gameObject);
    }
    void Check_BannerSize(BannerAdSizes _size)
    {
        // Maps the inspector choice to a GoogleMobileAds AdSize. SMART_BANNER_50 and
        // SMART_BANNER_32 build a custom size of full screen width by 50 or 32. Any unlisted value
        // leaves BannerAdSizeSel unchanged.
        switch (_size)
        {
            case BannerAdSizes.BANNER:
                BannerAdSizeSel = AdSize.Banner;
                break;
            case BannerAdSizes.MEDIUM_RECTANGLE:
                BannerAdSizeSel = AdSize.MediumRectangle;
                break;
            case BannerAdSizes.FULL_BANNER:
                BannerAdSizeSel = AdSize.IABBanner;
                break;
            case BannerAdSizes.LEADERBOARD:
                BannerAdSizeSel = AdSize.Leaderboard;
                break;
            case BannerAdSizes.SMART_BANNER_90:
                BannerAdSizeSel = AdSize.SmartBanner;
                break;
            case BannerAdSizes.SMART_BANNER_50:
                BannerAdSizeSel = new AdSize(Screen.width, 50);
                break;
            case BannerAdSizes.SMART_BANNER_32:
                BannerAdSizeSel = new AdSize(Screen.width, 32);
                break;
        }
    }
    void Start()
    {
        // Matches the exact string that IAPSuccess stores for the no-ads product. Any other stored
        // value, or no value, leaves AdsFreeGame as it is.
        if (PlayerPrefs.GetString(MyAdsGamePrefs.IsNoAds) == "True")
        {
            AdsFreeGame = true;
        }
    }

    public void LoadMenu()
    {
        // Loads the scene by its inspector name; LoadScene only finds scenes that are included in
        // the build settings.
        SceneManager.LoadScene(MenuSceneName);
    }
    #region ADS RELATED CALLS
    public void Request_Interstitial()
    {
        if (MyAdsReadXML.Is_TurnOffAllAds)
        {
            return;
        }
        // Only one request can be pending. ShowInterstitial clears this flag, so every call
        // between two shows returns here.
        if (IsInterstitialRequestDone == true)
        {
            MyDebug.Log("Already Requested : " + IsInterstitialRequestDone);
            return;
        }
        // Drops any earlier scheduled request, so repeated calls made while waiting leave a single
        // pending Invoke.
        CancelInvoke("Request_InterstitialWithDelay");
        // Inside the cooldown the request is scheduled halfway through the time left. Example:
        // delay 40, last show at 100, now 120. 20 s remain, so the request runs at 130, ten
        // seconds before a show is allowed.
        if (Time.time < InterstialShownAtTime + AdDelay_Interstitial)
        {
            Invoke("Request_InterstitialWithDelay", ((InterstialShownAtTime + AdDelay_Interstitial) - Time.time) * .5f);
        }
        else
        {
            Request_InterstitialWithDelay();
        }
    }
    public void Request_InterstitialWithDelay()
    {
        if (MyAdsReadXML.Is_TurnOffAllAds)
        {
            return;
        }
        // With rotation on, each request first moves one step through the order and then asks the
        // network at that step. Without rotation, order 0 is used.
        if (MyAdsReadXML.myScript.Is_AdRotationInterstital)
        {
            InterestitalCountIncreament();
            Check_InterstitalRequest(MyAdsReadXML.myScript.AdRotaionOrder_Interstitial[InterstitialCount]);
        }
        else
        {
            Check_InterstitalRequest(0);
        }
    }
    public void Check_InterstitalRequest(int _order)
    {
        // Returns before the done flag is set, so when off Android or offline the next
        // Request_Interstitial can try again.
        if (!MyAdsUtils.Is_NetworkAvail() || Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // Order 0 starts AdMob and order 2 starts IronSource, each deferred through Invoke with no
        // delay; order 1 only logs. Every value, including unknown ones, still marks the request
        // as done below.
        switch (_order)
        {
            case 0:
                Invoke("AdMobRequestWithDelay", 0);
                break;
            case 1:
                MyDebug.Log("UNITY SKIPPABLE AD : Requseted");
                break;
            case 2:
                Invoke("IronSource_RequestInterstitial", 0);
                break;
        }
        IsInterstitialRequestDone = true;
    }
    public void InterestitalCountIncreament()
    {
        // Wraps the index to 0 after the last entry. With three entries the count runs -1, 0, 1,
        // 2, 0, 1 and so on.
        if (InterstitialCount < MyAdsReadXML.myScript.AdRotaionOrder_Interstitial.Length - 1)
        {
            InterstitialCount++;
        }
        else
        {
            InterstitialCount = 0;
        }
        MyDebug.Log("Intesrtitial Count : " + InterstitialCount);
    }
    /// <summary>
    /// These readiness probes only write to the log. Unlike IsInterstitialReady, they return
    /// nothing to the caller.
    /// </summary>
    void Check_UnityInterestitalIsReady()
    {
        if (!AdsInit_UnityVideo.myScript.IsNormalVideoReady())
        {
            MyDebug.Log("UNITY INTERTESTIALL IS NOT READY");
        }
        else
        {
            MyDebug.Log("UNITY INTERTESTIALL IS READY SHOW");
        }
    }
    void Check_AdMobInterestitalIsReady()
    {
        if (!GoogleMobileAdsDemoScript.myScript.IsAdmobInterstitialReady())
        {
            MyDebug.Log("ADMOB INTERTESTIALL IS NOT READY");
        }
        else
        {
            MyDebug.Log("ADMOB INTERTESTIALL IS READY SHOW");
        }
    }
    void Check_IronInterestitalIsReady()
    {
        if (!AdsInit_IronSource.myScript.IsIronInterstitialReady())
        {
            MyDebug.Log("IRON INTERTESTIALL IS NOT READY");
        }
        else
        {
            MyDebug.Log("IRON INTERTESTIALL IS READY SHOW");
        }
    }
    public void Check_RewardVideoRequest(int _order)
    {
        if (!MyAdsUtils.Is_NetworkAvail() || Application.platform != RuntimePlatform.Android)
        {
            return;
        }
        // Checked before the switch, so a pending AdMob reward request also blocks the Unity and
        // IronSource entries of the rotation.
        if (Is_AdMobVideoRequest == true)
        {
            MyDebug.Log("ADS : REWARD VIDEO ALREADY REQUESTED : RETURN");
            return;
        }
        // Only order 0 issues a real request. Orders 1 and 2 only log and leave
        // Is_AdMobVideoRequest false.
        switch (_order)
        {
            case 0:
                AdMob_RequestRewardVideo();
                break;
            case 1:
                MyDebug.Log("UNITY REWARD VIDEO : Requseted");
                break;
            case 2:
                MyDebug.Log("IRON SOURCE : Requseted");
                break;
        }
    }
    public void AdMobRequestWithDelay()
    {
        // Runs through Invoke, so the network, ads-free and remote off states are checked at the
        // moment it executes.
        if (!MyAdsUtils.Is_NetworkAvail() || AdsFreeGame || MyAdsReadXML.Is_TurnOffAllAds)
        {
            return;
        }
        MyDebug.Log("AdMob : Requseted");
        GoogleMobileAdsDemoScript.myScript.RequestInterstitial();
    }
    #region ADMOB REWARD CALLS

    public void AdMob_RequestRewardVideo()
    {
        if (!MyAdsUtils.Is_NetworkAvail())
        {
            return;
        }
        // The flag is set after the request is issued. Every later call, whether or not the ad is
        // ready, returns here until the flag is cleared.
        if(Is_AdMobVideoRequest == true)
        {
            MyDebug.Log("ADMOB : Reward Video Already Requested : Is Video Ad Ready To Show : " + GoogleMobileAdsDemoScript.myScript.IsRewardVideoReady());
            return;
        }
        MyDebug.Log("ADMOB : Reward Video Requseted");
        GoogleMobileAdsDemoScript.myScript.RequestRewardBasedVideo();
        Is_AdMobVideoRequest = true;
    }
    #endregion
    #region IRONSOURCE CALLS
    //-------IRON SOURCE ---------------------------------------------------------------------
    public void IronSource_RequestInterstitial()
    {
        // This class only reads Is_IronSourceRequestDone, never sets it, so repeated calls reach
        // the wrapper until the flag is set to true.
        if (AdsFreeGame || Is_IronSourceRequestDone || !MyAdsUtils.Is_NetworkAvail())
        {
            return;
        }
        MyDebug.Log("IRON SOURCE : Requseted");
        AdsInit_IronSource.myScript.Request_Interstitial();
    }
    public void IronSource_CheckAdDelayShowInterstitial()
    {
        // Each call schedules another Invoke without cancelling earlier ones. The flag turns true
        // AdDelay_Interstitial seconds after every call.
        Invoke("MakeTrue_ShowInterstitialIronSource", AdDelay_Interstitial);
        MyDebug.Log("IRON SOURCE : Called AdCanShow True with Ad Delay : " + AdDelay_Interstitial);
    }
    public void MakeTrue_ShowInterstitialIronSource()
    {
        IsIronSourceInterstitialCanShow = true;
    }
    #endregion
    #region UNITY CALLS

    public void Unity_CheckAdDelayShowSkippable()
    {
        // Like the IronSource version, schedules MakeTrue_ShowSkippableAd one interstitial delay
        // later without cancelling earlier calls.
        Invoke("MakeTrue_ShowSkippableAd", AdDelay_Interstitial);
        MyDebug.Log("UNITY SKIPPABLE : Called AdCanShow True with Ad Delay");
    }
    public void MakeTrue_ShowSkippableAd()
    {
        IsUnitySkippableCanShow = true;
    }
    #endregion
    #endregion
    public void Call_Interistial(GameStates _currentstate = GameStates.None, float _delay = 0, int _levelNo = 0)
    {
        // Stored before the switch. ShowInterstitial runs later through Invoke, so it reads the
        // state of the latest call, which need not be this one.
        GameStateTrack = _currentstate;
        // Page numbers in AdCanShowPages map 1 to Menu, 2 to Upgrade, 3 to LevelSelection, 4 to
        // LC, 5 to LF, 6 to PauseIn and 7 to PauseOut. InGame only requests an interstitial, and
        // None does nothing beyond being recorded.
        switch (_currentstate)
        {
            case GameStates.Menu:
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 1))
                {
                    Invoke("ShowInterstitial", _delay);
                    MyDebug.Log("Ad @ MENU");
                }
                // Menu also checks for an update, refreshes the menu ad and requests a reward
                // video, whether or not an interstitial was scheduled.
                UpdateGameHandler.myScript.Check_Version();
                MenuAdHandler.myScript.Set_MenuAd();
                Request_RewardVideo();
                break;
            case GameStates.Upgrade:
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 2))
                {
                    Invoke("ShowInterstitial", _delay);
                }
                PopUpHandler.myScript.Check_Discount();
                Request_RewardVideo();
                break;
            case GameStates.LevelSelection:
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 3))
                {
                    Invoke("ShowInterstitial", _delay);
                }

                Request_RewardVideo();
                break;
            case GameStates.InGame:
                Request_Interstitial();
                break;
            case GameStates.LC:
                // Saved before the show is scheduled, so the rate and share fallbacks inside
                // ShowInterstitial see this level.
                CurrentLevel = _levelNo;
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 4))
                {
                    // LC and LF add their remote extra delay to the caller's delay. Example: a
                    // _delay of 1 and an AdDelay_LC of 2 show the interstitial three seconds
                    // later.
                    Invoke("ShowInterstitial", _delay + MyAdsReadXML.AdDelay_LC);
                }
                // Level 0, the default, is not reported.
                if (CurrentLevel != 0)
                {
                    FabricEvents(TrackingEvents.ReachedLevel, CurrentLevel);
                }
                Check_AchUnlock();
                Request_RewardVideo();
                break;
            case GameStates.LF:
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 5))
                {
                    Invoke("ShowInterstitial", _delay + MyAdsReadXML.AdDelay_LF);
                }
                Request_RewardVideo();
                break;
            case GameStates.PauseIn:
                CurrentLevel = _levelNo;
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 6))
                {
                    // The pause pages ignore _delay and schedule the show with zero delay.
                    Invoke("ShowInterstitial", 0);
                }
                break;
            case GameStates.PauseOut:
                if (Utility.IsContainInArray(MyAdsReadXML.myScript.AdCanShowPages, 7))
                {
                    Invoke("ShowInterstitial", 0);
                }
                break;
        }
    }
    public void ShowInterstitial()
    {
        if (AdsFreeGame || MyAdsReadXML.Is_TurnOffAllAds)
        {
            return;
        }
        // Example: delay 30 and last show at 50. A call at 70 only runs the rate and share checks;
        // a call at 80 or later tries to show.
        if (Time.time >= InterstialShownAtTime + AdDelay_Interstitial)
        {
            // In the Windows editor nothing is shown and the last show time is not moved, so the
            // cooldown never restarts there.
            if (Application.platform != RuntimePlatform.WindowsEditor)
            {
                if (MyAdsReadXML.myScript.Is_AdRotationInterstital)
                {
                    // Reads the current index without moving it, so the show starts with the
                    // network the last request rotated to; before any request, the first entry.
                    Interstital_ShowCalls(MyAdsReadXML.myScript.AdRotaionOrder_Interstitial[Math.Max(InterstitialCount, 0)]);
                }
                else
                {
                    // && stops at the first show call that returns true, so AdMob is tried first,
                    // then Unity, then IronSource. The block runs only when all three return
                    // false.
                    if (!GoogleMobileAdsDemoScript.myScript.ShowInterstitial()
                        && !AdsInit_UnityVideo.myScript.ShowNormalVideo()
                        && !AdsInit_IronSource.myScript.Show_Interestital())
                    {
                        MyDebug.Log("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 000  : " + GameStateTrack);
                        // Only a level-complete fallback offers the double-reward popup when a
                        // reward video is ready; otherwise it asks for rate and share at
                        // CurrentLevel.
                        if (GameStateTrack == GameStates.LC)
                        {
                            if (IsVideoAdsReady())
                            {
                                PopUpHandler.myScript.PopUp2XLCReward_In();
                            }
                            else
                            {
                                CheckFor_Rate(CurrentLevel);
                                CheckFor_Share(CurrentLevel);
                            }
                        }
                    }
                }
                // Stamped after every attempt, whether or not an ad was shown. A failed attempt
                // therefore still starts the cooldown and frees the next request.
                InterstialShownAtTime = Time.time;
                IsInterstitialRequestDone = false;
                IsInterstitialAdShown = true;
            }

        }
        else
        {
            MyDebug.Log("ADS : INTERESTITAL TIME DELAY IS NOT YET DONE");
            CheckFor_Rate(CurrentLevel);
            CheckFor_Share(CurrentLevel);
        }
    }
    public void Interstital_ShowCalls(int _order)
    {
        // The order picks only the first network, and the rest follow in a fixed order: 0 gives
        // AdMob, Unity, IronSource; 1 gives Unity, AdMob, IronSource; 2 gives IronSource, AdMob,
        // Unity. Any other value shows nothing, but the caller still stamps the time.
        switch (_order)
        {
            case 0:
                if (!GoogleMobileAdsDemoScript.myScript.ShowInterstitial() && !AdsInit_UnityVideo.myScript.ShowNormalVideo() && !AdsInit_IronSource.myScript.Show_Interestital())
                {
                    MyDebug.Log("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 0 ");
                    MyDebug.Log(" ADMOB REQUEST STATE : " + Is_AdMobRequestDone);
                    MyDebug.Log(" IRON REQUEST STATE : " + Is_IronSourceRequestDone);
                    // The same level-complete fallback as the non-rotation path in
                    // ShowInterstitial.
                    if (GameStateTrack == GameStates.LC)
                    {
                        if (IsVideoAdsReady())
                        {
                            PopUpHandler.myScript.PopUp2XLCReward_In();
                        }
                        else
                        {
                            CheckFor_Rate(CurrentLevel);
                            CheckFor_Share(CurrentLevel);
                        }
                    }
                }
                break;
            case 1:
                if (!AdsInit_UnityVideo.myScript.ShowNormalVideo() && !GoogleMobileAdsDemoScript.myScript.ShowInterstitial() && !AdsInit_IronSource.myScript.Show_Interestital())
                {
                    MyDebug.Log("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 1");
                    MyDebug.Log(" ADMOB REQUEST STATE : " + Is_AdMobRequestDone);
                    MyDebug.Log(" IORN REQUEST STATE : " + Is_IronSourceRequestDone);
                    if (GameStateTrack == GameStates.LC)
                    {
                        if (IsVideoAdsReady())
                        {
                            PopUpHandler.myScript.PopUp2XLCReward_In();
                        }
                        else
                        {
                            CheckFor_Rate(CurrentLevel);
                            CheckFor_Share(CurrentLevel);
                        }
                    }
                }

                break;
            case 2:
                if (!AdsInit_IronSource.myScript.Show_Interestital() && !GoogleMobileAdsDemoScript.myScript.ShowInterstitial() && !AdsInit_UnityVideo.myScript.ShowNormalVideo())
                {
                    MyDebug.Log("ADS : ALL INTERESTITALS ARE NOT AVAILABLE : CASE 2");
                    MyDebug.Log(" ADMOB REQUEST STATE : " + Is_AdMobRequestDone);
                    MyDebug.Log(" IRON REQUEST STATE : " + Is_IronSourceRequestDone);
                    if (GameStateTrack == GameStates.LC)
                    {
                        if (IsVideoAdsReady())
                        {
                            PopUpHandler.myScript.PopUp2XLCReward_In();
                        }
                        else
                        {
                            CheckFor_Rate(CurrentLevel);
                            CheckFor_Share(CurrentLevel);
                        }
                    }
                }
                break;
        }
    }
    public void Request_RewardVideo()
    {
        if (MyAdsReadXML.Is_TurnOffAllAds)
        {
            return;
        }
        // With rotation, the request goes through Check_RewardVideoRequest, which adds the Android
        // and duplicate checks. Without rotation, AdMob is asked directly, with only the network
        // check.
        if (MyAdsReadXML.myScript.Is_AdRotationVideo)
        {
            RewardVideoCountIncreament();
            Check_RewardVideoRequest(MyAdsReadXML.myScript.AdRotaionOrder_RewardVideo[RewardVideoCount]);
        }
        else
        {
            AdMob_RequestRewardVideo();
        }
    }
    public void RewardVideoCountIncreament()
    {
        if (RewardVideoCount < MyAdsReadXML.myScript.AdRotaionOrder_RewardVideo.Length - 1)
        {
            RewardVideoCount++;
        }
        else
        {
            RewardVideoCount = 0;
        }
        MyDebug.Log("Reward Video Count : " + RewardVideoCount);
    }
    public void ShowRewardVideo()
    {

        // In the Windows editor the reward is granted at once without an ad, using the current
        // RewardVideoType.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            RewardVideoSuccess();
        }
        else
        {

            if (MyAdsReadXML.myScript.Is_AdRotationVideo)//if Ad Rotation Order is Random
            {
                // Uses the index the last reward request moved to; before any request, the first entry.
                Show_RewardVideo(MyAdsReadXML.myScript.AdRotaionOrder_RewardVideo[Math.Max(RewardVideoCount, 0)]);
            }
            else if (!GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo()
                && !AdsInit_UnityVideo.myScript.ShowRewardedVideo()
                && !AdsInit_IronSource.myScript.Show_RewardVideo())
            {
                // Only the non-rotation path tells the player with a toast; the rotation path only
                // logs.
                MyDebug.Log("ADS : ALL VIDEOS ARE NOT AVAILABLE : CASE 000");
                ToastMessage.showToast("Video Ads are Not Available, Please Try After Some Time");
            }
        }
    }
    void Show_RewardVideo(int _order)
    {
        // The fallback orders differ from the interstitial ones: 0 gives AdMob, Unity, IronSource;
        // 1 gives Unity, IronSource, AdMob; 2 gives IronSource, AdMob, Unity.
        switch (_order)
        {
            case 0:
                if (!GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo() && !AdsInit_UnityVideo.myScript.ShowRewardedVideo() && !AdsInit_IronSource.myScript.Show_RewardVideo())
                {
                    MyDebug.Log("ADS : ALL VIDEOS ARE NOT AVAILABLE : CASE 0");
                }
                break;
            case 1:
                if (!AdsInit_UnityVideo.myScript.ShowRewardedVideo() && !AdsInit_IronSource.myScript.Show_RewardVideo() && !GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo())
                {
                    MyDebug.Log("ADS : ALL VIDEOS ARE NOT AVAILABLE : CASE 1");
                }
                break;
            case 2:
                if (!AdsInit_IronSource.myScript.Show_RewardVideo() && !GoogleMobileAdsDemoScript.myScript.ShowRewardBasedVideo() && !AdsInit_UnityVideo.myScript.ShowRewardedVideo())
                {
                    MyDebug.Log("ADS : ALL VIDEOS ARE NOT AVAILABLE :  CASE 2");
                }
                break;
        }
    }
    public void RewardVideoSuccess()
    {
        // Grants according to the type set before the video. None and any unlisted value grant
        // nothing. FreeCoins adds WatchVideoReward coins, Upgrade adds one hint and saves, and the
        // double types hand off to their popups.
        switch (RewardVideoType)
        {
            case RewardVideoTypes.FreeCoins:
                MyDebug.Log("ADS : REWARD VIDEO SUCCESS : FREE COINS");
                Set_Coins(myScript.WatchVideoReward);
                FabricEvents(TrackingEvents.RewardVideo_Coins);
                ToastMessage.showToast("Reward Video Success, " + myScript.WatchVideoReward + " Coins are added Successfully");
                break;
            case RewardVideoTypes.Upgrade:
                MyDebug.Log("ADS : REWARD VIDEO SUCCESS : UPGRADE UNLOCK");
                PlayerData.instance.NumberOfHints += 1;
                PlayerData.instance.SaveData();
                // The shop and daily bonus handlers are only called when they exist in the scene;
                // the hint is saved either way.
                if (ShopDialog.myScript)
                {
                    ShopDialog.myScript.UpdateBalance();
                }
                ToastMessage.showToast("You've received a Free Hint Successfully");
                FabricEvents(TrackingEvents.RewardVideo_Upgrade);
                break;
            case RewardVideoTypes.GameResume:
                MyDebug.Log("ADS : REWARD VIDEO SUCCESS : GAME RESUME");
                // GameResume only logs the event; the resume itself does not happen in this
                // method.
                FabricEvents(TrackingEvents.RewardVideo_Revive);
                break;
            case RewardVideoTypes.DoubleReward:
                MyDebug.Log("ADS : REWARD VIDEO SUCCESS : DOUBLE REWARD");
                PopUpHandler.myScript.VideoSuccess2XLCReward();
                FabricEvents(TrackingEvents.RewardVideo_Double);
                break;
            case RewardVideoTypes.DailyBonusDouble:
                MyDebug.Log("ADS : REWARD VIDEO SUCCESS : DAILY DOUBLE REWARD");
                if (DailyBonusManager.myScript)
                {
                    DailyBonusManager.myScript.VideoSuccess2XDailyBonus();
                }
                FabricEvents(TrackingEvents.RewardVideo_Double);
                break;
            case RewardVideoTypes.Welcome2x:
                MyDebug.Log("ADS : REWARD VIDEO SUCCESS : WELCOME DOUBLE REWARD");
                PopUpHandler.myScript.DoubleRewardSuccess2XWC();
                FabricEvents(TrackingEvents.RewardVideo_Double);
                break;
        }
    }
    public void Set_Coins(int _coins)
    {
        MyDebug.Log("ADS : AD COINS HERE FOR ADS RELATED");

        // Without a UIController in the scene, this method adds the coins nowhere.
        if (UIController.myScript)
        {
            UIController.myScript.Set_Coins(_coins);
        }
    }
    public void Set_Coins(int _coins, bool _istoastneed)
    {
        MyDebug.Log("ADS : AD COINS HERE FOR ADS RELATED WITH TOAST");

        // Same as the overload above, plus an optional toast that names RewardType.
        if (UIController.myScript)
        {
            UIController.myScript.Set_Coins(_coins);
        }
        if (_istoastneed)
        {
            ToastMessage.showToast(_coins + " " + myScript.RewardType + " are added Successfully");
        }
    }
    public void Set_Gold(int _gold = 0, bool _istoastneed = false)
    {
        MyDebug.Log("ADS : ADD GOLD HERE FOR ADS RELATED");
        // Gold goes through the same UIController.Set_Coins as coins.
        if (UIController.myScript)
        {
            UIController.myScript.Set_Coins(_gold);
        }
        if (_istoastneed)
        {
            ToastMessage.showToast(_gold + " " + myScript.RewardType + " are added Successfully");
        }
    }
    /// <summary>
    /// True requests a banner, at most once per refresh period. False destroys the current banner
    /// view and stops its refresh, so the next true requests one at once.
    /// </summary>
    public void ShowBannerAd(bool _state)
    {
        if (MyAdsReadXML.Is_TurnOffAllAds)
        {
            return;
        }
        // Banner calls stop here when the remote config turns banners off, after a no-ads
        // purchase, and in the Windows editor. Hide calls stop here too, so no banner is destroyed
        // in those cases.
        if (!MyAdsReadXML.Is_NeedBannerAd || AdsFreeGame == true || Application.platform == RuntimePlatform.WindowsEditor)
        {
            return;
        }
        if (_state)
        {
            // Example with an AdBannerRefreshRate of 60: a request at 10 closes the gate until 70.
            // A true call at 40 only logs, and at 70 CheckBannerRefreshRate reopens the gate.
            if (IsBannerCanShow)
            {
                GoogleMobileAdsDemoScript.myScript.RequestBanner(BannerAdSizeSel, BannerAdPosition);
                IsBannerCanShow = false;
                Invoke("CheckBannerRefreshRate", AdBannerRefreshRate);
                MyDebug.Log("Requesting Banner");
            }
            else
            {
                MyDebug.Log("Requesting Banner : BUT REFRESH TIME NOT YET DONE");
            }
        }
        else
        {
            // Cancelling the timer keeps a pending refresh from requesting a new banner after the
            // hide.
            CancelInvoke("CheckBannerRefreshRate");
            IsBannerCanShow = true;
            if (GoogleMobileAdsDemoScript.myScript.bannerView != null)
            {
                GoogleMobileAdsDemoScript.myScript.bannerView.Destroy();
                MyDebug.Log("Destroying Banner");
            }
        }
    }
    /// <summary>
    /// Static gate shared across scenes. False means a banner was requested and its refresh period
    /// is still running.
    /// </summary>
    public static bool IsBannerCanShow = true;

    public void CheckBannerRefreshRate()
    {
        IsBannerCanShow = true;
        // With auto refresh on, this and ShowBannerAd call each other, so a new banner is
        // requested every period until ads stop or the banner is hidden.
        if (Is_AdMobBannerAutoRefresh)
        {
            ShowBannerAd(true);
        }
    }
    #region IAP CALLS
    public void IAPPurchaseSuccess(string _id)
    {
        // Every entry with a matching id is granted, so duplicate ids grant twice; an unknown id
        // grants nothing.
        for (int i = 0; i < MyIAPProductIds.Length; i++)
        {
            if (MyIAPProductIds[i].MyProductId == _id)
            {
                MyDebug.Log("Purchase Success of : " + MyIAPProductIds[i].MyProductId);
                IAPSuccess(i);
            }
        }
    }
    public void IAPSuccess(int _id)
    {
        // Cases follow array positions in MyIAPProductIds. 0 removes ads and saves that choice, 1
        // adds ten hints, 2 unlocks the current package through its dialog, and 3 unlocks worlds 1
        // to 6. 4 to 7 add coins, and 8 unlocks all worlds and records the discount purchase.
        // Higher indexes grant nothing.
        switch (_id)
        {
            case 0:
                //No Ads
                AdsFreeGame = true;
                // Written as the exact string that Start compares against.
                PlayerPrefs.SetString(MyAdsGamePrefs.IsNoAds, "True");
                break;
            case 1:
                //Hints Pack
                PlayerData.instance.NumberOfHints += 10;
                PlayerData.instance.SaveData();
                if (ShopDialog.myScript)
                {
                    ShopDialog.myScript.UpdateBalance();
                }

                break;
            case 2:
                //Unlock Current Package
                if (UnlockPackageDialog.myScript)
                {
                    UnlockPackageDialog.myScript.UnlockWorld_InApp();
                }
                break;
            case 3:
                //All Packages
                if (PlayerData.instance)
                {
                    for (int t = 1; t <= 6; t++)//Loop for Worlds
                    {
                        PlayerData.instance.UnLockedLevelForWorld(t);
                    }
                }
                break;
            case 4:
                Set_Coins(5000);
                break;
            case 5:
                Set_Coins(10000);
                break;
            case 6:
                Set_Coins(25000);
                break;
            case 7:
                Set_Coins(50000);
                break;
            case 8:
                if (PlayerData.instance)
                {
                    for (int t = 1; t <= 6; t++)//Loop for Worlds
                    {
                        PlayerData.instance.UnLockedLevelForWorld(t);
                    }
                }
                // Once this key exists, CheckFor_Discount50 returns early.
                PlayerPrefs.SetString(MyAdsGamePrefs.IsDiscount50Purchased, "true");
                break;
        }
    }
    #endregion
    #region APP SOCIAL CALLS
    public void Call_MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Sample+Studio");
        FabricEvents(TrackingEvents.Click_MoreGames);
    }
    public void Call_FbLike()
    {
        Application.OpenURL(myScript.URL_FBLink);
    }
    public void Call_InstaFollow()
    {
        Application.OpenURL(myScript.URL_InstaLink);
    }
    public void Call_TwitterFollow()
    {
        Application.OpenURL(myScript.URL_TwitLink);
    }
    public void Call_YoutubeSubscribe()
    {
        Application.OpenURL(myScript.URL_YouTube);
    }
    public void Call_RateGame()
    {
        // The store link is built from the running app's identifier, so it follows the package
        // name of the build.
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
        FabricEvents(TrackingEvents.Click_Rate);
    }
    public void Call_FBShareGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    public void Call_ShareGame()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + Application.identifier);
    }
    public void Call_NativeShareGame()
    {
        MyAdsUtils.myScript.shareText(Application.productName, "Here is a Best Game to Play, Get it for Free!!!");
    }
    public void Call_NativeShareGameScore(int _score)
    {
        MyAdsUtils.myScript.shareText(Application.productName, "Beat My Score : " + _score + " !");
    }
    public void Call_NativeShareWithString(string _string)
    {
        MyAdsUtils.myScript.shareText(Application.productName, "Got Daily Bonus of " + _string + "! Play Now!!");
    }
    #endregion
    #region OTHER RELATED CALLS
    public void Get_IAPText(Text _textprice, int _id)
    {
        // Shows the store price of the product at position _id when an IAPManager exists and the
        // network is up; otherwise the label reads Buy.
        if (IAPManager.myScript && MyAdsUtils.Is_NetworkAvail())
        {
            _textprice.text = IAPManager.myScript.GetPrice(MyIAPProductIds[_id].MyProductId);
        }
        else
        {
            _textprice.text = "Buy";
        }
    }

    public void Check_AchUnlock()
    {
        AchievementUnlockHandler._instance.Unlock_Ach();
    }
    public void UnlockAch(int _id)
    {
        // Ids at or past the achievement array length are skipped, and no call reaches
        // GPGSManager.
        if (_id < IDs_Achievements.Length)
        {
            GPGSManager.myScript.UnlockAchievement(IDs_Achievements[_id]);
        }
    }
    /// <summary>
    /// PlayerPrefs key of the best score already posted.
    /// </summary>
    public static string LeaderBoardScore = "LeaderBoardScore";
    public void PushLeaderboard(int _value)
    {
        StartCoroutine(PushLeaderBoardWithDelay(_value));
    }
    IEnumerator PushLeaderBoardWithDelay(int _lbscore)
    {
        // Waits one second before comparing, then seeds the stored best with 0 on first use.
        yield return new WaitForSeconds(1);
        if (!PlayerPrefs.HasKey(LeaderBoardScore))
        {
            PlayerPrefs.SetInt(LeaderBoardScore, 0);
        }
        // Only a positive score above the stored best is saved and posted. Example: with a best of
        // 120, a score of 100 does nothing, and 150 stores 150 and posts it.
        if (_lbscore > 0 && _lbscore > PlayerPrefs.GetInt(LeaderBoardScore))
        {
            PlayerPrefs.SetInt(LeaderBoardScore, _lbscore);
            GPGSManager.myScript.PostToLeaderboard(_lbscore);
            MyDebug.Log("Leaderboard : " + _lbscore);
        }
    }
    public bool IsVideoAdsReady()
    {
        if (MyAdsReadXML.Is_TurnOffAllAds)
        {
            return false;

        }
        // Needs the network, and the remote all-ads switch must not be off. It is then true as
        // soon as any of the three wrappers has a reward video ready, checked in AdMob, Unity,
        // IronSource order.
        if (MyAdsUtils.Is_NetworkAvail())
        {
            if (GoogleMobileAdsDemoScript.myScript.IsRewardVideoReady())
            {
                return true;
            }
            else if (AdsInit_UnityVideo.myScript.IsRewardVideoReady())
            {
                return true;
            }
            else if (AdsInit_IronSource.myScript.IsRewardVideoReady())
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        else
        {
            return false;
        }
    }
    public bool IsInterstitialReady()
    {
        // Unlike IsVideoAdsReady, this check does not consult the remote switch that turns off all
        // ads.
        if (!MyAdsUtils.Is_NetworkAvail())
        {
            return false;
        }
        if (GoogleMobileAdsDemoScript.myScript.IsAdmobInterstitialReady() || AdsInit_UnityVideo.myScript.IsNormalVideoReady() || AdsInit_IronSource.myScript.IsIronInterstitialReady())
        {
            return true;
        }
        else
        {
            return false;
        }
    }
    public void CheckFor_Rate(int _levelnum, float _delay = 0)
    {
        // Once the player has rated, the key exists and no prompt is ever scheduled again.
        if (PlayerPrefs.HasKey(MyAdsGamePrefs.IsRate))
        {
            return;
        }
        StartCoroutine(CheckFor_RateAfterDelay(_levelnum, _delay));
        MyDebug.Log("Am Here : " + _levelnum);

    }

    IEnumerator CheckFor_RateAfterDelay(int _levelnum, float _delay = 0)
    {
        yield return new WaitForSeconds(_delay);
        // Shows the rate popup only when the level is listed in RateLevels; the first match ends
        // the search.
        for (int i = 0; i < MyAdsReadXML.myScript.RateLevels.Length; i++)
        {
            if (MyAdsReadXML.myScript.RateLevels[i] == _levelnum)
            {
                MyDebug.Log("Call Rate Is Here : " + _levelnum);
                RateSharePopUpHandler.myScript.Rate_In();
                break;
            }
        }
    }
    public void Rate_Success()
    {
        Call_RateGame();
        PlayerPrefs.SetString(MyAdsGamePrefs.IsRate, "Yes");
        // Coins follow two seconds after the store link opens. Call_RateGame already logs
        // Click_Rate, so together with the line below, a success logs it twice.
        Invoke("AddRateCoinsWithDelay", 2);

        FabricEvents(TrackingEvents.Click_Rate);
    }
    void AddRateCoinsWithDelay()
    {
        // A reward of zero or less grants nothing and shows no toast.
        if (MyAdsReadXML.myScript.RateReward > 0)
        {
            Set_Coins(MyAdsReadXML.myScript.RateReward);
            ToastMessage.showToast(MyAdsReadXML.myScript.RateReward + " Gems are Successfully Added");
        }
    }
    public void CheckFor_Share(int _levelnum, float _delay = 0)
    {
        // Once the player has shared, the key exists and no share prompt is scheduled again.
        if (PlayerPrefs.HasKey(MyAdsGamePrefs.IsShare))
        {
            return;
        }
        StartCoroutine(CheckFor_ShareAfterDelay(_levelnum, _delay));
    }

    IEnumerator CheckFor_ShareAfterDelay(int _levelnum, float _delay = 0)
    {
        yield return new WaitForSeconds(_delay);
        for (int i = 0; i < MyAdsReadXML.myScript.ShareLevels.Length; i++)
        {
            if (MyAdsReadXML.myScript.ShareLevels[i] == _levelnum)
            {
                MyDebug.Log("Call Share Is Here : " + _levelnum);
                RateSharePopUpHandler.myScript.Share_In();
                break;
            }
        }
    }
    public void Share_Success()
    {
        Call_NativeShareGame();
        // Recorded right after shareText is called, whether or not the player finishes sharing.
        PlayerPrefs.SetString(MyAdsGamePrefs.IsShare, "Yes");
        Invoke("AddShareCoinsWithDelay", 2);
        FabricEvents(TrackingEvents.Click_Share);
    }
    void AddShareCoinsWithDelay()
    {
        if (MyAdsReadXML.myScript.ShareReward > 0)
        {
            Set_Coins(MyAdsReadXML.myScript.ShareReward);
            ToastMessage.showToast(MyAdsReadXML.myScript.ShareReward + " Gems are Successfully Added");
        }
    }

    public void CheckFor_Discount50()
    {
        if (PlayerPrefs.HasKey(MyAdsGamePrefs.IsDiscount50Purchased))
        {
            return;
        }
        // The 75 offer wins when both are on: the 50 offer is used only while the 75 offer is off,
        // and otherwise the 75 check runs. Both branches only log the popup text.
        if (MyAdsReadXML.myScript.Is_Discount50 && !MyAdsReadXML.myScript.Is_Discount75)
        {
            MyDebug.Log("Call Discount 50% Is Here : PopUpText : " + MyAdsReadXML.myScript.Text_Discount50);
        }
        else
        {
            CheckFor_Discount75();
        }
    }
    public void CheckFor_Discount75()
    {
        if (PlayerPrefs.HasKey(MyAdsGamePrefs.IsDiscount75Purchased))
        {
            return;
        }
        if (MyAdsReadXML.myScript.Is_Discount75)
        {
            MyDebug.Log("Call Discount 75% Is Here: PopUpText : " + MyAdsReadXML.myScript.Text_Discount75);
        }
    }
    public void CheckFor_UnlockAllUpgrades()
    {
    }
    #endregion
    #region FABRIC METHOD
    public void FabricEvents(TrackingEvents _event, int _level = 0)
    {
        // Each event goes to Fabric Answers as a custom event named after the enum value, with one
        // attribute. ReachedLevel also logs a level end and is the only case that uses _level. IAP
        // has no case, so it logs nothing.
        switch (_event)
        {
            case TrackingEvents.Installed:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "Installs:", "Installed" } });
                break;

            case TrackingEvents.Click_MenuAd:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "MenuAdClicks:", "MenuAdClick" } });
                break;
            case TrackingEvents.Click_MoreGames:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "MoreGamesClicks:", "MoreGamesClick" } });
                break;
            case TrackingEvents.Click_MiniMoreGames:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "MiniMoreGamesClicks:", "MiniMoreGamesClick" } });
                break;
            case TrackingEvents.Click_Share:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "Shares:", "Shared" } });
                break;
            case TrackingEvents.Click_Rate:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "RateClicks:", "Rated" } });

                break;
            case TrackingEvents.RewardVideo_Coins:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "RewardCoins:", "RewardSuccessCoins" } });
                break;
            case TrackingEvents.RewardVideo_Double:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "RewardCoinsDouble:", "RewardSuccessCoinsDouble" } });
                break;
            case TrackingEvents.RewardVideo_Revive:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "RewardRevive:", "RewardSuccessRevive" } });
                break;
            case TrackingEvents.RewardVideo_Upgrade:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "RewardUpgrade:", "RewardSuccessUpgrade" } });
                break;
            case TrackingEvents.PromoCodeUsed:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "PromoCodeUsed:", "PromoCodeUsedUsed" } });
                break;
            case TrackingEvents.ReachedLevel:
                Answers.LogCustom(_event.ToString(), new Dictionary<string, object> { { "ReachedLevleNo:", _level } });
                Fabric.Answers.Answers.LogLevelEnd("ReachedLevleNo : " + _level);
                break;
        }
    }
    #endregion
    #region PROMO CODE
    public void CheckFor_PromoCode(string _promocode)
    {
        _checkedCodeCount = 0;
        // Example with codes {a, b}: input B lowers to b, misses a and matches b. Input z misses
        // both, and the incorrect message shows only after the last entry. An empty code list
        // shows no message at all.
        for (int p = 0; p < MyAdsReadXML.myScript.Promocodes.Length; p++)
        {
            _checkedCodeCount++;
            // Only the input is lowercased; stored codes are compared as they are, so a stored
            // code with capitals cannot match.
            if (_promocode.ToLower() == MyAdsReadXML.myScript.Promocodes[p])
            {
                // The used-code key is built from the lowercased input, so a code typed in other
                // letters counts as the same code.
                if (!PlayerPrefs.HasKey("PROMOCODE" + _promocode.ToLower()))
                {
                    MyDebug.Log("Promo Success : " + _promocode + " Reward : " + MyAdsReadXML.myScript.PromoRewards[p]);
                    PlayerPrefs.SetString("PROMOCODE" + _promocode.ToLower(), "PROMOCODE" + _promocode + "SUCCESS");
                    // PromoRewards is a parallel array read at the same index. It must hold an
                    // integer string, or int.Parse throws.
                    Set_Coins(int.Parse(MyAdsReadXML.myScript.PromoRewards[p]), true);
                    FabricEvents(TrackingEvents.PromoCodeUsed);
                    break;
                }
                else
                {
                    MyDebug.Log("PromoCode Used Already");
                    ToastMessage.showToast("PromoCode Used Already");
                    break;
                }
            }
            else
            {
                if (_checkedCodeCount >= MyAdsReadXML.myScript.Promocodes.Length)
                {
                    MyDebug.Log("PromoCode Entered Incorrect");
                    ToastMessage.showToast("PromoCode Entered Incorrect");
                }
            }
        }
    }
    #endregion
    public bool Check_GameUpdate()
    {
        MyDebug.Log("APK VERSION : " + Application.version + " : LIVE VERSION : " + MyAdsReadXML.LiveVersion);
        // An exact string match, so 1.0 against 1.0.0 returns false.
        if (Application.version == MyAdsReadXML.LiveVersion)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
