/*
 * Fills UI price labels on start and on each re-enable; without a MyAdsManager every label reads
 * "Buy", otherwise each label goes to MyAdsManager.Get_IAPText with its array index.
 */
using UnityEngine;
using UnityEngine.UI;
public class IAPPrice : MonoBehaviour 
{
	public static IAPPrice _myScript;
	public static IAPPrice myScript
	{
		get
		{
			// Looks up the scene instance only on first access and caches it.
			if(_myScript == null)
			{
				_myScript = FindObjectOfType<IAPPrice>();
			}
			return _myScript;
		}
	}
	public Text[] Text_IAPPrice;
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
			for (int i = 0; i < Text_IAPPrice.Length; i++) 
			{
				Text_IAPPrice [i].text = "Buy";
			}
		}
		else
		{
			for (int i = 0; i < Text_IAPPrice.Length; i++) 
			{
				MyAdsManager.myScript.Get_IAPText (Text_IAPPrice [i], i);
			}
		}
	}
}
