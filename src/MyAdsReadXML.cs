/*
 * Both XML downloads and then the image downloads run one after another inside a single coroutine,
 * each yield waiting for its WWW to finish. Afterwards, or at once when offline, it calls
 * MyAdsManager.Request_Interstitial. The game XML is read second, so it overrides any value the
 * main XML set for the same field.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using UnityEngine;
using MySystem;
/// <summary>
/// The kit's remote config: at Start it downloads the main XML, then the game XML. Each child
/// element of the root sets the field of the same name; offline, or on an error, the defaults stay.
/// Then it saves the menu-ad image and the mini more games images to persistentDataPath.
/// </summary>
public class MyAdsReadXML : MonoBehaviour
{
    public static MyAdsReadXML myScript;
    public static bool Is_TurnOffAllAds = false;
    public static bool Is_NeedBannerAd = false;
    public static float AdDelay_LC = 0;
    public static float AdDelay_LF = 0;
    public static string LiveVersion;

    /// <summary>
    /// Arrays start empty rather than null, so readers can loop over them or call
    /// Utility.IsContainInArray even when neither XML names them.
    /// </summary>
    public int[] AdCanShowPages = new int[0];
    public bool Is_AdRotationInterstital;
    public int[] AdRotaionOrder_Interstitial = new int[0];
    public bool Is_AdRotationVideo;
    public int[] AdRotaionOrder_RewardVideo = new int[0];
    public int[] RateLevels = new int[0];
    public int RateReward;
    public int[] ShareLevels = new int[0];
    public int ShareReward;
    public bool Is_Discount50;
    public bool Is_Discount75;
    public string Text_Discount50;
    public string Text_Discount75;
    public string[] Promocodes = new string[0];
    public string[] PromoRewards = new string[0];

    [HideInInspector]
    public bool IsMenuAdAvailable;
    public string MenuAdImgPackageName = string.Empty;
    public string URL_MenuAdLinkto;
    public bool IsMiniMoreGamesNeed_MainXML;
    public bool IsMiniMoreGamesNeed_GameXML;
    public string[] AllMiniMoreGamesPackageNames = new string[0];
    public string[] AllMiniMoreGameNames = new string[0];
    public string[] URL_AllMiniGamesLinksTo = new string[0];

    void Awake()
    {
        myScript = this;
        // Until the game XML says otherwise, this build counts as the live one.
        LiveVersion = Application.version;
    }
    void Start()
    {
        StartCoroutine(ReadXMLs());
    }
    IEnumerator ReadXMLs()
    {
        if (MyAdsUtils.Is_NetworkAvail())
        {
            MyAdsManager _manager = MyAdsManager.myScript;
            WWW _mainxml = new WWW(_manager.MainXMLLink + _manager.MainXMLName);
            yield return _mainxml;
            ReadXML(_mainxml);
            WWW _gamexml = new WWW(_manager.GameXMLLink + _manager.GameXMLName);
            yield return _gamexml;
            ReadXML(_gamexml);
            // The menu-ad image comes first, then each mini game image; null or empty names are
            // skipped, so with no MenuAdImgPackageName only the mini game files are fetched.
            foreach (string _imgname in new[] { MenuAdImgPackageName }.Concat(AllMiniMoreGamesPackageNames).Where(n => !string.IsNullOrEmpty(n)))
            {
                WWW _img = new WWW(_manager.MainXMLLink + _imgname);
                yield return _img;
                if (string.IsNullOrEmpty(_img.error))
                {
                    // Each image is saved under its own name, replacing an older copy; a failed
                    // download writes nothing and leaves any earlier file in place.
                    File.WriteAllBytes(Application.persistentDataPath + "/" + _imgname, _img.bytes);
                    IsMenuAdAvailable |= _imgname == MenuAdImgPackageName;
                }
            }
        }
        MyAdsManager.myScript.Request_Interstitial();
    }
    void ReadXML(WWW _xml)
    {
        if (!string.IsNullOrEmpty(_xml.error))
        {
            MyDebug.Log("XML : NOT READ : " + _xml.error);
            return;
        }
        XElement _root = XDocument.Parse(_xml.text).Root;
        foreach (XElement _element in _root.Elements())
        {
            // The element's name picks the field, static or instance, so an element AdDelay_LC
            // with text 15 sets the static delay; elements with no matching public field are
            // skipped.
            FieldInfo _field = GetType().GetField(_element.Name.LocalName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
            if (_field == null)
            {
                continue;
            }
            // Comma lists are trimmed and blanks dropped: "1, 3,,5" becomes 1, 3 and 5, and an
            // empty element gives an empty array.
            string[] _values = _element.Value.Split(',').Select(v => v.Trim()).Where(v => v.Length > 0).ToArray();
            if (_field.FieldType == typeof(int[]))
            {
                _field.SetValue(this, _values.Select(int.Parse).ToArray());
            }
            else if (_field.FieldType == typeof(string[]))
            {
                _field.SetValue(this, _values);
            }
            else
            {
                // Any other field takes the whole trimmed text, converted with invariant culture:
                // 0.5 sets a float delay, true sets a bool, and a string field such as LiveVersion
                // gets the text as it is.
                _field.SetValue(this, Convert.ChangeType(_element.Value.Trim(), _field.FieldType, CultureInfo.InvariantCulture));
            }
        }
        MyDebug.Log("XML : READ : " + _root.Name);
    }
}
