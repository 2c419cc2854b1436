using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Store manager.
/// </summary>
public class StoreManager : MonoBehaviour {

    /// <summary>
    /// Gets the ID that was purchased, which can also be a discount ID.
    /// </summary>
    public delegate void PurchaseSuccessful(string productId);

    public event PurchaseSuccessful onPurchaseSuccessful;

    public bool resetIAP;
    public bool debugIAP;
    public bool buyAllIAP;

    public bool productListReady { get; private set; }

    private List<StoreItem> _items;

    private void Start() {
        Debug.Log("StoreHelper > initializing");
        productListReady = false;
        _items = new List<StoreItem>();
        _items.Add(StoreItem.Rocket);
        _items.Add(StoreItem.Unlockable_MachineGun);

        // Clearing only rewrites the saved flags to 0. The flags on the static items are not
        // touched.
        if (resetIAP){
            ResetPurchases();    
        }else{
            foreach (StoreItem item in _items) {
                // Purchases saved in an earlier session are replayed through ProcessPurchase. They
                // raise onPurchaseSuccessful during Start, so only listeners added before Start
                // receive them.
                if (PlayerPrefs.GetInt("StoreHelper_" + item.itemID) == 1){
                    // item purchased
                    ProcessPurchase(item.itemID);
                }
            }
        }
        StoreKitManager.OnPurchaseSuccess += OnPurchaseSuccessful;

        if (buyAllIAP) {
            foreach (StoreItem item in _items) {
                // This also writes each item's saved flag as 1, so it still applies after
                // buyAllIAP is turned off.
                ProcessPurchase(item.itemID);
            }
            Debug.Log("StoreHelper > all bought");
        }
    }

    /// <summary>
    /// Resets the purchases.
    /// </summary>
    public void ResetPurchases() {
        foreach (StoreItem item in _items) {
            PlayerPrefs.SetInt("StoreHelper_" + item.itemID, 0);
        }
    }

    /// <summary>
    /// Loads the product list.
    /// </summary>
    public void LoadProductList() {
        // Both handlers remove themselves when either outcome arrives, so each call listens for
        // exactly one result.
        StoreKitManager.OnProductListReady += HandleOnProductListReady;
        StoreKitManager.OnProductListFailed += HandleOnProductListFailed;
        StartCoroutine(RequrestProductsList());
    }

    void HandleOnProductListFailed () {
        // remove event listeners
        StoreKitManager.OnProductListReady -= HandleOnProductListReady;
        StoreKitManager.OnProductListFailed -= HandleOnProductListFailed;

        productListReady = false;
    }

    void HandleOnProductListReady () {
        // remove event listeners
        StoreKitManager.OnProductListReady -= HandleOnProductListReady;
        StoreKitManager.OnProductListFailed -= HandleOnProductListFailed;

        productListReady = true;
    }

    /// <summary>
    /// Requrests the products list.
    /// </summary>
    /// <returns>The products list.</returns>
    private IEnumerator RequrestProductsList() {
        // Waiting one fixed step means the result is not raised inside LoadProductList.
        yield return new WaitForFixedUpdate();

        Debug.Log("StoreHelper > requesting products...");

        if (debugIAP) {
            Debug.LogWarning("StoreHelper > debug mode");
            // In debug mode, success is raised without contacting the store.
            StoreKitManager.productsLoadedSuccessEvent();
        } else {

            List<string> productIds = new List<string>();
            foreach (StoreItem item in _items) {
                // Virtual items are never requested from the store, and empty IDs are left out.
                if (item.isVirtual) {
                    continue;
                }
                if (item.itemID != string.Empty) {
                    productIds.Add(item.itemID);
                }
                if (item.itemDiscountID != string.Empty) {
                    productIds.Add(item.itemDiscountID);
                }
            }

            try
            {
                StoreKitBinding.requestProductData(productIds.ToArray());
                StoreKitBinding.requestProductsList();
            }
            catch (System.Exception exception)
            {
                // A thrown exception is turned into the failure event, so the listeners still
                // remove themselves.
                StoreKitManager.productsLoadingFailureEvent(exception.Message);
            }
        }
    }

    /// <summary>
    /// Restores the purchase.
    /// </summary>
    public void RestorePurchase() {
        StoreKitBinding.restoreCompletedTransactions();
    }

    #region Private methods

    /// <summary>
    /// Finds the item by unique identifier.
    /// </summary>
    /// <returns>The item by identifier.</returns>
    /// <param name="id">Identifier.</param>
    private StoreItem FindItemByID(string id) {
        foreach (StoreItem item in _items) {
            // The first item whose product ID or discount ID matches is returned.
            if (item.itemID == id || item.itemDiscountID == id) {
                return item;
            }
        }
        // not found
        return null;
    }

    /// <summary>
    /// Finds the item by type.
    /// </summary>
    /// <returns>The item by type.</returns>
    /// <param name="type">Type.</param>
    public StoreItem FindItemByType(StoreItemType type) {
        foreach (StoreItem item in _items) {
            if (item.itemType == type) {
                return item;
            }
        }
        // not found
        return null;
    }

    /// <summary>
    /// Processes the purchase.
    /// </summary>
    /// <param name="itemId">Identifier.</param>
    public void ProcessPurchase(string itemId) {
        Debug.Log("StoreHelper > new purchase {" + itemId + "}");
        // mark item as purchased
        StoreItem itemFound = FindItemByID(itemId);
        if (itemFound == null) {
            Debug.LogWarning("StoreHelper > item not found");
        }else {
            // The flag is saved under the ID that was passed in, which may be a discount ID.
            itemFound.isBought = true;
            // save purchase
            PlayerPrefs.SetInt("StoreHelper_" + itemId, 1);
            // invoke event
            if (onPurchaseSuccessful != null) {
                onPurchaseSuccessful(itemId);
            }
        }
    }

    /// <summary>
    /// Raises the purchase successful event.
    /// </summary>
    void OnPurchaseSuccessful (string productId) {
        ProcessPurchase(productId);
    }

    void OnDisable () {
        StoreKitManager.OnPurchaseSuccess -= OnPurchaseSuccessful;
    }
    #endregion

    #region Public methods

    /// <summary>
    /// Purchase the specified itemType.
    /// </summary>
    /// <param name="itemType">Item type.</param>
    public void Purchase(StoreItemType itemType) {
        StoreItem item = FindItemByType(itemType);
        // FindItemByType returns null for an unknown type.
        if (item.isVirtual) {
            // A virtual item completes after one fixed step through the same path as a store
            // purchase.
            StartCoroutine(PurchaseVirtualLater(item.itemID));
        }else {
            Purchase(item.itemID);
        }
    }

    /// <summary>
    /// Purchase the specified itemID.
    /// </summary>
    /// <param name="itemId">Item identifier.</param>
    public void Purchase(string itemId) {
        if (debugIAP) {
            Debug.LogWarning("StoreHelper > debug mode");
            StartCoroutine(PurchaseInDebugLater(itemId));
            return;
        }
        // The result comes back later through StoreKitManager.OnPurchaseSuccess, which Start
        // subscribes to.
        StoreKitBinding.purchaseProduct(itemId);
    }

    /// <summary>
    /// Purchases the in debug later.
    /// </summary>
    /// <returns>The in debug later.</returns>
    /// <param name="itemId">Item identifier.</param>
    private IEnumerator PurchaseInDebugLater(string itemId) {
        yield return new WaitForFixedUpdate();
        OnPurchaseSuccessful(itemId);
    }

    /// <summary>
    /// Purchases the virtual later.
    /// </summary>
    /// <returns>The virtual later.</returns>
    /// <param name="itemId">Item identifier.</param>
    private IEnumerator PurchaseVirtualLater(string itemId) {
        yield return new WaitForFixedUpdate();
        Debug.Log("StoreHelper > purchase virtual item " + itemId);
        OnPurchaseSuccessful(itemId);
    }

    /// <summary>
    /// Processes the new purchase.
    /// </summary>
    /// <param name="itemId">Item identifier.</param>
    public void ProcessNewPurchase(string itemId) {
        // This only raises the event. It does not set isBought or save the flag.
        onPurchaseSuccessful(itemId);
    }
    #endregion
}
