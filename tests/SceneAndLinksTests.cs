/*
 * Tests that loading the menu scene keeps the single kit object, and that every link and share
 * call opens the expected URL or Android share intent.
 */
using UnityEngine;
using Xunit;

public class SceneAndLinksTests : Kit
{
    [Fact]
    public void LoadMenuBuildsTheMenuSceneAndKeepsTheKit()
    {
        // The reference is kept to prove that the same instance survives the scene load.
        MyAdsManager kit = Ads;
        Press("wait 1", "MyAdsManager.LoadMenu");
        Assert.Contains("[scene] Menu loaded; kept: MyAdsManager", Printed());
        Assert.Same(kit, Ads);
        Assert.True(Object.FindObjectOfType<MenuAdHandler>());
    }

    [Fact]
    public void LinksOpenAndSharingCarriesTheText()
    {
        ToMenu();
        Printed();
        Press("MyAdsManager.Call_MoreGames", "MyAdsManager.Call_FbLike", "MyAdsManager.Call_InstaFollow", "MyAdsManager.Call_TwitterFollow",
            "MyAdsManager.Call_YoutubeSubscribe", "MyAdsManager.Call_RateGame", "MyAdsManager.Call_FBShareGame", "MyAdsManager.Call_ShareGame",
            "MyAdsManager.Call_NativeShareGame", "MyAdsManager.Call_NativeShareGameScore 120", "MyAdsManager.Call_NativeShareWithString 500 Coins");
        string printed = Printed();
        Assert.Contains("[open url] https://play.google.com/store/apps/developer?id=Sample+Studio\n[Answers] Click_MoreGames", printed);
        foreach (string site in new[] { "facebook", "instagram", "twitter", "youtube" })
        {
            // The Twitter link has no "www", so it is rewritten before the shared check.
            Assert.Contains("[open url] https://www." + site, printed.Replace("https://twitter", "https://www.twitter"));
        }
        // Exactly three of the calls open the game's own store page.
        Assert.Equal(3, printed.Split("[open url] https://play.google.com/store/apps/details?id=com.sample.puzzlequest").Length - 1);
        Assert.Contains("[java] android.content.Intent.setAction(android.intent.action.SEND)", printed);
        Assert.Contains("putExtra(android.intent.extra.TEXT, Here is a Best Game to Play, Get it for Free!!!)", printed);
        Assert.Contains("putExtra(android.intent.extra.TEXT, Beat My Score : 120 !)", printed);
        Assert.Contains("putExtra(android.intent.extra.TEXT, Got Daily Bonus of 500 Coins! Play Now!!)", printed);
        // Each of the three native shares starts exactly one chooser.
        Assert.Equal(3, printed.Split("currentActivity.startActivity(android.content.Intent.createChooser)").Length - 1);
    }
}
