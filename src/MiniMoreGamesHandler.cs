/*
 * Fills a row of mini more-games slots with downloaded icons and names when the ad data asks for
 * them and ads are not turned off. Each slot takes its picture from a file in persistent storage
 * named by the matching package name and its title from the matching game name; child 0 of a slot
 * must hold an Image and child 1 a Text. When no slot gets filled, the whole panel hides and the
 * static availability flag is cleared. Call_MiniMoreGame opens the first link containing the
 * tapped game's package prefix and logs a click.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
public class MiniMoreGamesHandler : MonoBehaviour 
{
	//Mini More Games Ad Handler
	public GameObject MiniMoreGamesMainObj;
	public GameObject[] MiniMoreGamesObjs;
	/// <summary>
	/// Sized to the package name count, not the slot count; entries stay null for slots that are
	/// never filled.
	/// </summary>
	protected internal Texture2D[] MiniMoreGamesTextures;
	public static MiniMoreGamesHandler _myScript=null;
	//---------------Getter Functions
	public static MiniMoreGamesHandler myScript
	{
		get
		{
			if(_myScript==null)
			{
				_myScript=FindObjectOfType<MiniMoreGamesHandler>();
			}
			return _myScript;
		}
	}
	public static bool Is_MiniMoreGamesAvailable;
	public Vector2 TextureSize;
	public bool IspreserveAspect;
	void Start()
	{
		if(MyAdsReadXML.Is_TurnOffAllAds)
		{
			MiniMoreGamesMainObj.gameObject.SetActive(false);
		}
		else
		{
			LoadMiniMoreGames();
		}
	}
	//----------Mini More Games Functions(Load MiniMoreGames)
	private int _gamecount;
	public void LoadMiniMoreGames()
	{
		_gamecount = 0;
		if(MyAdsManager.myScript)
		{
			if(MyAdsReadXML.myScript.IsMiniMoreGamesNeed_MainXML || MyAdsReadXML.myScript.IsMiniMoreGamesNeed_GameXML)
			{
				if(!MyAdsReadXML.Is_TurnOffAllAds)
				{
					MiniMoreGamesTextures=new Texture2D[MyAdsReadXML.myScript.AllMiniMoreGamesPackageNames.Length];
					for (int i = 0; i < MiniMoreGamesObjs.Length; i++) 
					{
						// Slots past the package name count are hidden; slots within it are shown
						// only when the network is up and the image file exists, otherwise they
						// keep whatever active state they had.
						if(i < MyAdsReadXML.myScript.AllMiniMoreGamesPackageNames.Length)
						{
							if(MyAdsUtils.Is_NetworkAvail() && File.Exists(Application.persistentDataPath + "/"+MyAdsReadXML.myScript.AllMiniMoreGamesPackageNames[i]))
							{
								MiniMoreGamesObjs[i].gameObject.SetActive (true);
								// TextureSize sets only the starting size, since LoadImage resizes
								// the texture to the image.
								MiniMoreGamesTextures[i]=new Texture2D((int)TextureSize.x,(int)TextureSize.y,TextureFormat.RGB24,false);
								MiniMoreGamesTextures[i].LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/"+MyAdsReadXML.myScript.AllMiniMoreGamesPackageNames[i]));
								(MiniMoreGamesObjs [i].transform.GetChild (0)).GetComponent<Image> ().sprite = Sprite.Create (MiniMoreGamesTextures [i], new Rect (0, 0, MiniMoreGamesTextures [i].width, MiniMoreGamesTextures [i].height), Vector2.zero);
								(MiniMoreGamesObjs [i].transform.GetChild (0)).GetComponent<Image> ().preserveAspect = IspreserveAspect;
								(MiniMoreGamesObjs [i].transform.GetChild (1)).GetComponent<Text> ().text = string.Empty+MyAdsReadXML.myScript.AllMiniMoreGameNames[i];
								_gamecount++;
								 Is_MiniMoreGamesAvailable = true;
							}
						}
						else 
						{
							MiniMoreGamesObjs[i].gameObject.SetActive (false);
						}
					}
				}
			}
		}
		else
		{
			MiniMoreGamesMainObj.gameObject.SetActive(false);
		}
		// Runs on every path, so a missing MyAdsManager, ads turned off, no XML request or no
		// filled slot all end with the panel hidden.
		if(_gamecount <= 0)
		{
			MiniMoreGamesMainObj.gameObject.SetActive(false);
			 Is_MiniMoreGamesAvailable = false;
		}
	}
	//----------Mini More Games Functions(Open MiniMoreGame Link)
	public void Call_MiniMoreGame(int _index)
	{
		for (int i = 0; i < MyAdsReadXML.myScript.URL_AllMiniGamesLinksTo.Length; i++) 
		{
			// Only the package name text before the first underscore is matched, e.g. "abc_icon"
			// gives "abc" and any link containing "abc" matches; if none matches, nothing opens.
			if(MyAdsReadXML.myScript.URL_AllMiniGamesLinksTo[i].Contains(MyAdsReadXML.myScript.AllMiniMoreGamesPackageNames[_index].Split ('_') [0]))
			{
				Application.OpenURL(MyAdsReadXML.myScript.URL_AllMiniGamesLinksTo[i]);
				MyAdsManager.myScript.FabricEvents(MyAdsManager.TrackingEvents.Click_MiniMoreGames, 0);
				break;
			}
		}
	}
}
