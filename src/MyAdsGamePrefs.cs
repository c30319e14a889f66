using UnityEngine;

/// <summary>
/// These strings are used as keys, so changing one means data stored under the old key is no longer
/// found.
/// </summary>
public class MyAdsGamePrefs : MonoBehaviour {

	//Write these prefs in ThanksScript.cs and Welcome Script.cs for not showing again
	//********Write cs in SaveLoad System*******//
	//********* Write prefs in Save Load System********//
	//Get Referance Of This Window
	public static string IsNoAds = "IsNoAdsA";
	public static string IsRate = "IsRateA";
	public static string IsShare = "IsShareA";
	public static string IsDiscount50Purchased = "IsDiscount50PurchasedA";
	public static string IsDiscount75Purchased = "IsDiscoun75tPurchasedB";
}
