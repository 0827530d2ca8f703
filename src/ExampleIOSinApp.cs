/*
 * Wires static handlers to StoreKit payment events and turns transaction results into unlocks and
 * pop-up messages. init subscribes four handlers once, guarded by a static flag, and asks
 * PaymentManager to load the store on every call. buyItem passes a product identifier straight to
 * PaymentManager. When a transaction completes, OnTransactionComplete unlocks the product for
 * purchased or restored states and shows a pop-up in every case. Restore and verification results
 * get their own pop-ups, and the only state written is the RemoveAds key in PlayerPrefs.
 */
using UnityEngine;

using SA.IOSNative.StoreKit;
using SA.Common.Models;

public class ExampleIOSinApp 
{

    /// <summary>
    /// UnlockProducts matches on these identifiers, so a purchase unlocks something only when the
    /// identifier passed to buyItem equals one of them exactly.
    /// </summary>
    public const string RemoveAds = "com.zalsavex.smashdown.removeads";
    public const string Purchase10Bars = "com.zalsavex.smashdown.buy10bars";
    public const string Purchase50Bars = "com.zalsavex.smashdown.buy50bars";
    public const string Purchase200Bars = "com.zalsavex.smashdown.buy200bars";
    public const string Purchase6000Bars = "com.zalsavex.smashdown.buy6000bars";





    /// <summary>
    /// Set after the first init so that later init calls do not subscribe the handlers again; a
    /// repeated += would make each handler run once per subscription.
    /// </summary>
    static bool IsInitialized = false;
    public static void init() {

        if(!IsInitialized) {

            PaymentManager.OnVerificationComplete += HandleOnVerificationComplete;
            PaymentManager.OnStoreKitInitComplete += OnStoreKitInitComplete;
            PaymentManager.OnTransactionComplete +=  OnTransactionComplete;
            PaymentManager.OnRestoreComplete +=  OnRestoreComplete;
            
            IsInitialized = true;
        }

        // This call sits outside the guard, so every init call reloads the store. The handlers are
        // subscribed before it runs, so they are in place for its completion event.
        PaymentManager.Instance.LoadStore(false);
    }

    public static void buyItem(string productId) {

        PaymentManager.Instance.BuyProduct (productId);
    }

    /// <summary>
    /// Only RemoveAds changes state here, by storing the string Yes under the RemoveAds PlayerPrefs
    /// key. The bar products only log, and an identifier with no case falls through the switch and
    /// does nothing.
    /// </summary>
    private static void UnlockProducts(string productIdentifier) {

        switch (productIdentifier) {

        case RemoveAds: PlayerPrefs.SetString ("RemoveAds", "Yes"); break;

        case Purchase10Bars: Debug.Log ("Done 10 Bars"); break;
        case Purchase50Bars: Debug.Log ("Done 50 Bars"); break;
        case Purchase200Bars: Debug.Log ("Done 200 Bars");
            break;
        case Purchase6000Bars: Debug.Log ("Done 6000 Bars");
            break;
        

        }
    }



    private static void OnTransactionComplete (PurchaseResult result) {
        ISN_Logger.Log("OnTransactionComplete: " + result.ProductIdentifier);
        ISN_Logger.Log("OnTransactionComplete: state: " + result.State);

        // Purchased and Restored share the unlock path, so restoring RemoveAds sets the same flag
        // as a fresh purchase. Deferred takes no action in this switch.
        switch(result.State) {
        case PurchaseState.Purchased:      
        case PurchaseState.Restored:       
            UnlockProducts(result.ProductIdentifier);
            break;
        case PurchaseState.Deferred:
            break;
        case PurchaseState.Failed:
            ISN_Logger.Log("Transaction failed with error, code: " + result.Error.Code);
            ISN_Logger.Log("Transaction failed with error, description: " + result.Error.Message);
            break;
        } 

        // This runs after the switch for every state. Failed shows the error code and message; any
        // other state, including Deferred, shows the identifier and the state name.
        if (result.State == PurchaseState.Failed) {
            IOSNativePopUpManager.showMessage ("Transaction Failed", 
                "Error code: " + result.Error.Code + 
                "\nError description:" + result.Error.Message);

        } else {
            IOSNativePopUpManager.showMessage("Store Kit Response", "product " + result.ProductIdentifier + " state: " + result.State.ToString());
        }
    }

    private static void OnRestoreComplete (RestoreResult res) {
        // Reports only the outcome of the restore. On failure the error code goes into the pop-up
        // title and the error message into its body.
        if(res.IsSucceeded) {
            IOSNativePopUpManager.showMessage("Success", "Restore Compleated"); 
        } else {
            IOSNativePopUpManager.showMessage("Error: " + res.Error.Code, res.Error.Message); 
        }
    }

    /// <summary>
    /// Shows the verification status and logs the raw response JSON; no state is changed.
    /// </summary>
    private static void HandleOnVerificationComplete (VerificationResponse response) {
        IOSNativePopUpManager.showMessage("Verification", "Transaction verification status: " + response.Status.ToString());
        ISN_Logger.Log("ORIGINAL JSON: " + response.OriginalJSON);
    }

    /// <summary>
    /// On success, counts the products the store reports as available into a local variable. A
    /// failed result skips the loop.
    /// </summary>
    private static void OnStoreKitInitComplete(SA.Common.Models.Result result) {

        if(result.IsSucceeded) {

            int availableProducts = 0;

            foreach(Product tpl in PaymentManager.Instance.Products) {
                if(tpl.IsAvailable) {
                    availableProducts++;
                }
            }
        }
    }
}
