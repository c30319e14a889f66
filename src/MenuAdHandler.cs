/*
 * Shows a menu ad panel at most once per app run, since IsOnlyOnce is static. Set_MenuAd loads a
 * downloaded image from persistent storage into the panel when the ad is flagged available and the
 * network is up; in every other case it goes straight to the welcome popup. Opening the ad follows
 * its link, logs a click, closes the panel and reschedules the welcome popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.IO;
public class MenuAdHandler : MonoBehaviour 
{
	public static MenuAdHandler myScript;
	public GameObject MenuAdObj;
	public Image Img_MenuAd;
	protected internal Texture2D MenuAdTexture;
	public static bool IsOnlyOnce;
	public GameObject[] BtnsClose,FreeGameLabel;
	void Awake () 
	{
		myScript = this;
		// BtnsClose and FreeGameLabel are paired by index, so FreeGameLabel needs at least as many
		// entries as BtnsClose.
		for (int i = 0; i < BtnsClose.Length; i++) 
		{
			BtnsClose[i].gameObject.SetActive(false);
			FreeGameLabel[i].gameObject.SetActive(false);
		}
	}
	void Start()
	{
		// The integer Random.Range excludes its upper bound, so with 3 buttons randomNumber is 0,
		// 1 or 2, and exactly one close button and its label stay visible.
		int randomNumber = Random.Range(0, BtnsClose.Length);
		BtnsClose[randomNumber].gameObject.SetActive(true);
		FreeGameLabel[randomNumber].gameObject.SetActive(true);
	}
	public void Set_MenuAd()
	{
		if(IsOnlyOnce)
		{
			MySystem.MyDebug.Log("[MENUAD] ALREADY SHOWNED"); 
			PopUpHandler.myScript.PopUpWelcome_In();
		}
		else
		{
			if(!MyAdsReadXML.myScript.IsMenuAdAvailable)
			{
				MySystem.MyDebug.Log("[MENUAD] NOT AVAILABLE"); 
				PopUpHandler.myScript.PopUpWelcome_In();
			}
			else
			{
				if(MyAdsUtils.Is_NetworkAvail())
				{
					MenuAdObj.gameObject.SetActive(true);
					if(MyAdsManager.myScript.GameOrientation == MyAdsManager.GameOrientations.Portrait)
					{
						// Both orientations build the same 600x372 texture; LoadImage then resizes
						// it to the loaded image.
						MenuAdTexture=new Texture2D(600,372,TextureFormat.RGB24,false);
					}
					else
					{
						MenuAdTexture=new Texture2D(600,372,TextureFormat.RGB24,false);
					}
					MenuAdTexture.LoadImage(File.ReadAllBytes(Application.persistentDataPath + "/"+MyAdsReadXML.myScript.MenuAdImgPackageName));
					Img_MenuAd.sprite=Sprite.Create(MenuAdTexture, new Rect(0,0,MenuAdTexture.width,MenuAdTexture.height), Vector2.zero);
					Img_MenuAd.preserveAspect=true;
					IsOnlyOnce=true;
				}
				else
				{
					PopUpHandler.myScript.PopUpWelcome_In();
				}
			}
		}
	}
	//----------Menu Ad Functions(Open MenuAdGame)
	public void OpenMenuAdGame()
	{
		Application.OpenURL(string.Empty + MyAdsReadXML.myScript.URL_MenuAdLinkto);
		MyAdsManager.myScript.FabricEvents(MyAdsManager.TrackingEvents.Click_MenuAd, 0);
		CloseMenuAd();
		// Cancelling first drops the 0.2 second invoke that CloseMenuAd just queued, so the
		// welcome popup appears once, after 1 second.
		PopUpHandler.myScript.CancelInvoke("PopUpWelcome_In");
		PopUpHandler.myScript.Invoke("PopUpWelcome_In", 1);
	}
	//----------Menu Ad Functions(Close MenuAdGame)
	public void CloseMenuAd()
	{
		MenuAdObj.gameObject.SetActive(false);
		PopUpHandler.myScript.Invoke("PopUpWelcome_In", 0.2f);
	}
}
