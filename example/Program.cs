// The host's part: plays the engine and an Android phone, builds the scenes in code with the
// values a game would set in the inspector, then presses the buttons that typed lines name.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Host keeps no state beyond the product table; everything a pressed line changes lives in the
/// scene's components and the kit's statics.
/// </summary>
public static class Host
{
    /// <summary>The nine products in IAPSuccess order, with the store's prices.</summary>
    public static readonly (string Id, bool Consumable, string Price)[] Products =
    {
        ("com.sample.puzzlequest.noads", false, "$2.99"),
        ("com.sample.puzzlequest.hints10", true, "$0.99"),
        ("com.sample.puzzlequest.unlockworld", false, "$1.99"),
        ("com.sample.puzzlequest.allworlds", false, "$4.99"),
        ("com.sample.puzzlequest.coins5000", true, "$0.99"),
        ("com.sample.puzzlequest.coins10000", true, "$1.99"),
        ("com.sample.puzzlequest.coins25000", true, "$3.99"),
        ("com.sample.puzzlequest.coins50000", true, "$6.99"),
        ("com.sample.puzzlequest.discount", false, "$1.49"),
    };

    /// <summary>
    /// Reads commands until standard input ends, when ReadLine gives null; the save folder under
    /// the temp path has a fixed name, so files written there by one run are still there in the
    /// next.
    /// </summary>
    static void Main()
    {
        Start(Path.Combine(Path.GetTempPath(), "MyAdsExample"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Echoing each command first keeps the output readable as a transcript, with each
            // result under the line that caused it.
            Console.WriteLine("> " + line);
            Press(line);
        }
    }

    /// <summary>Sets up the phone and the store, then loads the first scene.</summary>
    public static void Start(string saveFolder)
    {
        // These values are set before any scene loads, so every component's Awake and Start
        // already see an online Android phone.
        Application.platform = RuntimePlatform.Android;
        // Any value but NotReachable counts as online for MyAdsUtils.Is_NetworkAvail, so
        // MyAdsReadXML goes on to fetch its XMLs.
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Application.persistentDataPath = saveFolder;
        Application.identifier = "com.sample.puzzlequest";
        Application.productName = "Puzzle Quest";
        Application.version = "1.0";
        // Each price is stored under its product id before the splash scene adds IAPManager.
        foreach (var product in Products)
        {
            Store.Prices[product.Id] = product.Price;
        }
        // Scene builders are keyed by scene name; "Menu" has to match the MenuSceneName set in
        // BuildSplash.
        SceneManager.Loaders["Splash"] = BuildSplash;
        SceneManager.Loaders["Menu"] = BuildMenu;
        SceneManager.LoadScene("Splash");
    }

    /// <summary>
    /// Walks up from the program's folder to the first ancestor that holds src/Data, where the XML
    /// files and images sit; the program has to run from somewhere beneath that folder.
    /// </summary>
    public static string DataFolder()
    {
        DirectoryInfo folder = new DirectoryInfo(AppContext.BaseDirectory);
        while (!Directory.Exists(Path.Combine(folder.FullName, "src", "Data")))
        {
            folder = folder.Parent;
        }
        return Path.Combine(folder.FullName, "src", "Data") + "/";
    }

    /// <summary>The first scene: the kit's object, which MyAdsManager keeps across scenes.</summary>
    static void BuildSplash()
    {
        GameObject kit = new GameObject("MyAdsManager");
        MyAdsManager ads = kit.AddComponent<MyAdsManager>();
        ads.GameOrientation = MyAdsManager.GameOrientations.Portrait;
        // Both XML links point at the same local folder through a file URL, and MyAdsReadXML also
        // fetches images from MainXMLLink, so everything is read from src/Data.
        ads.MainXMLLink = ads.GameXMLLink = "file://" + DataFolder();
        ads.MainXMLName = "MainXML.xml";
        ads.GameXMLName = "GameXML.xml";
        ads.MenuSceneName = "Menu";
        ads.ID_AdmobAppId = "ca-app-pub-0000000000000000~0000000000";
        ads.ID_AdmobInterstitial = "ca-app-pub-0000000000000000/1111111111";
        ads.ID_AdMobRewardVideo = "ca-app-pub-0000000000000000/2222222222";
        ads.ID_AdMobBanner = "ca-app-pub-0000000000000000/3333333333";
        ads.BannerAdSize = MyAdsManager.BannerAdSizes.SMART_BANNER_50;
        ads.BannerAdPosition = AdPosition.Bottom;
        ads.ID_UnityVideo = "1000000";
        ads.ID_IronSource = "sampleironsourcekey";
        ads.AdDelay_Interstitial = 30;
        ads.AdBannerRefreshRate = 20;
        ads.IAPPublicKey = "sample-google-play-public-key";
        // Built from Products in the same order, so product index i here is Products[i].
        ads.MyIAPProductIds = Products.Select(p => new MyAdsManager.IAPProductID { MyProductId = p.Id, Is_Consumable = p.Consumable }).ToArray();
        ads.IDs_Achievements = new[] { "ach_level_1", "ach_level_5", "ach_level_10" };
        ads.ID_Leaderboard = "leaderboard_best_score";
        ads.RewardType = "Coins";
        ads.SocialReward = 100;
        ads.WatchVideoReward = 50;
        ads.URL_FBLink = "https://www.facebook.com/samplestudio";
        ads.URL_InstaLink = "https://www.instagram.com/samplestudio";
        ads.URL_TwitLink = "https://twitter.com/samplestudio";
        ads.URL_YouTube = "https://www.youtube.com/samplestudio";
        kit.AddComponent<MyAdsReadXML>();
        kit.AddComponent<MyAdsUtils>();
        kit.AddComponent<GoogleMobileAdsDemoScript>();
        kit.AddComponent<AdsInit_UnityVideo>();
        kit.AddComponent<AdsInit_IronSource>();
        kit.AddComponent<IAPManager>();
        kit.AddComponent<GPGSManager>();
        // Paired by index with IDs_Achievements: at level 5, Unlock_Ach unlocks indexes 0 and 1,
        // that is ach_level_1 and ach_level_5.
        kit.AddComponent<AchievementUnlockHandler>().Levels_Achievements = new[] { 1, 5, 10 };
        kit.AddComponent<PlayerData>();
    }

    /// <summary>The menu scene: its screens, pop-ups and labels.</summary>
    static void BuildMenu()
    {
        GameObject menu = new GameObject("Menu");
        menu.AddComponent<InterstitalCalls>();
        MenuAdHandler menuAd = menu.AddComponent<MenuAdHandler>();
        // The menu ad and the pop-ups start inactive, so they stay hidden until something calls
        // SetActive(true) on them, as the pop-up handlers do.
        menuAd.MenuAdObj = Child("MenuAd", menu, false);
        menuAd.Img_MenuAd = Child("MenuAdImage", menuAd.MenuAdObj).AddComponent<Image>();
        menuAd.BtnsClose = new[] { Child("BtnCloseLeft", menuAd.MenuAdObj), Child("BtnCloseRight", menuAd.MenuAdObj) };
        menuAd.FreeGameLabel = new[] { Child("FreeGameLabelLeft", menuAd.MenuAdObj), Child("FreeGameLabelRight", menuAd.MenuAdObj) };
        MiniMoreGamesHandler miniGames = menu.AddComponent<MiniMoreGamesHandler>();
        miniGames.MiniMoreGamesMainObj = Child("MiniMoreGames", menu);
        // Four tiles, MiniGame0 to MiniGame3; each then gets an Image and a Text child named after
        // it, for example MiniGame2Icon and MiniGame2Name.
        miniGames.MiniMoreGamesObjs = Enumerable.Range(0, 4).Select(i => Child("MiniGame" + i, miniGames.MiniMoreGamesMainObj)).ToArray();
        foreach (GameObject tile in miniGames.MiniMoreGamesObjs)
        {
            Child(tile.name + "Icon", tile).AddComponent<Image>();
            Child(tile.name + "Name", tile).AddComponent<Text>();
        }
        miniGames.TextureSize = new Vector2(256, 256);
        miniGames.IspreserveAspect = true;
        PopUpHandler popUps = menu.AddComponent<PopUpHandler>();
        popUps.PopUpWelcome = Child("PopUpWelcome", menu, false);
        popUps.PopUp2XLCReward = Child("PopUp2XLCReward", menu, false);
        popUps.WelcomeReward = 200;
        popUps.LCReward = 100;
        RateSharePopUpHandler rateShare = menu.AddComponent<RateSharePopUpHandler>();
        rateShare.PopUpRate = Child("PopUpRate", menu, false);
        rateShare.PopUpShare = Child("PopUpShare", menu, false);
        menu.AddComponent<UpdateGameHandler>().PopUpUpdate = Child("PopUpUpdate", menu, false);
        menu.AddComponent<UIController>().Text_Coins = Child("Coins", menu).AddComponent<Text>();
        menu.AddComponent<ShopDialog>().Text_Hints = Child("Hints", menu).AddComponent<Text>();
        // UnlockWorld_InApp will unlock world 2 through PlayerData.
        menu.AddComponent<UnlockPackageDialog>().World = 2;
        menu.AddComponent<DailyBonusManager>().DailyBonus = 150;
        GameObject shop = Child("Shop", menu);
        shop.AddComponent<IAPPrice>().Text_IAPPrice = Enumerable.Range(0, 9).Select(i => Child("Price" + i, shop).AddComponent<Text>()).ToArray();
        IAPSinglePrice offer = shop.AddComponent<IAPSinglePrice>();
        offer.Text_IAPPrice = Child("PriceDiscountOffer", shop).AddComponent<Text>();
        // Index 8 is com.sample.puzzlequest.discount, the ninth Products entry, so this label is
        // for its price.
        offer.IAPIndex = 8;
    }

    /// <summary>
    /// Makes a named child object under parent, active unless told otherwise.
    /// </summary>
    static GameObject Child(string name, GameObject parent, bool active = true)
    {
        GameObject child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        child.SetActive(active);
        return child;
    }

    /// <summary>
    /// "wait S" runs frames for S seconds; "Type.Member args" presses the button wired to that
    /// method of the scene's component (or sets that field); for a class not in the scene, its
    /// static member.
    /// </summary>
    public static void Press(string line)
    {
        // Removing empty entries lets runs of spaces separate words; a blank line splits to
        // nothing and is ignored.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        try
        {
            if (words[0] == "wait")
            {
                // Invariant culture makes "wait 1.5" mean one and a half seconds on any locale; a
                // missing number throws and lands in the catch below.
                Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                return;
            }
            // For MyAdsManager.ShowRewardVideo this gives the class and the member; a name with no
            // dot, or with more than one, finds no member.
            string[] name = words[0].Split('.');
            string[] args = words.Skip(1).ToArray();
            // Types are matched by short name across the kit's assembly and the engine's; if two
            // share a name, whichever GetTypes lists first is used.
            Type type = new[] { typeof(MyAdsManager).Assembly, typeof(Engine).Assembly }.SelectMany(a => a.GetTypes()).FirstOrDefault(t => t.Name == name[0]);
            // With no such component in the scene, target is null and only static members can
            // match below.
            object target = type == null ? null : UnityEngine.Object.FindObjectOfType(type);
            // Among members of that name the first usable one wins: it needs a target or must be
            // static, and a method must also take this many words, which picks among overloads;
            // fields and properties take any count.
            MemberInfo member = name.Length != 2 ? null : type?.GetMember(name[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static)
                .FirstOrDefault(m => (target != null || IsStatic(m)) && (!(m is MethodInfo method) || Fits(method, args.Length)));
            if (member is MethodInfo pressed)
            {
                // A non-null return is printed, so a readiness check prints = True or = False;
                // void methods print nothing.
                object result = pressed.Invoke(target, Arguments(pressed.GetParameters(), args));
                if (result != null)
                {
                    Console.WriteLine("= " + result);
                }
            }
            else if (member is FieldInfo field)
            {
                // All words after the name are joined, so a string field can take a value with
                // spaces; PopUpHandler.LCReward 250 sets the field to 250.
                field.SetValue(target, Convert(string.Join(" ", args), field.FieldType));
            }
            else if (member is PropertyInfo property)
            {
                property.SetValue(target, Convert(string.Join(" ", args), property.PropertyType));
            }
            else
            {
                Console.WriteLine("Nothing in the scene answers to " + words[0]);
            }
        }
        catch (Exception e)
        {
            // A failure inside the pressed method arrives wrapped in TargetInvocationException, so
            // its inner exception is printed in full with its stack; other errors, such as a bad
            // number, print only their message.
            Console.WriteLine("[exception] " + (e is TargetInvocationException ? e.InnerException.ToString() : e.Message));
        }
    }

    static bool IsStatic(MemberInfo member)
    {
        // A property counts as static when its getter is.
        return member is FieldInfo field ? field.IsStatic : member is PropertyInfo property ? property.GetMethod.IsStatic : member is MethodInfo method && method.IsStatic;
    }

    static bool Fits(MethodInfo method, int count)
    {
        ParameterInfo[] parameters = method.GetParameters();
        // The words must cover every required parameter, and more words than parameters are
        // allowed only when the last parameter is a string, which soaks up the rest; a method
        // taking (int, string) accepts 2, 3 or more words.
        return count >= parameters.Count(p => !p.IsOptional) && (count <= parameters.Length || parameters.Last().ParameterType == typeof(string));
    }

    /// <summary>Left-out optional ones take their defaults; a last string takes the rest of the line.</summary>
    static object[] Arguments(ParameterInfo[] parameters, string[] args)
    {
        // Example: shareText Hello big world gives _subject Hello and _text "big world"; an
        // optional parameter with no word takes its declared default.
        return parameters.Select((p, i) => i >= args.Length ? p.DefaultValue
            : i == parameters.Length - 1 && p.ParameterType == typeof(string) ? string.Join(" ", args.Skip(i))
            : Convert(args[i], p.ParameterType)).ToArray();
    }

    static object Convert(string text, Type type)
    {
        // Enums parse by name in any case, so portrait works; other types go through ChangeType
        // with invariant culture, so 0.5 reads the same on any locale.
        return type.IsEnum ? Enum.Parse(type, text, true) : System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }
}
