/*
 * Tests that drive the game through the kit's typed commands and check what reading the two config
 * XMLs sets, which images get saved, and how the menu reacts. Each test begins from a fresh run in
 * its own save folder. The "wait" lines move the clock so the reads can finish. Printed() returns
 * and clears the captured output, so each assertion after it sees only what happened since the
 * last call.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class ConfigTests : Kit
{
    [Fact]
    public void BothXmlsSetEveryKindOfFieldThenTheImagesAreSavedAndTheFirstInterstitialAsked()
    {
        // Three seconds give both XML reads time to finish before any field is checked; ToMenu
        // waits the same three seconds.
        Press("wait 3");
        Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7 }, Config.AdCanShowPages);
        Assert.Equal(new[] { "welcome100", "puzzle500", "bonus1000" }, Config.Promocodes);
        Assert.True(Config.Is_AdRotationInterstital);
        Assert.Equal(100, Config.RateReward);
        Assert.Equal(1.5f, MyAdsReadXML.AdDelay_LF);
        Assert.Equal("1.1", MyAdsReadXML.LiveVersion);
        Assert.True(Config.IsMiniMoreGamesNeed_MainXML);
        Assert.False(Config.IsMiniMoreGamesNeed_GameXML);
        Assert.True(Config.IsMenuAdAvailable);
        // The images must land in this test's own save folder, which Kit deletes when the test is
        // disposed.
        foreach (string image in new[] { "com.sample.wordhunt_0.png", "com.sample.jellyblast_1.png", "com.sample.carrush_2.png", "com.sample.farmtycoon_3.png" })
        {
            Assert.True(File.Exists(Path.Combine(SaveFolder, image)));
        }
        // The first interstitial has been requested but not yet shown, so the count is still zero.
        Assert.Equal(0, MyAdsManager.InterstitialCount);
        Assert.True(MyAdsManager.Is_IronSourceRequestDone);
    }

    [Fact]
    public void OfflineTheDefaultsStayNoMenuAdAndNoTiles()
    {
        // Reachability is set before the wait, so the XMLs are never read and the defaults remain.
        Press("Application.internetReachability NotReachable", "wait 3", "MyAdsManager.LoadMenu", "wait 2");
        Assert.Empty(Config.AdCanShowPages);
        Assert.False(Config.IsMenuAdAvailable);
        string printed = Printed();
        // The newline pins the order: the menu ad's refusal prints directly before the welcome
        // pop-up shows.
        Assert.Contains("[MENUAD] NOT AVAILABLE\n[shown] PopUpWelcome", printed);
        Assert.Contains("[hidden] MiniMoreGames", printed);
        Assert.DoesNotContain("[shown] PopUpUpdate", printed);
        Assert.DoesNotContain("interstitial shown", printed);
    }

    [Fact]
    public void AChangedXmlChangesTheRunAndNoMenuAdImageMeansNoMenuAd()
    {
        // The shipped XMLs are copied into the save folder so one of them can be edited;
        // MainXMLLink then names that folder, with a trailing slash.
        string data = Path.Combine(SaveFolder, "xml") + "/";
        Directory.CreateDirectory(data);
        foreach (string file in Directory.GetFiles(Host.DataFolder()))
        {
            File.Copy(file, data + Path.GetFileName(file));
        }
        // Blanking the menu ad's image name must leave no menu ad, and renaming "Car Rush" shows
        // that the tile text comes from the edited file.
        File.WriteAllText(data + "MainXML.xml", File.ReadAllText(data + "MainXML.xml").Replace("com.sample.wordhunt_0.png", "").Replace("Car Rush", "Car Race"));
        Ads.MainXMLLink = "file://" + data;
        ToMenu();
        Assert.False(Config.IsMenuAdAvailable);
        string printed = Printed();
        Assert.Contains("[MENUAD] NOT AVAILABLE\n[shown] PopUpWelcome", printed);
        Assert.Contains("[text] MiniGame1Name: Car Race", printed);
    }

    [Fact]
    public void TheMenuAdShowsOnceThenItsLinkOpensAndTheWelcomePopUpFollows()
    {
        ToMenu();
        string printed = Printed();
        Assert.Contains("[shown] MenuAd\n[image] MenuAdImage: sprite 600x372", printed);
        // The close button and the free-game label may sit on either side, but they must be on the
        // same side.
        Assert.Matches(@"\[shown\] BtnClose(Left|Right)\n\[shown\] FreeGameLabel(Left|Right)", printed);
        // While the menu ad is up, the welcome pop-up is held back.
        Assert.DoesNotContain("PopUpWelcome", printed);
        Press("MenuAdHandler.OpenMenuAdGame");
        Assert.Contains("[open url] https://play.google.com/store/apps/details?id=com.sample.wordhunt\n[Answers] Click_MenuAd", Printed());
        Press("wait 1.5");
        Assert.Contains("[shown] PopUpWelcome", Printed());
        // Asking for the menu ad a second time in the same run prints ALREADY SHOWNED and goes
        // straight to the welcome pop-up.
        Press("PopUpHandler.DoubleRewardSuccess2XWC", "MenuAdHandler.Set_MenuAd");
        Assert.Contains("[MENUAD] ALREADY SHOWNED\n[shown] PopUpWelcome", Printed());
    }

    [Fact]
    public void MiniMoreGamesFillTheirTilesAndOpenTheirLinks()
    {
        ToMenu();
        string printed = Printed();
        Assert.Contains("[image] MiniGame0Icon: sprite 256x256\n[text] MiniGame0Name: Jelly Blast", printed);
        // Tile 3 is hidden right after tile 2's name, so in this config only tiles 0 to 2 are
        // filled.
        Assert.Contains("[text] MiniGame2Name: Farm Tycoon\n[hidden] MiniGame3", printed);
        Assert.True(MiniMoreGamesHandler.Is_MiniMoreGamesAvailable);
        Press("MiniMoreGamesHandler.Call_MiniMoreGame 1");
        // Equal on the whole output: a tile click prints only its store link and one analytics
        // line.
        Assert.Equal("[open url] https://play.google.com/store/apps/details?id=com.sample.carrush\n[Answers] Click_MiniMoreGames MiniMoreGamesClicks: MiniMoreGamesClick\n", Printed());
    }

    [Fact]
    public void TheUpdatePopUpShowsOnlyWhenTheLiveVersionDiffers()
    {
        ToMenu();
        Assert.Contains("[shown] PopUpUpdate", Printed());
        // The pop-up is hidden first so that showing it again would print a fresh "[shown]" line.
        Object.FindObjectOfType<UpdateGameHandler>().PopUpUpdate.SetActive(false);
        Application.version = "1.1";
        UpdateGameHandler.myScript.Check_Version();
        Assert.DoesNotContain("[shown] PopUpUpdate", Printed());
    }
}
