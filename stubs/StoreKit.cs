// Stand-in for the App Store billing plug-in (StoreKitManager, StoreKitBinding). Billing is not
// rebuilt: the product list loads with the ids asked for, a purchase or a restore never succeeds
// (nothing is paid). Only a test's own call to purchaseSuccessfulEvent raises a purchase.
using System;
using UnityEngine;

public static class StoreKitManager
{
    public static event Action<string> OnPurchaseSuccess;
    public static event Action OnProductListReady;
    public static event Action OnProductListFailed;

    public static void productsLoadedSuccessEvent()
    {
        if (OnProductListReady != null) OnProductListReady();
    }

    public static void productsLoadingFailureEvent(string error)
    {
        Debug.Log("StoreKitManager > product list failed: " + error);
        if (OnProductListFailed != null) OnProductListFailed();
    }

    public static void purchaseSuccessfulEvent(string productId)
    {
        if (OnPurchaseSuccess != null) OnPurchaseSuccess(productId);
    }
}

public static class StoreKitBinding
{
    static string[] _requested = new string[0];

    public static void requestProductData(string[] productIds) { _requested = productIds; }

    public static void requestProductsList()
    {
        Debug.Log("StoreKitBinding > product list: " + string.Join(", ", _requested));
        StoreKitManager.productsLoadedSuccessEvent();
    }

    public static void purchaseProduct(string productId)
    {
        Debug.Log("StoreKitBinding > purchase of " + productId + " not completed: unpaid");
    }

    public static void restoreCompletedTransactions()
    {
        Debug.Log("StoreKitBinding > restore: nothing to restore");
    }
}
