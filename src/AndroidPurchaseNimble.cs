/*
 * Registers the game's in-app products with Android billing, connects, and turns purchase results
 * into in-game rewards. init attaches the handlers and calls Connect. A successful setup reaches
 * OnBillingConnected, which requests product details. OnRetrieveProductsFinised then runs
 * UpdateStoreData, which caches each product's localized price and replays UnlockProducts for
 * every product the inventory reports as purchased. Live purchases go through OnProductPurchased
 * into the same UnlockProducts switch, which writes PlayerPrefs flags, adds bars and rewards
 * through ShopScreenScript and DataManagerScript, and consumes the consumable products. All state
 * is static, so the class works without an instance.
 */
using UnityEngine;

// Shop screen script to manage purchase
public class AndroidPurchaseNimble : MonoBehaviour {

	#region skin purchase Id
	/// <summary>
	/// Each SKU here is both registered in init and matched by a case in UnlockProducts; a product
	/// added to only one of them can be bought but grants nothing.
	/// </summary>
	public const string RemoveAds = "com.pelranix.smash.removeads";

	public const string Purchase10Bars = "com.pelranix.smash.buy10bars";

	public const string Purchase50Bars = "com.pelranix.smash.buy50bars";

	public const string Purchase200Bars= "com.pelranix.smash.buy200bars";

	public const string Purchase6000Bars= "com.pelranix.smash.buy6000bars";

	public const string Gluey = "com.pelranix.smashdown.gluey";

	public const string Goldy = "com.pelranix.smashdown.goldy";

	public const string Ketchup= "com.pelranix.smashdown.ketchup";

	public const string Rainbow = "com.pelranix.smashdown.rainbow";

	public const string Watery = "com.pelranix.smashdown.watery";

	public const string AllSkins = "com.pelranix.smashdown.allskins";

	public const string EmeraldPack = "com.pelranix.smashdown.emeraldpack";

	public const string RubyPack = "com.pelranix.smashdown.rubypack";

	public const string Sapphire = "com.pelranix.smashdown.sapphire";

	public const string Diamond = "com.pelranix.smashdown.diamond";

	public const string PlatinumPack = "com.pelranix.smashdown.platinum";
	#endregion

	#region
	// adding the public key for validation here 
	public static void init() {

		// Without this guard a second call would attach the handlers again, so one purchase event
		// would run UnlockProducts twice and add its bars twice.
		if (ListnersAdded) {
			return;
		}
		string key = "YOUR_GOOGLE_PLAY_LICENSE_KEY";
		#region set product id here     

		// All SKUs are added before Connect, and the product retrieval started in
		// OnBillingConnected comes after, so the list is complete by then.
		AndroidInAppPurchaseManager.Client.AddProduct(RemoveAds);

		AndroidInAppPurchaseManager.Client.AddProduct(Purchase10Bars);
		AndroidInAppPurchaseManager.Client.AddProduct(Purchase50Bars);
		AndroidInAppPurchaseManager.Client.AddProduct(Purchase200Bars);
		AndroidInAppPurchaseManager.Client.AddProduct(Purchase6000Bars);

		AndroidInAppPurchaseManager.Client.AddProduct(Gluey);
		AndroidInAppPurchaseManager.Client.AddProduct(Goldy);
		AndroidInAppPurchaseManager.Client.AddProduct(Ketchup);
		AndroidInAppPurchaseManager.Client.AddProduct(Rainbow);
		AndroidInAppPurchaseManager.Client.AddProduct(Watery);
		AndroidInAppPurchaseManager.Client.AddProduct(AllSkins);
		AndroidInAppPurchaseManager.Client.AddProduct(EmeraldPack);
		AndroidInAppPurchaseManager.Client.AddProduct(RubyPack);
		AndroidInAppPurchaseManager.Client.AddProduct(Sapphire);
		AndroidInAppPurchaseManager.Client.AddProduct(Diamond);
		AndroidInAppPurchaseManager.Client.AddProduct(PlatinumPack);
		#endregion
		//Adding Listners For the Purchase
		AndroidInAppPurchaseManager.ActionProductPurchased += OnProductPurchased;
		AndroidInAppPurchaseManager.ActionProductConsumed += OnProductConsumed;
		// Handlers are attached before Connect so the setup result is not missed if it arrives
		// quickly.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished += OnBillingConnected;

		// Connect starts the chain OnBillingConnected, then OnRetrieveProductsFinised; isInited
		// turns true only at the end of a successful chain.
		AndroidInAppPurchaseManager.Client.Connect(key);

		ListnersAdded = true;
	}


	/// <summary>
	/// Nothing is granted here: rewards come when ActionProductPurchased reports success and
	/// OnProductPurchased passes the SKU to UnlockProducts.
	/// </summary>
	public static void purchase(string SKU) {
		AndroidInAppPurchaseManager.Client.Purchase(SKU);
	}

	public static void consume(string SKU) {
		AndroidInAppPurchaseManager.Client.Consume(SKU);
	}

	/// <summary>
	/// Reruns UpdateStoreData, which sends every SKU the inventory marks as purchased through
	/// UnlockProducts again, the same path as a live purchase.
	/// </summary>
	public static void RestorePurchases() {
		UpdateStoreData();
	}
	#endregion
	// Here When Purchase Is Completed 

	private static void OnProcessingPurchasedProduct (GooglePurchaseTemplate purchase) {

		UnlockProducts(purchase.SKU);

	}

    #region Product Listner
    // Here when purchase is completed actually !
    private static void UnlockProducts (string productIdentifier) {

		Debug.Log("Id Come for Purchase: " + productIdentifier);
		// Unknown SKUs match no case and are ignored. The consumable cases (the bar packs, Diamond
		// and Platinum) grant and then consume. The others leave the item owned, so each restore
		// replays their steps and rewrites the same PlayerPrefs values.
		switch (productIdentifier) {

			case RemoveAds:
				Debug.Log("Remove Ads");
					ShopScreenScript._instace.CallOnRemoveAds();
					ShopScreenScript._instace.CheckPackPurchase();


				break;

				// Packs 


			case Purchase10Bars:
				Debug.Log("Done 10 Bars");
					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Add 10 Bars
					ShopScreenScript._instace.IncressOrDecressBarAndSave(10);

				// Consuming lets the pack be bought again; while unconsumed, the inventory still
				// marks it purchased and UpdateStoreData would add the 10 bars again.
				AndroidInAppPurchaseManager.Instance.Consume(Purchase10Bars);
				break;

			case Purchase50Bars:
				Debug.Log("Done 50 Bars");
					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Add 50 Bars
					ShopScreenScript._instace.IncressOrDecressBarAndSave(50);

				AndroidInAppPurchaseManager.Instance.Consume(Purchase50Bars);
				break;

			case Purchase200Bars:
				Debug.Log("Done 200 Bars");
					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Add 200 Bars
					ShopScreenScript._instace.IncressOrDecressBarAndSave(200);

				AndroidInAppPurchaseManager.Instance.Consume(Purchase200Bars);
				break;

			case Purchase6000Bars:
				Debug.Log("Done 6000 Bars");
					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Add purchase6000Bars Bars
					ShopScreenScript._instace.IncressOrDecressBarAndSave(6000);

				AndroidInAppPurchaseManager.Instance.Consume(Purchase6000Bars);
				break;




			case EmeraldPack:
				Debug.Log("Done Emerald Pack");

					// Pack flags are cumulative: Emerald sets Pack0, Ruby sets Pack1 and Pack0,
					// and Sapphire sets Pack2 down to Pack0, so a higher tier also marks the lower
					// ones as owned.
					PlayerPrefs.SetString("Pack0", "OK");

					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Goldy Skin
					PlayerPrefs.SetString("GoldySkine", "OK");
					ShopScreenScript._instace.CallOnRemoveAds();
					ShopScreenScript._instace.CallOnPackPurchase(0);

					ShopScreenScript._instace.CheckSkinPurchase();


				break;
			case RubyPack:
					Debug.Log("Done Ruby Pack");
					PlayerPrefs.SetString("Pack1", "OK");
					PlayerPrefs.SetString("Pack0", "OK");

					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Rainbow,Goldy Skin
					PlayerPrefs.SetString("GoldySkine", "OK");
					PlayerPrefs.SetString("RainbowSkine", "OK");
					ShopScreenScript._instace.CallOnRemoveAds();
					ShopScreenScript._instace.CallOnPackPurchase(1);

					ShopScreenScript._instace.CheckSkinPurchase();


				break;
			case Sapphire:
				Debug.Log("Done Sapphire Pack");

					// Sapphire writes the same skin keys as the AllSkins case plus the pack flags,
					// and also calls CallOnRemoveAds.
					PlayerPrefs.SetString("Pack2", "OK");
					PlayerPrefs.SetString("Pack1", "OK");
					PlayerPrefs.SetString("Pack0", "OK");

					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// AllSkins
					PlayerPrefs.SetString("AllSkins", "Ok");

					// all Skins Below
					PlayerPrefs.SetString("GoldySkine", "OK");
					PlayerPrefs.SetString("RainbowSkine", "OK");
					PlayerPrefs.SetString("GlueySkine", "OK");
					PlayerPrefs.SetString("ketchupSkine", "OK");
					PlayerPrefs.SetString("WaterySkine", "OK");

					ShopScreenScript._instace.CallOnRemoveAds();
					ShopScreenScript._instace.CallOnPackPurchase(2);

					ShopScreenScript._instace.CheckSkinPurchase();


				break;




				// Skins Purchase
			case AllSkins:
				Debug.Log("All Skins");
					// AllSkins also sets every individual skin key, so a check on any single skin
					// key finds it unlocked without reading AllSkins.
					PlayerPrefs.SetString("AllSkins", "Ok");
					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// all Skins Below
					PlayerPrefs.SetString("GoldySkine", "OK");
					PlayerPrefs.SetString("RainbowSkine", "OK");
					PlayerPrefs.SetString("GlueySkine", "OK");
					PlayerPrefs.SetString("ketchupSkine", "OK");
					PlayerPrefs.SetString("WaterySkine", "OK");
				ShopScreenScript._instace.CheckSkinPurchase();
					ShopScreenScript._instace.CheckPackPurchase();
					

				break;
			case Diamond:
				Debug.Log("Done Dimond Pack");

					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();

					// Diamond adds fixed amounts to four reward slots. For example, slot 5 goes
					// from 0 to 1000 and slot 2 from 0 to 10,000,000. It saves them with
					// SetRewadsToPlayerprabs before refreshing the screen, and adds 1000 bars.
					DataManagerScript._instace.SetOfRewads[5]+=1000;
					DataManagerScript._instace.SetOfRewads[4]+=10000;
					DataManagerScript._instace.SetOfRewads[3]+=1000000;
					DataManagerScript._instace.SetOfRewads[2]+=10000000;

    				DataManagerScript._instace.SetRewadsToPlayerprabs();

					ShopScreenScript._instace.IncressOrDecressBarAndSave(1000);
					DataManagerScript._instace.UpdateDataScreen();
					ShopScreenScript._instace.CallOnPackPurchase(3);
				AndroidInAppPurchaseManager.Instance.Consume(Diamond);
				break;
			case PlatinumPack:
				Debug.Log("Done Platinum Pack");

					ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
					// Platinum follows the Diamond steps with ten times the slot 5 and slot 4
					// amounts, 5,000,000 and 100,000,000 for slots 3 and 2, and 3000 bars.
					DataManagerScript._instace.SetOfRewads[5]+=10000;
					DataManagerScript._instace.SetOfRewads[4]+=100000;
					DataManagerScript._instace.SetOfRewads[3]+=5000000;
					DataManagerScript._instace.SetOfRewads[2]+=100000000;
					DataManagerScript._instace.SetRewadsToPlayerprabs();
					ShopScreenScript._instace.IncressOrDecressBarAndSave(3000);
					DataManagerScript._instace.UpdateDataScreen();
					ShopScreenScript._instace.CallOnPackPurchase(4);
				AndroidInAppPurchaseManager.Instance.Consume(PlatinumPack);
				break;


			// Single skins set only their own key, then refresh both the skin and the pack
			// display.
			case Gluey:
				Debug.Log("Done Gluey Skin ");
					PlayerPrefs.SetString("GlueySkine", "OK");
					ShopScreenScript._instace.CheckSkinPurchase();
					ShopScreenScript._instace.CheckPackPurchase();
					

				break;

			case Goldy:
				Debug.Log("Done Goldy Skin ");
					PlayerPrefs.SetString("GoldySkine", "OK");
					ShopScreenScript._instace.CheckSkinPurchase();
					ShopScreenScript._instace.CheckPackPurchase();
					

				break;

			case Ketchup:
				Debug.Log("Done Ketchup Skin ");
					PlayerPrefs.SetString("ketchupSkine", "OK");
					ShopScreenScript._instace.CheckSkinPurchase();
					ShopScreenScript._instace.CheckPackPurchase();
					
				break;
			case Rainbow:
				Debug.Log("Done Rainbow Skin ");
					PlayerPrefs.SetString("RainbowSkine", "OK");
					ShopScreenScript._instace.CheckSkinPurchase();
					ShopScreenScript._instace.CheckPackPurchase();
					
				break;
			case Watery:
				Debug.Log("Done Watery Skin ");
					PlayerPrefs.SetString("WaterySkine", "OK");
					ShopScreenScript._instace.CheckSkinPurchase();
					ShopScreenScript._instace.CheckPackPurchase();
					

				break;
		}

	}


	// Handling Consumed Product
	private static void OnProcessingConsumeProduct (GooglePurchaseTemplate purchase) {

	}

	// For Internal Usage Here
	private static void OnProductPurchased (BillingResult result) {
		if (result.isSuccess) {

			OnProcessingPurchasedProduct(result.purchase);

		} else {

		}
	}

	private static void OnProductConsumed (BillingResult result) {
		if (result.isSuccess) {
			OnProcessingConsumeProduct(result.purchase);
		}

	}


	private static void OnBillingConnected (BillingResult result) {

		// Detaches itself first so later setup events do not start another product retrieval.
		AndroidInAppPurchaseManager.ActionBillingSetupFinished -= OnBillingConnected;
		if (result.isSuccess) {
			// Subscribes before requesting details so the result reaches
			// OnRetrieveProductsFinised.
			AndroidInAppPurchaseManager.ActionRetrieveProducsFinished += OnRetrieveProductsFinised;
			AndroidInAppPurchaseManager.Instance.RetrieveProducDetails();
		} else {

		}
	}


	private static void OnRetrieveProductsFinised (BillingResult result) {
		// One-shot handler like OnBillingConnected; a failed retrieval leaves isInited false and
		// skips UpdateStoreData, so no prices are cached by this path.
		AndroidInAppPurchaseManager.ActionRetrieveProducsFinished -= OnRetrieveProductsFinised;

		if (result.isSuccess) {
			Debug.Log("Product Retrive Sucess ful....");
			UpdateStoreData();

			_isInited = true;
		}
	}


	private static void UpdateStoreData () {

		foreach(GoogleProductTemplate tpl in AndroidInAppPurchaseManager.Client.Inventory.Products) {
			Debug.Log("Loaded product: " + tpl.SKU + " Local Price : "+tpl.LocalizedPrice+" Price : "+tpl.Price);
			// Caches the localized price string keyed by SKU for every product, owned or not.
			MainScript._instance.ProductPrice[tpl.SKU] = tpl.LocalizedPrice;

			// Owned products are re-granted through UnlockProducts; for a consumable left
			// unconsumed, this adds its bars or rewards and then consumes it.
			if (AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(tpl.SKU)) {
				Debug.Log("REstore Product : "+tpl.SKU);
				UnlockProducts(tpl.SKU);

			}

		}

		// The price-tag refresh runs 0.1 seconds later through a coroutine on CallbackDelay, and
		// is skipped when isdataset is already set.
		CallbackDelay.Instance.CallAndDelay(0.1f,()=>{
			if(!ShopScreenScript._instace.isdataset){
				ShopScreenScript._instace.UpdatePriceTag();
			}
		});
	}
	#endregion
	/// <summary>
	/// True only after billing setup and product retrieval both succeed.
	/// </summary>
	public static bool isInited {
		get {
			return _isInited;
		}
	}

	private static bool _isInited = false;
	private static bool ListnersAdded = false;
}
