using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

//Mandatory Callls 
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;
using System;
//Write Here For Setting Configuration
//StandardPurchasingModule
//Also call functions on referance of IAPManager script for using Get Price Functions
public class IAPManager : MonoBehaviour ,IStoreListener
{
	/// <summary>
	/// Set in Awake, so it points at the last IAPManager to wake; every static caller goes through
	/// this one instance.
	/// </summary>
	public static IAPManager myScript;
    // These are the Ids You will be using


    public static string ProductIDConsumable = "consumable";
    public static string ProductIDNonConsumable = "nonconsumable";
    public static string ProductIDSubscription = "subscription";

    // Apple App Store-specific product identifier for the subscription product.
    private static string ProductNameAppleSubscription = "com.unity3d.subscription.new";

    // Google Play Store-specific product identifier subscription product.
    private static string ProductNameGooglePlaySubscription = "com.unity3d.subscription.original";

	/// <summary>
	/// Set only in OnInitialized, together with extensions; IsInitialized treats both being
	/// non-null as "ready".
	/// </summary>
	IStoreController controller;
	IExtensionProvider extensions;
	Product[] MyProducts;
	/// <summary>
	/// Keyed by product definition id and filled in OnInitialized. Dictionary.Add throws on a
	/// repeated key, so each id may be added only once.
	/// </summary>
	protected internal Dictionary<string, Product> MyProductsDict = new Dictionary<string, Product> ();
    public void Awake () 
	{
		myScript = this;
	}
    string _price;
    public void Start()
    {

        // Invoke finds the method by its name string, so renaming IntializeIAP stops this call
        // without a compile error. Until initialization finishes, buy calls only log "Not
        // initialized." and GetPrice returns "Buy".
        Invoke("IntializeIAP", 4);
    }
	/// <summary>
	/// Registers every entry of MyIAPProductIds and starts Unity Purchasing; does nothing if
	/// already initialized.
	/// </summary>
	private void IntializeIAP()
	{
		// If we have already set up the Unity Purchasing reference
		if (IsInitialized()) 
		{
			MySystem.MyDebug.Log ("IAP : Not Intializing at 1st Time");
			// ... we are done here.
			return;
		}

		// Create a builder, first passing in a suite of Unity provided stores.
		var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
		//Set GooglePlayPublicKey Here
		builder.Configure<IGooglePlayConfiguration> ().SetPublicKey (MyAdsManager.myScript.IAPPublicKey);
		// Add a product to sell / restore by way of its identifier, associating the general identifier
		// with its store-specific identifiers.
		for (int i = 0; i < MyAdsManager.myScript.MyIAPProductIds.Length; i++)
		{
			// Is_Consumable picks the product type. The store-specific id is the same as the
			// general id and is mapped for Google Play only.
			if(MyAdsManager.myScript.MyIAPProductIds [i].Is_Consumable)
				builder.AddProduct(MyAdsManager.myScript.MyIAPProductIds[i].MyProductId, ProductType.Consumable, new IDs(){{ MyAdsManager.myScript.MyIAPProductIds[i].MyProductId, GooglePlay.Name }});
			else
				builder.AddProduct(MyAdsManager.myScript.MyIAPProductIds[i].MyProductId, ProductType.NonConsumable, new IDs(){{ MyAdsManager.myScript.MyIAPProductIds[i].MyProductId, GooglePlay.Name }});
		}
		// Asynchronous; the result arrives later in OnInitialized or OnInitializeFailed.
		UnityPurchasing.Initialize(this, builder);
		MySystem.MyDebug.Log ("IAP : Intializing at 1st Time");
	}
	private bool IsInitialized()
	{
		// Only say we are initialized if both the Purchasing references are set.
		return controller != null && extensions != null;
	}
	/// <summary>
	/// Uses the fixed id "consumable", which must also be listed in MyIAPProductIds or the lookup
	/// in BuyProductID finds no product.
	/// </summary>
	public void BuyConsumable()
	{
		// Buy the consumable product using its general identifier. Expect a response either
		// through ProcessPurchase or OnPurchaseFailed asynchronously.

        BuyProductID(ProductIDConsumable);
                //instead of using this function use BUYPRODUCTID(Index);
	}
	public void BuyNonConsumable()
	{
		// Buy the non-consumable product using its general identifier. Expect a response either
		// through ProcessPurchase or OnPurchaseFailed asynchronously.

		BuyProductID(ProductIDNonConsumable);
        //instead of using this function use BUYPRODUCTID(Index);
    }
    public void BuySubscription()
    {
		// instead of using this function use BUYPRODUCTID(Index);
        BuyProductID(ProductIDSubscription);
    }

	/// <summary>
	/// index must lie in 0..MyIAPProductIds.Length-1, or array indexing throws.
	/// </summary>
	public void BuyProductID(int index)
	{
		BuyProductID (MyAdsManager.myScript.MyIAPProductIds [index].MyProductId);
	}
    /// <summary>
    /// When not initialized, or the product is missing or unavailable, this only logs; no failure
    /// callback reaches the caller.
    /// </summary>
    private void BuyProductID (string productId)
	{


        // If Purchasing has been initialized ...
        if (IsInitialized())
		{
		
			// ... look up the Product reference with the general product identifier and the Purchasing 
			// system's products collection.
			Product product = controller.products.WithID(productId);

			// If the look up found a product for this device's store and that product is ready to be sold ... 
			if (product != null && product.availableToPurchase)
			{
				MySystem.MyDebug.Log(string.Format("Purchasing product asychronously: '{0}'", product.definition.id));
				// ... buy the product. Expect a response either through ProcessPurchase or OnPurchaseFailed 
				// asynchronously.

			
				controller.InitiatePurchase(product);
			}
			// Otherwise ...
			else
			{
				// ... report the product look-up failure situation  
				MySystem.MyDebug.Log("BuyProductID: FAIL. Not purchasing product, either is not found or is not available for purchase");
			}
		}
		// Otherwise ...
		else
		{
			// ... report the fact Purchasing has not succeeded initializing yet. Consider waiting longer or 
			// retrying initiailization.
			MySystem.MyDebug.Log("BuyProductID FAIL. Not initialized.");
		}
	}
	/// <summary>
	/// Only iPhone and macOS players restore here; every other platform just logs and returns.
	/// </summary>
	public void RestorePurchases()
	{
		// If Purchasing has not yet been set up ...
		if (!IsInitialized())
		{
			// ... report the situation and stop restoring. Consider either waiting longer, or retrying initialization.
			MySystem.MyDebug.Log("RestorePurchases FAIL. Not initialized.");
			return;
		}

		// If we are running on an Apple device ... 
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
			Application.platform == RuntimePlatform.OSXPlayer)
		{
			// ... begin restoring purchases
			MySystem.MyDebug.Log("RestorePurchases started ...");

			// Fetch the Apple store-specific subsystem.
			var apple = extensions.GetExtension<IAppleExtensions>();
			// Begin the asynchronous process of restoring purchases. Expect a confirmation response in 
			// the Action<bool> below, and ProcessPurchase if there are previously purchased products to restore.
			apple.RestoreTransactions((result) =>
				{
					// The first phase of restoration. If no more responses are received on ProcessPurchase then 
					// no purchases are available to be restored.
					MySystem.MyDebug.Log("RestorePurchases continuing: " + result + ". If no further messages, no purchases available to restore.");
				});
		}
		// Otherwise ...
		else
		{
			// We are not running on an Apple device. No work is necessary to restore purchases.
			MySystem.MyDebug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
		}
	}
	/// <summary>
	/// Caches the store references and records each product's localized price string in
	/// PlayerPrefs, keyed by its product id.
	/// </summary>
	public void OnInitialized (IStoreController controller, IExtensionProvider extensions)
	{
		MySystem.MyDebug.Log ("Initialized : PRODUCTS : "+controller.products.all.Length);
		this.controller = controller;
		this.extensions = extensions;
		MyProducts = controller.products.all;
		for (int i = 0; i < MyProducts.Length; i++) 
		{
			MyProductsDict.Add(MyProducts[i].definition.id, MyProducts[i]);
			PlayerPrefs.SetString (MyProducts [i].definition.id, MyProducts [i].metadata.localizedPriceString);
		}
	}
	public void OnInitializeFailed (InitializationFailureReason error)
	{

	}
	/// <summary>
	/// The reward in PurchaseSucceded runs before Complete is returned. Complete tells Unity IAP
	/// the purchase is finished, so the reward must not depend on a later step.
	/// </summary>
	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e)
	{
		// A product has been purchased by this user.
		PurchaseSucceded (e.purchasedProduct);
		Product tempProduct = e.purchasedProduct;
		Dictionary<string, string> analyticsData = new Dictionary<string, string> ();
		analyticsData.Add (tempProduct.definition.id, tempProduct.metadata.localizedDescription);

		return PurchaseProcessingResult.Complete;
    }
	private void PurchaseSucceded (Product purchase)
	{
		//DO Call Your logic Here
		//take index of IAP Product that you are using

		MyAdsManager.myScript.IAPPurchaseSuccess (purchase.definition.id);
		//Set Reward Your Self 
		//Write Needed logic Here

    }
	public void OnPurchaseFailed (Product i, PurchaseFailureReason p)
	{
		//Called Here If Purchase is Not Completed;
	}
	/// <summary>
	/// Returns "Buy" when not initialized or when the price string is null or empty. _id must be a
	/// registered product id, because metadata is read from the lookup result without a null check.
	/// </summary>
	public string GetPrice(string _id)
	{
        if(IsInitialized())
        {
            // _price is a field, so every call overwrites the value from the previous call.
            _price = controller.products.WithID(_id).metadata.localizedPriceString;
            if (String.IsNullOrEmpty(_price))
            {
                return "Buy";
            }
            else
            {
                return _price;
            }
        }
		else
		{
		   	return "Buy";
		}
			
	}

}
