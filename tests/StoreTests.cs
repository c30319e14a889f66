/*
 * Store tests: prices before and after the store starts, declined purchases and restores, and what
 * each paid product grants, including no-ads carried into the next run. Purchases decline unless
 * Store.Paid is set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class StoreTests : Kit
{
    [Fact]
    public void PricesShowOnceTheStoreIsUpAndBuyBeforeOrOffline()
    {
        // Until the store is initialized, every price reads "Buy".
        Assert.Equal("Buy", IAPManager.myScript.GetPrice("com.sample.puzzlequest.noads"));
        Press("MyAdsManager.LoadMenu");
        Assert.Contains("[text] Price0: Buy", Printed());
        // Five seconds let the store come up with its 9 products, after which the price texts are
        // set again.
        Press("wait 5", "IAPPrice.SetPrice", "IAPSinglePrice.SetPrice");
        string printed = Printed();
        Assert.Contains("Initialized : PRODUCTS : 9", printed);
        Assert.Contains("[text] Price0: $2.99", printed);
        // The discount offer shows the same price as product 8.
        Assert.Contains("[text] Price8: $1.49\n[text] PriceDiscountOffer: $1.49", printed);
        // Offline, the price falls back to "Buy".
        Press("Application.internetReachability NotReachable", "IAPSinglePrice.SetPrice");
        Assert.Contains("[text] PriceDiscountOffer: Buy", Printed());
    }

    [Fact]
    public void TheStoreDeclinesAPurchaseAndRestoresOnlyOnApplePlatforms()
    {
        Press("wait 5", "IAPManager.BuyProductID 0");
        Assert.Contains("[store] purchase of com.sample.puzzlequest.noads declined", Printed());
        Assert.False(MyAdsManager.AdsFreeGame);
        Press("IAPManager.RestorePurchases");
        Assert.Contains("Not supported on this platform. Current = Android", Printed());
        // Restore goes ahead only once the platform is switched to iPhone.
        Press("Application.platform IPhonePlayer", "IAPManager.RestorePurchases");
        Assert.Contains("RestorePurchases continuing: True", Printed());
    }

    [Fact]
    public void EachPaidProductPaysAndNoAdsLastsIntoTheNextRun()
    {
        // With Paid set, every purchase succeeds.
        Store.Paid = true;
        ToMenu();
        Press("wait 1");
        for (int i = 0; i < 9; i++)
        {
            IAPManager.myScript.BuyProductID(i);
        }
        string printed = Printed();
        // No-ads is saved in PlayerPrefs, which is why it still holds after Restart below.
        Assert.Equal("True", PlayerPrefs.GetString(MyAdsGamePrefs.IsNoAds));
        Assert.Contains("[text] Hints: 10", printed);
        Assert.Contains("World Unlocked : 2\n", printed);
        Assert.All(Enumerable.Range(1, 6), world => Assert.Equal(1, PlayerPrefs.GetInt("UnlockedWorld" + world)));
        Assert.Contains("[text] Coins: 5000\n", printed);
        Assert.Contains("[text] Coins: 90000\n", printed);
        // After the purchases, the 50% discount check prints nothing.
        Ads.CheckFor_Discount50();
        Assert.DoesNotContain("Discount", Printed());
        Restart();
        ToMenu();
        Assert.True(MyAdsManager.AdsFreeGame);
        Assert.Equal(10, PlayerData.instance.NumberOfHints);
        // Even after 31 seconds, neither an interstitial nor a banner shows in an ads-free run.
        Press("wait 31", "MyAdsManager.Call_Interistial LC", "wait 2", "MyAdsManager.ShowBannerAd true");
        Assert.DoesNotContain(" shown", Printed());
    }

    [Fact]
    public void AProductListedTwicePaysTwiceAndAnUnknownOneNothing()
    {
        ToMenu();
        // Two entries now share one id, so a single success pays both; together they total 15000,
        // and the unknown id adds nothing.
        Ads.MyIAPProductIds[5].MyProductId = Ads.MyIAPProductIds[4].MyProductId;
        Ads.IAPPurchaseSuccess(Ads.MyIAPProductIds[4].MyProductId);
        Ads.IAPPurchaseSuccess("com.sample.unknown");
        Assert.Equal(15000, PlayerPrefs.GetInt("Coins"));
    }
}
