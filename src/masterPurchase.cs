/*
 * A Unity component that turns UI button indices into store purchase requests. Awake calls
 * PaymentManagerExample.init when the component loads. Each of the three PurchaseItem methods maps
 * an index to a fixed product identifier, logs a line and passes that identifier to
 * PaymentManagerExample.buyItem. Restore and LoadStoreKit call PaymentManager.Instance directly.
 */
using UnityEngine;
using SA.IOSNative.StoreKit;

public class masterPurchase : BaseIOSFeaturePreview {

    // Use this for initialization
    void Awake () {
        PaymentManagerExample.init();
    }

    /// <summary>
    /// Index 0 requests the remove-ads product, and indices 1 to 4 request the bar bundles in
    /// rising size; for example, PurchaseItem(2) sends the 50-bar identifier. Each index has its
    /// own if, so an index outside 0 to 4 requests nothing. These strings repeat the constants in
    /// ExampleIOSinApp, so a changed identifier has to be edited in both places.
    /// </summary>
    public void PurchaseItem(int index) {

        if (index == 0) {
            Debug.Log ("Request for Purchse 10 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.removeads");

        }
        if (index == 1) {
            Debug.Log ("Request for Purchse 10 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.buy10bars");

        }
        if (index == 2) {
            Debug.Log ("Request for Purchse 50 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.buy50bars");
        }
        if (index == 3) {
            Debug.Log ("Request for Purchse 200 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.buy200bars");
        }
        if (index == 4) {
            Debug.Log ("Request for Purchse 6000 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.buy6000bars");
        }

    }

    /// <summary>
    /// Indices 0 to 5 pick the skin products, with 5 being the all-skins identifier; any other
    /// index sends no request.
    /// </summary>
    public void PurchaseItemSkin(int index) {
        if (index == 0) {
            Debug.Log ("Request for Purchse 10 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.gluey");

        }
        if (index == 1) {
            Debug.Log ("Request for Purchse 10 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.goldy");

        }
        if (index == 2) {
            Debug.Log ("Request for Purchse 50 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.ketchup");
        }
        if (index == 3) {
            Debug.Log ("Request for Purchse 200 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.rainbow");
        }
        if (index == 4) {
            Debug.Log ("Request for Purchse 6000 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.watery");
        }
        if (index == 5) {
            Debug.Log ("Request for Purchse 6000 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.allskins");
        }

    }

    /// <summary>
    /// Follows the same pattern for the packs: indices 0 to 4 each send one fixed identifier, and
    /// any other index requests nothing.
    /// </summary>
    public void PurchaseItemPacks(int index) {

        if (index == 0) {
            Debug.Log ("Request for Purchse 10 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.emeraldpack1");

        }
        if (index == 1) {
            Debug.Log ("Request for Purchse 10 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.rubypack1");

        }
        if (index == 2) {
            Debug.Log ("Request for Purchse 50 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.sapphire");
        }
        if (index == 3) {
            Debug.Log ("Request for Purchse 200 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.diamond");
        }
        if (index == 4) {
            Debug.Log ("Request for Purchse 6000 Bar");
            PaymentManagerExample.buyItem ("com.zalsavex.smashdown.platinum");
        }

    }

    /// <summary>
    /// Calls PaymentManager directly. ExampleIOSinApp.OnRestoreComplete shows its result pop-up
    /// only if ExampleIOSinApp.init has already subscribed it.
    /// </summary>
    public void Restore() {
        PaymentManager.Instance.RestorePurchases();
    }

    /// <summary>
    /// Reloads the store without any subscription step, so only handlers that were subscribed
    /// earlier see the completion event.
    /// </summary>
    public void LoadStoreKit() {
        PaymentManager.Instance.LoadStore(false);
    }

    private void StoreProductViewDisnissed() {
        ISN_Logger.Log("Store Product View was dismissed");
    }

}
