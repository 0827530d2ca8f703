/*
 * Registers a fixed set of store product ids with the StoreKit plugin's PaymentManager, subscribes
 * static handlers to its events and loads the store. The rest of the flow runs through those
 * handlers. buyItem shows a loader and starts a purchase, and OnTransactionComplete later hides
 * that loader. Purchased and restored transactions go through UnlockProducts, which grants items
 * through PlayerPrefs flags and the shop and data singletons, then finishes the transaction. Store
 * init copies localized prices into MainScript and refreshes the shop's price tags shortly after.
 * Two MonoBehaviours follow: a placeholder purchase component, and a layout adjuster for tall
 * screens.
 */
using SA.IOSNative.StoreKit;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class PaymentManagerExample
{
    public  const string RemoveAds = "com.zalsavex.smashdown.removeads";
    public  const string Purchase10Bars = "com.zalsavex.smashdown.buy10bars";
    public  const string Purchase50Bars = "com.zalsavex.smashdown.buy50bars";
    public  const string Purchase200Bars = "com.zalsavex.smashdown.buy200bars";
    public  const string Purchase6000Bars = "com.zalsavex.smashdown.buy6000bars";

    // Non Consumble

    public const string Gluey = "com.zalsavex.smashdown.gluey";
    public const string Goldy = "com.zalsavex.smashdown.goldy";
    public const string Ketchup = "com.zalsavex.smashdown.ketchup";
    public const string Rainbow = "com.zalsavex.smashdown.rainbow";
    public const string Watery= "com.zalsavex.smashdown.watery";

    // Pack

    public  const string AllSkins = "com.zalsavex.smashdown.allskins";
    public  const string EmeraldPack = "com.zalsavex.smashdown.emeraldpack1";
    public  const string RubyPack = "com.zalsavex.smashdown.rubypack1";
    public  const string Sapphire = "com.zalsavex.smashdown.sapphire";
    public  const string Diamond = "com.zalsavex.smashdown.diamond";
    public  const string PlatinumPack = "com.zalsavex.smashdown.platinum";

    /// <summary>
    /// Static guard shared by every call to init, so product ids and event handlers are registered
    /// once per app session.
    /// </summary>
    private static bool IsInitialized  = false;

    public string lastTransactionProdudctId = string.Empty;


    public static void init()
    {
        // Without this check, a second init would add each handler to the events again, and
        // UnlockProducts would then run twice per transaction, granting bars or rewards twice.
        if (!IsInitialized)
        {

            PaymentManager.Instance.AddProductId(RemoveAds);
            PaymentManager.Instance.AddProductId(Purchase10Bars);
            PaymentManager.Instance.AddProductId(Purchase50Bars);
            PaymentManager.Instance.AddProductId(Purchase200Bars);
            PaymentManager.Instance.AddProductId(Purchase6000Bars);

            PaymentManager.Instance.AddProductId(Gluey);
            PaymentManager.Instance.AddProductId(Goldy);
            PaymentManager.Instance.AddProductId(Ketchup);
            PaymentManager.Instance.AddProductId(Rainbow);
            PaymentManager.Instance.AddProductId(Watery);

            PaymentManager.Instance.AddProductId(AllSkins);
            PaymentManager.Instance.AddProductId(EmeraldPack);
            PaymentManager.Instance.AddProductId(RubyPack);
            PaymentManager.Instance.AddProductId(Sapphire);
            PaymentManager.Instance.AddProductId(Diamond);
            PaymentManager.Instance.AddProductId(PlatinumPack);
            // Handlers are subscribed before LoadStore so the init-complete event raised by
            // loading has a listener.
            PaymentManager.OnVerificationComplete += HandleOnVerificationComplete;

            PaymentManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
            PaymentManager.OnTransactionComplete += OnTransactionComplete;
            PaymentManager.OnRestoreComplete += OnRestoreComplete;

            // The flag is set before LoadStore is called, so a re-entrant init during loading
            // cannot register everything again.
            IsInitialized = true;

            PaymentManager.Instance.LoadStore(false);
        }
    }
    /// <summary>
    /// The loader shown here stays up until OnTransactionComplete calls HideLoader, which covers
    /// success, failure and every other reported state.
    /// </summary>
    public static void buyItem(string productId)
    {
        MainScript._instance.loaderScript.LoaderInvoker();
        PaymentManager.Instance.BuyProduct(productId);
    }

    /// <summary>
    /// Grants the content for one product id and then finishes its transaction with the store. Ids
    /// that match no case still reach FinishTransaction and grant nothing.
    /// </summary>
    static void UnlockProducts(string productIdentifier) {
        Debug.Log("Id Come for Purchase: " + productIdentifier);
        switch (productIdentifier)
        {
            case RemoveAds:
                Debug.Log("Remove Ads");
                ShopScreenScript._instace.CallOnRemoveAds();
                ShopScreenScript._instace.CheckPackPurchase();
                break;

            // The four bar packs differ only in the amount passed to IncressOrDecressBarAndSave,
            // for example 50 for Purchase50Bars.
            case Purchase10Bars:
                Debug.Log("Done 10 Bars");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                ShopScreenScript._instace.IncressOrDecressBarAndSave(10);
                ShopScreenScript._instace.PLayBarPurchaseparticle(6);
                break;

            case Purchase50Bars:
                Debug.Log("Done 50 Bars");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                ShopScreenScript._instace.IncressOrDecressBarAndSave(50);
                ShopScreenScript._instace.PLayBarPurchaseparticle(6);

                break;

            case Purchase200Bars:
                Debug.Log("Done 200 Bars");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                ShopScreenScript._instace.IncressOrDecressBarAndSave(200);
                ShopScreenScript._instace.PLayBarPurchaseparticle(6);
                break;

            case Purchase6000Bars:
                Debug.Log("Done 6000 Bars");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                ShopScreenScript._instace.IncressOrDecressBarAndSave(6000);
                ShopScreenScript._instace.PLayBarPurchaseparticle(6);
                break;

            // Packs set their own Pack flag plus every lower one. Ruby writes Pack1 and Pack0, and
            // Sapphire writes Pack2, Pack1 and Pack0. Each grants skin flags and calls
            // CallOnRemoveAds.
            case EmeraldPack:
                Debug.Log("Done Emerald Pack");
                PlayerPrefs.SetString("Pack0","OK");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
          
                // Emerald unlocks only the Goldy skin flag. Ruby adds Rainbow, and Sapphire sets
                // all five skin flags plus AllSkins.
                PlayerPrefs.SetString("GoldySkine", "OK");
                
                ShopScreenScript._instace.CallOnRemoveAds();
                ShopScreenScript._instace.CallOnPackPurchase(0);
                // CheckSkinPurchase runs after the PlayerPrefs writes so the shop reads the
                // updated skin flags.
                ShopScreenScript._instace.CheckSkinPurchase();
                ShopScreenScript._instace.PLayBarPurchaseparticle(2);
                break;
                
            case RubyPack:
                Debug.Log("Done Ruby Pack");
                PlayerPrefs.SetString("Pack1","OK");
                PlayerPrefs.SetString("Pack0","OK");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
          
                PlayerPrefs.SetString("GoldySkine", "OK");
                PlayerPrefs.SetString("RainbowSkine", "OK");
                ShopScreenScript._instace.CallOnRemoveAds();
                ShopScreenScript._instace.CallOnPackPurchase(1);
                ShopScreenScript._instace.CheckSkinPurchase();
                                
                ShopScreenScript._instace.PLayBarPurchaseparticle(2);

                break;

            case Sapphire:
                Debug.Log("Done Sapphire Pack");
                PlayerPrefs.SetString("Pack2", "OK");
                PlayerPrefs.SetString("Pack1", "OK");
                PlayerPrefs.SetString("Pack0","OK");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                
                PlayerPrefs.SetString("AllSkins", "Ok");
                PlayerPrefs.SetString("GoldySkine", "OK");
                PlayerPrefs.SetString("RainbowSkine", "OK");
                PlayerPrefs.SetString("GlueySkine", "OK");
                PlayerPrefs.SetString("ketchupSkine", "OK");
                PlayerPrefs.SetString("WaterySkine", "OK");
                ShopScreenScript._instace.CallOnRemoveAds();
                ShopScreenScript._instace.CallOnPackPurchase(2);
                ShopScreenScript._instace.CheckSkinPurchase();
                
                ShopScreenScript._instace.PLayBarPurchaseparticle(2);
                break;

            // Sets the same five skin flags that the single-skin purchases below set one at a
            // time, then refreshes both the skin and pack views.
            case AllSkins:
                Debug.Log("All Skins");
                ShopScreenScript._instace.PlaySkinpurchaseParticle(5);
                PlayerPrefs.SetString("AllSkins", "Ok");
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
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
                ShopScreenScript._instace.PlaySkinpurchaseParticle(5);
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                // The reward counters are raised before SetRewadsToPlayerprabs so the saved values
                // include them. For Diamond, slot 5 gains 1000, slot 4 gains 10000, slot 3 gains
                // 1000000 and slot 2 gains 10000000.
                DataManagerScript._instace.SetOfRewads[5] += 1000;
                DataManagerScript._instace.SetOfRewads[4] += 10000;
                DataManagerScript._instace.SetOfRewads[3] += 1000000;
                DataManagerScript._instace.SetOfRewads[2] += 10000000;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                ShopScreenScript._instace.IncressOrDecressBarAndSave(1000);
                // UpdateDataScreen comes after both the reward save and the bar save, so the
                // screen shows the new totals.
                DataManagerScript._instace.UpdateDataScreen();
                ShopScreenScript._instace.CallOnPackPurchase(3);
                break;
            case PlatinumPack:
                Debug.Log("Done Platinum Pack");
                ShopScreenScript._instace.PlaySkinpurchaseParticle(5);
                ShopScreenScript._instace.AchivementScript.ItBeginsAchievement();
                // Platinum uses the same steps as Diamond with larger amounts: 10000, 100000,
                // 5000000 and 100000000 to slots 5 to 2, plus 3000 bars.
                DataManagerScript._instace.SetOfRewads[5] += 10000;
                DataManagerScript._instace.SetOfRewads[4] += 100000;
                DataManagerScript._instace.SetOfRewads[3] += 5000000;
                DataManagerScript._instace.SetOfRewads[2] += 100000000;
                DataManagerScript._instace.SetRewadsToPlayerprabs();
                ShopScreenScript._instace.IncressOrDecressBarAndSave(3000);
                DataManagerScript._instace.UpdateDataScreen();
                ShopScreenScript._instace.CallOnPackPurchase(4);
                break;
            //Skins

            case Gluey:
                Debug.Log("Done Gluey Skin ");
                ShopScreenScript._instace.PlaySkinpurchaseParticle(0);
                PlayerPrefs.SetString("GlueySkine", "OK");
                ShopScreenScript._instace.CheckSkinPurchase();
                ShopScreenScript._instace.CheckPackPurchase();
                break;
            case Goldy:
                Debug.Log("Done Goldy Skin ");
                ShopScreenScript._instace.PlaySkinpurchaseParticle(1);
                PlayerPrefs.SetString("GoldySkine", "OK");
                ShopScreenScript._instace.CheckSkinPurchase();
                ShopScreenScript._instace.CheckPackPurchase();
                break;
            case Ketchup:
                ShopScreenScript._instace.PlaySkinpurchaseParticle(2);
                Debug.Log("Done Ketchup Skin ");
                PlayerPrefs.SetString("ketchupSkine", "OK");
                ShopScreenScript._instace.CheckSkinPurchase();
                ShopScreenScript._instace.CheckPackPurchase();
                break;
            case Rainbow:
                ShopScreenScript._instace.PlaySkinpurchaseParticle(3);
                Debug.Log("Done Rainbow Skin ");
                PlayerPrefs.SetString("RainbowSkine", "OK");
                ShopScreenScript._instace.CheckSkinPurchase();
                ShopScreenScript._instace.CheckPackPurchase();
                break;
            case Watery:
                ShopScreenScript._instace.PlaySkinpurchaseParticle(4);
                Debug.Log("Done Watery Skin ");
                PlayerPrefs.SetString("WaterySkine", "OK");
                ShopScreenScript._instace.CheckSkinPurchase();
                ShopScreenScript._instace.CheckPackPurchase();
                break;
        }
        // Finishing here, after the grant, means the store only drops the transaction once the
        // content has been written.
        PaymentManager.Instance.FinishTransaction(productIdentifier);
    }

    /// <summary>
    /// Receives every transaction state from the plugin, grants content where needed, then shows a
    /// popup and hides the purchase loader.
    /// </summary>
    static void OnTransactionComplete(PurchaseResult result) {

        ISN_Logger.Log("OnTransactionComplete: " + result.ProductIdentifier);
        ISN_Logger.Log("OnTransactionComplete: state: " + result.State);
        switch (result.State) {

            case PurchaseState.Purchased:
                UnlockProducts(result.ProductIdentifier);
                break;

            // Restored takes the same path as Purchased, so restoring re-runs the grant for that
            // id. The "OK" flag writes give the same result when repeated.
            case PurchaseState.Restored:
                UnlockProducts(result.ProductIdentifier);
                break;

            case PurchaseState.Deferred:
                //deferred means it's waiting for a parental approval, we need to lock the product
                //and wait for it to get approved.
                break;
            case PurchaseState.Failed:
                //transaction was failed
                ISN_Logger.Log("Transaction failed with error, code: " + result.Error.Code);
                ISN_Logger.Log("Transaction failed with error, description: " + result.Error.Message);

                break;
        }

        // This popup choice is separate from the switch above and tests only for Failed.
        if (result.State == PurchaseState.Failed)
        {
            IOSNativePopUpManager.showMessage("Smash Down", "Your purchase was unsuccessful, please try again."); 
        }
        else
        {
            IOSNativePopUpManager.showMessage("Smash Down", "Your purchase was successful.");
        }
        MainScript._instance.loaderScript.HideLoader();
        
    }

    /// <summary>
    /// Only starts the restore. Per-item grants for restored purchases arrive through
    /// OnTransactionComplete with the Restored state.
    /// </summary>
    public static void Restore() {
        PaymentManager.Instance.RestorePurchases();
    }

    /// <summary>
    /// Reports only the overall restore outcome to the player and grants nothing itself.
    /// </summary>
    static void OnRestoreComplete(RestoreResult res) {

        if (res.IsSucceeded)
        {
            IOSNativePopUpManager.showMessage("Smash Down", "Restore Compleated");
        }
        else
        {
            IOSNativePopUpManager.showMessage("Smash Down", "Restore Not Compleated");
        }
    }

    /// <summary>
    /// Shows the verification status in a popup and logs the raw receipt JSON returned by the
    /// plugin.
    /// </summary>
    static void HandleOnVerificationComplete(VerificationResponse response) {
        IOSNativePopUpManager.showMessage("Verification", "Transaction verification status: " + response.Status.ToString());
        ISN_Logger.Log("ORIGINAL JSON: " + response.OriginalJSON);
    }

    /// <summary>
    /// On a failed init nothing happens, so no prices are stored and no price tags are refreshed.
    /// </summary>
    static void OnStoreKitInitComplete(SA.Common.Models.Result result) {

        if (result.IsSucceeded) {
            int availableProductsCount = 0;

            //notice that now you are able to access products collection using PaymentManager.Instance.Products property.
            foreach (Product tpl in PaymentManager.Instance.Products) {

                // Unavailable products are skipped, so they get no price entry and are not
                // counted.
                if (tpl.IsAvailable) {
                    Debug.Log("Price : " + tpl.LocalizedPrice+ "Name : " + tpl.DisplayName + " id "+tpl.Id);

                   // The dictionary is keyed by product id, so a repeated load overwrites each
                   // price instead of adding to it.
                   MainScript._instance.ProductPrice[tpl.Id] = tpl.LocalizedPrice;
                    availableProductsCount++;
                }

            }


            // The price-tag refresh runs 0.1 seconds later and only while the shop's isdataset is
            // false.
            CallbackDelay.Instance.CallAndDelay(0.1f,()=> {
              
                if (ShopScreenScript._instace.isdataset==false)
                {
                    ShopScreenScript._instace.UpdatePriceTag();
                }
             
            });
              ISN_Logger.Log("StoreKit Init Succeeded Available products count: " + availableProductsCount);

        }

    }
}


public class TestInapp : MonoBehaviour {
    

    // Use this for initialization
    void Start () {
    }

    // Update is called once per frame
    void Update () {
	
	}

    public void PurchaseItenm(int index)
    {
        switch (index)
        {
            case 0:
                break;
        }
    }
}

/// <summary>
/// Adapts the camera and canvas for tall screens. The index field chooses which scene objects are
/// adjusted.
/// </summary>
public class iphonx : MonoBehaviour{

    public Camera cam;
    public CanvasScaler canvas;
    public MainScript mainsScript;
    public StartUpScreenAnimation startupScreen;
    public int index = 0;
	// Use this for initialization
	void Start () {




	    // The float casts avoid integer division. For 2436 by 1125 the float ratio is about 2.17
	    // and passes, while integer division gives 2 and would not. A 1920 by 1080 screen gives
	    // about 1.78 and keeps the default layout.
	    if ((float)Screen.height / (float)Screen.width > 2f)
	    {
            if (index == 0)
            {
                // Shrinks the camera viewport to 90 percent of the height starting at 5 percent,
                // which leaves equal 5 percent bands at the top and bottom.
                cam.rect = new Rect(0, 0.05f, 1, .9f);
                // A match value of 0.74 makes the canvas scale mostly by height rather than width
                // on these screens.
                canvas.matchWidthOrHeight = 0.74f;
                mainsScript.SetForIpnonX();
            }
            else if (index == 1)
            {
                // Index 1 changes the orthographic camera size instead of its viewport. Any index
                // other than 0 or 1 leaves the layout unchanged.
                cam.orthographicSize = 6;
                canvas.matchWidthOrHeight = 0.74f;
                startupScreen.IphoneX();
            }

        }


	      

	}
	
  
}
