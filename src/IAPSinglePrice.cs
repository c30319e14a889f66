/*
 * Sets one price label on start and on each re-enable: "Buy" when no MyAdsManager exists,
 * otherwise MyAdsManager.Get_IAPText fills it using IAPIndex.
 */
using UnityEngine;
using UnityEngine.UI;
public class IAPSinglePrice : MonoBehaviour 
{
	public Text Text_IAPPrice;
	public int IAPIndex;
	public static IAPSinglePrice _myScript;
	public static IAPSinglePrice myScript
	{
		get
		{
			if(_myScript == null)
			{
				_myScript = FindObjectOfType<IAPSinglePrice>();
			}
			return _myScript;
		}
	}
	void Start()
	{
		SetPrice ();
	}
	void OnEnable()
	{
		SetPrice ();
	}
	public void SetPrice()
	{
		if(!MyAdsManager.myScript)
		{
			Text_IAPPrice.text = "Buy";
		}
		else
		{
			MyAdsManager.myScript.Get_IAPText (Text_IAPPrice,IAPIndex);
		}
	}
}
