/*
 * Tests for the player prompts: rate and share at listed levels, promo codes, leaderboard posts,
 * level achievements, the discount offer and analytics events. Each prompt pays at most once.
 * Rewards arrive after a delay, so the tests check the output before and after a wait.
 */
using UnityEngine;
using Xunit;

public class PromptsTests : Kit
{
    [Fact]
    public void RateAtAListedLevelOncePaysTwoSecondsLater()
    {
        ToMenu();
        // Level 7 is not a rate level, so no pop-up appears; level 3 is one, so it does.
        Press("MyAdsManager.CheckFor_Rate 7", "wait 1");
        Assert.DoesNotContain("PopUpRate", Printed());
        Press("MyAdsManager.CheckFor_Rate 3", "wait 1");
        Assert.Contains("[shown] PopUpRate", Printed());
        // After 1.5 seconds the link is open but no coins have been paid; one more second brings
        // the 100 set as RateReward.
        Press("MyAdsManager.Rate_Success", "wait 1.5");
        string printed = Printed();
        Assert.Contains("[open url] https://play.google.com/store/apps/details?id=com.sample.puzzlequest\n[Answers] Click_Rate", printed);
        Assert.DoesNotContain("Coins:", printed);
        Press("wait 1");
        printed = Printed();
        Assert.Contains("[text] Coins: 100", printed);
        Assert.Contains("(100 Gems are Successfully Added)", printed);
        // Hiding the pop-up lets a second show print again; none does, because rating pays only
        // once.
        RateSharePopUpHandler.myScript.PopUpRate.SetActive(false);
        Press("MyAdsManager.CheckFor_Rate 3", "wait 1");
        Assert.DoesNotContain("[shown] PopUpRate", Printed());
    }

    [Fact]
    public void ShareAtAListedLevelOncePaysTwoSecondsLater()
    {
        ToMenu();
        Press("MyAdsManager.CheckFor_Share 4", "wait 1");
        Assert.Contains("[shown] PopUpShare", Printed());
        // Sharing opens an Android chooser, and by 2.5 seconds the 150 coins are paid.
        Press("MyAdsManager.Share_Success", "wait 2.5");
        string printed = Printed();
        Assert.Contains("currentActivity.startActivity(android.content.Intent.createChooser)\n[Answers] Click_Share", printed);
        Assert.Contains("[text] Coins: 150", printed);
        RateSharePopUpHandler.myScript.PopUpShare.SetActive(false);
        Press("MyAdsManager.CheckFor_Share 4", "wait 1");
        Assert.DoesNotContain("[shown] PopUpShare", Printed());
    }

    [Fact]
    public void APromoCodePaysItsOwnRewardOnceInAnyLetters()
    {
        ToMenu();
        Press("MyAdsManager.CheckFor_PromoCode puzzle500");
        string printed = Printed();
        Assert.Contains("[text] Coins: 500", printed);
        Assert.Contains("[Answers] PromoCodeUsed", printed);
        // The lowercase repeat and the uppercase form are both taken as the used code, not as a
        // wrong one, and neither pays.
        foreach (string again in new[] { "puzzle500", "PUZZLE500" })
        {
            Press("MyAdsManager.CheckFor_PromoCode " + again);
            printed = Printed();
            Assert.Contains("PromoCode Used Already", printed);
            Assert.DoesNotContain("Incorrect", printed);
            Assert.DoesNotContain("Coins:", printed);
        }
        Press("MyAdsManager.CheckFor_PromoCode nothing");
        Assert.Contains("PromoCode Entered Incorrect", Printed());
    }

    [Fact]
    public void OnlyABetterScoreIsPostedAfterASecond()
    {
        // The push comes after one second, but nothing is posted until about another second
        // passes.
        Press("wait 1", "MyAdsManager.PushLeaderboard 50");
        Assert.DoesNotContain("[Play Games] score", Printed());
        Press("wait 1.1");
        Assert.Contains("[Play Games] score 50 posted to leaderboard_best_score", Printed());
        // 30 and 0 are below the posted best of 50, so neither is sent.
        Press("MyAdsManager.PushLeaderboard 30", "MyAdsManager.PushLeaderboard 0", "wait 1.1");
        Assert.DoesNotContain("[Play Games] score", Printed());
    }

    [Fact]
    public void LevelCompleteUnlocksTheReachedAchievementsAndLogsTheLevel()
    {
        ToMenu();
        // Completing level 5 unlocks the achievements for levels 1 and 5 but not 10; "Levle" is
        // spelled as the output prints it.
        Press("MyAdsManager.Call_Interistial LC 0 5");
        string printed = Printed();
        Assert.Contains("[Play Games] achievement ach_level_1 unlocked", printed);
        Assert.Contains("[Play Games] achievement ach_level_5 unlocked", printed);
        Assert.DoesNotContain("ach_level_10", printed);
        Assert.Contains("[Answers] ReachedLevel ReachedLevleNo: 5\n[Answers] level end: ReachedLevleNo : 5", printed);
    }

    [Fact]
    public void TheDiscountOfferPrefersSeventyFivePercent()
    {
        ToMenu();
        Press("PopUpHandler.Check_Discount");
        Assert.Contains("Call Discount 75% Is Here", Printed());
        // With the 75% offer turned off, an Upgrade interstitial falls back to the 50% offer and
        // its text.
        Config.Is_Discount75 = false;
        Press("MyAdsManager.Call_Interistial Upgrade");
        Assert.Contains("Call Discount 50% Is Here : PopUpText : All worlds at 50% off, today only!", Printed());
    }

    [Fact]
    public void AnalyticsLogsEachEventByItsName()
    {
        // This call drops the start-up output so that Equal sees only the two events.
        Printed();
        Ads.FabricEvents(MyAdsManager.TrackingEvents.Installed);
        Ads.FabricEvents(MyAdsManager.TrackingEvents.IAP);
        // Only Installed logs a line; IAP prints nothing.
        Assert.Equal("[Answers] Installed Installs: Installed\n", Printed());
    }
}
